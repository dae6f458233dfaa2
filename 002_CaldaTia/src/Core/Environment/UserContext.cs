/*
 * Lazily created singleton that computes the current user's ID, role ID and terms ID on every
 * read, returning -1 when none is set.
 */
using System;
using Microsoft.Maui.Storage;
using CaldaTia.Core.Environment;
using CaldaTia.Core.ViewModels.Dto.UserPermissionsAndInteractions;

namespace CaldaTia.Core.Environment
{
    public sealed class UserContext
    {
        private static readonly Lazy<UserContext> instance =
            new Lazy<UserContext>(() => new UserContext());

        public static UserContext Instance => instance.Value;

        private UserContext()
        {
        }


        public int Id => AppEnvironment.Current.OwnerUserId ?? -1;

        /// <summary>
        /// A missing or non-numeric stored setting also gives -1.
        /// </summary>
        public int UserRoleId =>
            int.TryParse(SettingsHelper.Get(SettingKey.OwnerUserRoleID), out int roleid) ? roleid : -1;

        public int TsandcsId =>
            int.TryParse(SettingsHelper.Get(SettingKey.OwnerTsandcsId), out int roleid) ? roleid : -1;
    }
}
