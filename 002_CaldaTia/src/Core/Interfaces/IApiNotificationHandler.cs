/*
 * Contract for viewing a notification asynchronously, with an optional callback that takes a bool
 * named showLoader.
 */
using StudentEngage.Models.Property_Classes;
using System;
using System.Threading.Tasks;

namespace CaldaTia.Core.Interfaces
{
    public interface IApiNotificationHandler
    {
        Task ViewNotification(Notification notification, Action<bool> showLoader = null);
    }
}
