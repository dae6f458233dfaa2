/*
 * Result of a self-registration: whether it worked, a message, and the resulting username and
 * password.
 */
namespace StudentEngage.Models.Dtos.SelfRegistration
{
    public class RegistrationResponseDTO
    {
        #region Property Methods
        public bool Success { get; set; }
        public string Message { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        #endregion
    }
}
