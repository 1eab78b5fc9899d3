/*
 * A plain result record with public fields only; its arrays and strings stay null, and its numbers
 * zero, until whatever produces it fills them in.
 */
namespace Jalrono.Net
{
    public class MetricCalibAddImageResult
    {
	    public uint uObjectId;
	    public uint uNumberOfModelsFound;
	    public uint uNumberOfModelsAccepted;

	    public bool bExceptionThrown;

	    public string sExceptionText;

	    public uint[] auPlanarModelList;
	    public uint[] auTestModelId;

	    public string[] asResult;
    }
}
