/*
 * Plain data holder with public fields for the outcome of adding one image to a metric
 * calibration: counts, an exception flag and text, and arrays that stay null until assigned.
 */
using Jalrono.InteropNet.Runtime28;

namespace Jalrono.Net
{
    // Class containing the result of MetricCalibAddImage 
    public class MetricCalibAddImageResult
    {
        public uint      uObjectId;                     
        public uint      uNumberOfModelsFound;          
        public uint      uNumberOfModelsAccepted;       
        public bool      bExceptionThrown;              
        public string    sExceptionText;               
        public uint[]    auPlanarModelList;             
        public uint[]    auTestModelId;                 
        public string[]  asResult;                     
    }
}
