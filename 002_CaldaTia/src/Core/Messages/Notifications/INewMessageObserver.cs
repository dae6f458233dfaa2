/*
 * Observer that is notified when a new instant message is added and when messages, identified by
 * integer ids, have been read.
 */
using StudentEngage.Models.Dtos.InstantMessaging;
using System.Collections.Generic;

namespace CaldaTia.Core.Messages.Notifications
{
    public interface INewMessageObserver
    {
        void NewMessageHasBeenAdded(InstantMessageDTO instantMessage);

        void MessagesHaveBeenRead(List<int> readMessageIds);
    }
}
