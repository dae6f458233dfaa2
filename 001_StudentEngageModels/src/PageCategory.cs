namespace StudentEngage.Models
{
    /// <summary>
    /// Numbering starts at 1, so 0 is not a named category.
    /// </summary>
    public enum PageCategory
    {
        Default = 1,
        SupportHub = 2,
        CareerZone = 3
    }
}
