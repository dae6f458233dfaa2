/*
 * Read-only self-registration input: target institution, first and last names, email, password and
 * a free-text description.
 */
namespace StudentEngage.Models.Interfaces
{
    public interface ISelfRegistrationData
    {
        int InstitutionId { get; }
        string FirstName { get; }
        string LastName { get; }
        string Email { get; }
        string Password { get; }
        string Description { get; }
    }
}
