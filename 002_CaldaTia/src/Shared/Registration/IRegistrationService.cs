/*
 * Returns a self-registrar asynchronously for an institution id.
 */
using System.Threading.Tasks;

namespace CaldaTia.Shared.Registration;

public interface IRegistrationService
{
    Task<ISelfRegistrar> GetRegistrar(int institutionId);
}
