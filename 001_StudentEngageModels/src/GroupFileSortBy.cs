/*
 * Fields for sorting group files; Date is the default value.
 */
namespace StudentEngage.Models
{
    public enum GroupFileSortBy
    {
        Date,
        FileName,
        Author,
    }
}
