/*
 * Login request shape: a username and a password, plus an integer location ID.
 */
namespace ZalvoVik.Domain.MobileApp.Authentication
{
    public interface IApiLogin
    {
        string Username { get; set; }
        int LocationID { get; set; }
        string Password { get; set; }
    }
}
