/*
 * Identifies a client device by a string device ID, together with its type taken from
 * Enumerations.MobileDeviceTypes.
 */
using ZalvoVik.Domain.Contracts;

namespace ZalvoVik.Domain.MobileApp.Authentication
{
    public interface IApiMobileDevice
    {
        Enumerations.MobileDeviceTypes MobileDeviceTypeID { get; set; }
        string DeviceID { get; set; }
    }
}
