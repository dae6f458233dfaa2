/*
 * Anything that can reload its content on demand.
 */
namespace CaldaTia.Droid.Infrastructure.Interfaces
{
    public interface IRefreshable
    {
        void Refresh();
    }
}
