/*
 * Pairs a device identifier string with a MobileDeviceTypes value, with no behaviour beyond
 * settable properties.
 */
using static ZalvoVik.Domain.Contracts.Enumerations;

namespace ZalvoVik.Domain.MobileApp.Authentication
{
    public class ApiMobileDevice : IApiMobileDevice
    {
        public MobileDeviceTypes MobileDeviceTypeID { get; set; }
        public string DeviceID { get; set; }
    }
}
