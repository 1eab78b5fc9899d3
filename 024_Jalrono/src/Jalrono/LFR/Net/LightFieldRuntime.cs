namespace Jalrono.LFR.Net
{
    public static class LightFieldRuntime
    {
        /// <summary>
        /// Checks the runtime licence on the dongle; throws when it grants no runtime feature.
        /// </summary>
        public static void Authenticate()
        {
            if (NativeModule.GetDongleRuntimeFeatures() == 0)
                throw Jalrono.Net.RxException.CreateFirst("No licence for the light field runtime (dongle not found)", "LightFieldRuntime.cpp", "Jalrono::LFR::Net::LightFieldRuntime::Authenticate", 0, Jalrono.Net.EError.API_DONGLE);
        }
    }
}
