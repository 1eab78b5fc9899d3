namespace Jalrono.LFR.Net.Params 
{
}
