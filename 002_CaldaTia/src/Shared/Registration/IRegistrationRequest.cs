/*
 * Supplies the password and its confirmation, and gets back either the credentials or a failure
 * message.
 */
namespace CaldaTia.Shared.Registration;

public interface IRegistrationRequest
{
    void DetailsWereRegistered(string username, string password);
    void DetailsFailedRegistration(string message);
    string Password { get; }
    string PasswordConfirmation { get; }
}
