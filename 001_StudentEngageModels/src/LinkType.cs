namespace StudentEngage.Models
{
    /// <summary>
    /// URL is 0, so it is the default.
    /// </summary>
    public enum LinkType
    {
        URL,
        Internal,
        /// <summary>
        /// Opens outside the app (browser).
        /// </summary>
        External,
    }
}
