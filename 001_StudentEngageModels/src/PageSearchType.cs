/*
 * Filter for admin page searches, all, active or archived; All is the default.
 */
namespace StudentEngage.Models
{
    public enum PageSearchType
    {
        All,
        Active,
        Archived
    }
}
