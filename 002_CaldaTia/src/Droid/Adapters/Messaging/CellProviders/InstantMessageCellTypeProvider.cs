/*
 * Chooses the chat cell layout for one instant message from its status, its type and whether the
 * thread requester sent it. Sending messages are classed before ownership is asked for. Sent
 * messages from the requester, and any message from others, are then classed by type. Every other
 * combination throws ArgumentOutOfRangeException.
 */
using System;
using CaldaTia.Core.Environment;
using CaldaTia.Core.Messages;
using CaldaTia.Core.Messages.ThreadProviders;
using StudentEngage.Models;
using StudentEngage.Models.Dtos.InstantMessaging;

namespace CaldaTia.Droid.Adapters.Messaging.CellProviders
{
    public class InstantMessageCellTypeProvider
    {
        public static InstantMessageCellType Get(InstantMessageDTO instantMessage, MessageThreadProvider messageThreadProvider)
        {
            // A message still sending takes this branch before ownership is checked; a file that
            // is still sending uses the sent file layout.
            if (instantMessage.Status.Equals(MessageStatus.Sending))
            {
                switch (instantMessage.MessageType)
                {
                    case InstantMessageType.TextMessage: return InstantMessageCellType.SendingMessage;
                    case InstantMessageType.ImageMessage: return InstantMessageCellType.SendingImage;
                    case InstantMessageType.FileMessage: return InstantMessageCellType.SentFile;
                }
            }

            // Reached by messages that are not sending, and also by sending messages whose type is
            // outside the three cases.
            bool cellWasSentByUser = messageThreadProvider.MessageWasSentByThreadRequester(instantMessage);

            // A requester's message whose status is neither Sending nor Sent skips this block and
            // the next one, so it ends at the throw.
            if ((instantMessage.Status.Equals(MessageStatus.Sent)) && cellWasSentByUser)
            {
                switch (instantMessage.MessageType)
                {
                    case InstantMessageType.TextMessage: return InstantMessageCellType.SentMessage;
                    case InstantMessageType.ImageMessage: return InstantMessageCellType.SentImage;
                    case InstantMessageType.FileMessage: return InstantMessageCellType.SentFile;
                }
            }

            // Messages from others get received layouts whatever their status.
            if (!cellWasSentByUser)
            {
                switch (instantMessage.MessageType)
                {
                    case InstantMessageType.TextMessage: return InstantMessageCellType.ReceivedMessage;
                    case InstantMessageType.ImageMessage: return InstantMessageCellType.ReceivedImage;
                    case InstantMessageType.FileMessage: return InstantMessageCellType.ReceivedFile;
                }
            }

            // Reached for an unhandled message type, or for a requester's message that is neither
            // sending nor sent.
            throw new ArgumentOutOfRangeException();
        }
    }
}
