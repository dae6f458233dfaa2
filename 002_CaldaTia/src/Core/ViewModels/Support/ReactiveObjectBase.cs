namespace CaldaTia.Core.ViewModels.Support
{
    using ReactiveUI;

    using CaldaTia.Core.Environment;
    using CaldaTia.Core.Settings;

    /// <summary>
    /// Torrarel reactive object base
    /// </summary>
    public class ReactiveObjectBase : ReactiveObject
    {
        /// <summary>
        /// App Environment
        /// </summary>
        protected AppEnvironment Environment => AppEnvironment.Current;

        /// <summary>
        /// Common settings
        /// </summary>
        protected Settings Settings => IocCommon.Settings;

        /// <summary>
        /// Color settings
        /// </summary>
        protected ColorSettings ColorSettings => IocCommon.Settings.ColorSettings;

        /// <summary>
        /// Torrarel API
        /// </summary>
        protected TorrarelApi TorrarelApi => this.Environment.TorrarelApi;

        /// <summary>
        /// Is the user logged in?
        /// </summary>
        public bool IsLoggedIn => !string.IsNullOrEmpty(this.Environment.AuthToken) && this.Environment.OwnerUserId != null;
    }
}
