namespace CaldaTia.Shared.Registration;

public class RegistrationService : IRegistrationService
{
    /// <summary>
    /// Detect and sets the registration status for given institution and user
    /// </summary>
    public async Task<ISelfRegistrar> GetRegistrar(int institutionId)
    {
        // A new registrar is created per call and returned only after Initialise completes.
        var selfRegistrar = new SelfRegistrar();
        await selfRegistrar.Initialise(institutionId);
        return selfRegistrar;
    }
}
