/*
 * Takes notification totals directly or refreshes them asynchronously. UpdateTotals' refresh flag
 * defaults to true, and RefreshTotals' rate-limit flag defaults to false.
 */
using System.Threading.Tasks;
using ZalvoVik.Domain.MobileApp.Notifications;

namespace CaldaTia.Droid.Infrastructure.Interfaces
{
    public interface IHandleNotificationTotals
    {
        void UpdateTotals(NotificationTotal totals, bool refresh = true);

        Task RefreshTotals(bool useRateLimitedValue = false);
    }
}
