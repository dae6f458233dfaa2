/*
 * Profile kinds with explicit codes 0 to 3; Admin is 0 and so is the default.
 */
namespace StudentEngage.Models
{
    public enum ProfileType
    {
        Admin = 0,
        Guest = 1,

        HotelEmployee = 2,
        CorporateEmployee = 3
    }
}
