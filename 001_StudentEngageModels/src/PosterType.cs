namespace StudentEngage.Models
{
    /// <summary>
    /// Profile is 0, so it is the default.
    /// </summary>
    public enum PosterType
    {
        Profile,
        Page,
        /// <summary>
        /// A post shown as coming from the institution's portal rather than a person or page.
        /// </summary>
        PORTAL
    }
}
