namespace CaldaTia.Shared.AppNavigation {
    /// <summary>
    /// Defines a page that is controlled by the web CMS
    /// </summary>
    public enum AppWebPage {
        /// <summary>
        /// For development placeholder
        /// </summary>
        None = 0
    }
}
