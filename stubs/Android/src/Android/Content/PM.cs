// Stand-in for Android.Content.PM (Mono.Android): PackageManager/PackageInfo (the app's package name and
// version from ActivityHost), ApplicationInfo (its label: the [Application] attribute's Label, as the
// manifest's android:label), Permission and ScreenOrientation.
using System;

namespace Android.Content.PM
{
    public enum Permission { Granted = 0 }

    public enum ScreenOrientation { Portrait = 1 }

    [Flags]
    public enum PackageInfoFlags { }

    public enum LaunchMode { SingleTop = 1 }

    public class PackageInfo : Java.Lang.Object
    {
        public string PackageName { get; set; }
        public string VersionName { get; set; }
        public int VersionCode { get; set; }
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
    }
}
