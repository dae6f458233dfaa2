// Stand-in for Microsoft.Maui.Devices.DeviceInfo and DevicePlatform (Microsoft.Maui.Essentials).
// The served Essentials package only throws on plain net10.0; this phone stand-in is an Android
// device, so Platform reports Android and the other values describe the stand-in handset.
using System;

namespace Microsoft.Maui.Devices
{
    public static class DeviceInfo
    {
        public static DevicePlatform Platform => DevicePlatform.Android;

        public static string Manufacturer => "CaldaTia";

        public static string Model => "Device stand-in";

        public static string VersionString => System.Environment.OSVersion.Version.ToString();
    }

    /// <summary>
    /// A platform named by a string; two values are equal when their names are equal.
    /// </summary>
    public readonly struct DevicePlatform : IEquatable<DevicePlatform>
    {
        private readonly string _devicePlatform;

        private DevicePlatform(string devicePlatform)
        {
            _devicePlatform = devicePlatform ?? throw new ArgumentNullException(nameof(devicePlatform));
        }

        public static DevicePlatform Android { get; } = new DevicePlatform("Android");

        public static DevicePlatform iOS { get; } = new DevicePlatform("iOS");

        public bool Equals(DevicePlatform other) => string.Equals(_devicePlatform, other._devicePlatform, StringComparison.Ordinal);

        public override bool Equals(object obj) => obj is DevicePlatform other && Equals(other);

        public override int GetHashCode() => _devicePlatform == null ? 0 : _devicePlatform.GetHashCode();

        public override string ToString() => _devicePlatform ?? string.Empty;

        public static bool operator ==(DevicePlatform left, DevicePlatform right) => left.Equals(right);

        public static bool operator !=(DevicePlatform left, DevicePlatform right) => !left.Equals(right);
    }
}
