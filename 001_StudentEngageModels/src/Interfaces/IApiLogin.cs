/*
 * Login input: username, location id and password.
 */
namespace StudentEngage.Models.Interfaces
{
    public interface IApiLogin
    {
        string Username { get; set; }
        int LocationID { get; set; }
        string Password { get; set; }
    }
}
