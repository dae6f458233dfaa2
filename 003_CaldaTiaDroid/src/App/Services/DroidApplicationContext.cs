using Android.Content;
using CaldaTia.Core.Interfaces;

namespace CaldaTia.Droid.Platform
{
    /// <summary>
    /// The installed app's name (its label) and version, from the package manager.
    /// </summary>
    public class DroidApplicationContext : IApplicationContext
    {
        private readonly Context _context;

        public DroidApplicationContext(Context context)
        {
            _context = context;
        }

        public string ApplicationName => _context.ApplicationInfo.LoadLabel(_context.PackageManager);

        /// <summary>The version code (a whole number that grows with each release).</summary>
        public string VersionNumber => _context.PackageManager.GetPackageInfo(_context.PackageName, 0).VersionCode.ToString();

        public string VersionName => _context.PackageManager.GetPackageInfo(_context.PackageName, 0).VersionName;
    }
}
