/*
 * Holds a login request's username, password and location ID as settable properties.
 */
namespace ZalvoVik.Domain.MobileApp.Authentication
{
    public class ApiLogin : IApiLogin
    {
        public string Username { get; set; }
        public int LocationID { get; set; }
        public string Password { get; set; }
    }
}
