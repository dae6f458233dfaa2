// Stand-in for Android.Content.PM (Mono.Android): PackageManager/PackageInfo (the app's package name and
// version from ActivityHost), ApplicationInfo (its label: the [Application] attribute's Label, as the
// manifest's android:label), Permission and ScreenOrientation.
using System;

namespace Android.Content.PM
{
    public enum Permission { Denied = -1, Granted = 0 }

    public enum ScreenOrientation { Unspecified = -1, Landscape = 0, Portrait = 1, User = 2, Behind = 3, Sensor = 4, Nosensor = 5, FullSensor = 10, Locked = 14 }

    [Flags]
    public enum PackageInfoFlags { Activities = 1, MetaData = 128, Permissions = 4096 }

    [Flags]
    public enum ConfigChanges { Orientation = 128, ScreenSize = 1024, KeyboardHidden = 32, Keyboard = 16, Locale = 4, UiMode = 512, ScreenLayout = 256 }

    public enum LaunchMode { Multiple = 0, SingleTop = 1, SingleTask = 2, SingleInstance = 3 }

    public class PackageInfo : Java.Lang.Object
    {
        public string PackageName { get; set; }
        public string VersionName { get; set; }
        public int VersionCode { get; set; }
        public long LongVersionCode => VersionCode;
    }

    public class ApplicationInfo : Java.Lang.Object
    {
        public string PackageName { get; set; }

        /// <summary>The app's label (the [Application] class's Label; the package name when it has none).</summary>
        public string LoadLabel(PackageManager pm) =>
            System.Reflection.CustomAttributeExtensions.GetCustomAttribute<Android.App.ApplicationAttribute>(Android.Host.ActivityHost.Application?.GetType() ?? typeof(object))?.Label ?? PackageName;
    }

    public class PackageManager : Java.Lang.Object
    {
        internal static readonly PackageManager Instance = new PackageManager();

        public class NameNotFoundException : Java.Lang.Exception
        {
            public NameNotFoundException(string name) : base(name) { }
        }

        public PackageInfo GetPackageInfo(string packageName, int flags) => GetPackageInfo(packageName, (PackageInfoFlags)flags);

        public PackageInfo GetPackageInfo(string packageName, PackageInfoFlags flags)
        {
            if (packageName != Android.Host.ActivityHost.PackageName) throw new NameNotFoundException(packageName);
            return new PackageInfo { PackageName = packageName, VersionName = Android.Host.ActivityHost.VersionName, VersionCode = Android.Host.ActivityHost.VersionCode };
        }

        public Permission CheckPermission(string permName, string packageName) => Android.Host.ActivityHost.GetPermission(permName);
    }
}
