namespace Jalrono.LFR.Net.Calibration { }
namespace Jalrono.LFR.Net.Options { }
