namespace StudentEngage.Models.Dtos.Authentication
{
    /// <summary>
    /// User name and password sign-in at an institution (LocationID).
    /// </summary>
    public class ApiUserIdentificationRequestDTO : Interfaces.IApiLogin, ZalvoVik.Domain.MobileApp.Authentication.IApiLogin
    {
        public string Username { get; set; }
        public int LocationID { get; set; }
        public string Password { get; set; }
    }
}
