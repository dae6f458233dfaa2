using System;
using System.IO;
using CaldaTia.Core.Environment;
using CaldaTia.Core.Interfaces;

namespace CaldaTia.Core.Services.AppUpgrade
{
    /// <summary>
    /// Clears cached files once per installed version.
    /// </summary>
    public class AppUpgradeService : IAppUpgradeService
    {
        private readonly IApplicationContext _applicationContext;

        public AppUpgradeService(IApplicationContext applicationContext)
        {
            _applicationContext = applicationContext;
        }


        //Check if there is a new Version, this is used to clear cache after upgrade
        //If there is a new version clear lots of things so user won't need to re-install for cache refresh
        public void CheckIfNewVersion()
        {
            var oldVersionNumber = GetOldVersionNumber();

            var currentVersionNumber = _applicationContext.VersionNumber;

            // Any difference counts as new, including a downgrade.
            if (oldVersionNumber != currentVersionNumber)
            {
                // Saved before clearing, so a clear that fails is not retried on the next start.
                SaveVersionNumber(currentVersionNumber);

                //Clear some files if new version
                ClearTempFolder();
            }
        }

        private static string GetOldVersionNumber()
        {
            return SettingsHelper.Get(SettingKey.VersionNumber);
        }

        private static void SaveVersionNumber(string newVersionNumber)
        {
            SettingsHelper.Set(SettingKey.VersionNumber, newVersionNumber);
        }

        /// <summary>
        /// Deletes everything under the platform temp path; errors are logged and swallowed, and a
        /// failure part way leaves the rest in place.
        /// </summary>
        private static void ClearTempFolder()
        {
            try
            {
                string tempCacheFolderPath = Path.GetTempPath();

                if (Directory.Exists(tempCacheFolderPath))
                {
                    DirectoryInfo directory = new DirectoryInfo(tempCacheFolderPath);

                    foreach (var file in directory.GetFiles()) { file.Delete(); }
                    // Subdirectories are deleted recursively, with their contents.
                    foreach (var subDirectory in directory.GetDirectories()) { subDirectory.Delete(true); }
                }
            }
            catch (Exception ex)
            {
                AppEnvironment.Current.AnalyticsService.TrackException(ex);

                Console.WriteLine(ex.ToString());
            }

        }
    }
}
