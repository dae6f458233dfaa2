namespace StudentEngage.Models
{
    /// <summary>
    /// Numbering starts at 1, so 0 is not a named category.
    /// </summary>
    public enum PageCategory
    {
        Default = 1,
        SupportHub = 2,
        CareerZone = 3,
        /// <summary>
        /// An ordinary page, the same as Default.
        /// </summary>
        Page = Default,
        /// <summary>
        /// Pages of the institution's premises.
        /// </summary>
        Premise = 4,
        /// <summary>
        /// Pages of outside sports organisations, listed in the support hub.
        /// </summary>
        SportsOrganisation = 5
    }
}
