/*
 * How a profile info row is shown; values start at 1, so zero has no name.
 */
namespace StudentEngage.Models
{
    public enum ProfileInfoType
    {
        PlainText = 1,
        PhoneNumber = 2,
    }
}
