/*
 * Device registration: platform type and device identifier.
 */
namespace StudentEngage.Models.Interfaces
{
    public interface IApiMobileDevice
    {
        MobileDeviceTypes MobileDeviceTypeID { get; set; }
        string DeviceID { get; set; }
    }
}
