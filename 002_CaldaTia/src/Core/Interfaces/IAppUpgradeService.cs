/*
 * Contract with one method that checks whether a new app version exists.
 */
namespace CaldaTia.Core.Interfaces
{
    public interface IAppUpgradeService
    {
        void CheckIfNewVersion();
    }
}
