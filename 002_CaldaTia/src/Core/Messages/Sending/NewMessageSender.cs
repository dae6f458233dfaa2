/*
 * Builds outgoing message DTOs and hands them to a MessageThreadProvider for sending. Text that is
 * null, empty or whitespace is rejected, and a warning is shown through the request instead. Each
 * image gets its own fresh DTO, and all image sends run concurrently.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using StudentEngage.Models;
using StudentEngage.Models.Dtos.InstantMessaging;
using StudentEngage.Models.Property_Classes;
using CaldaTia.Core.Messages.ThreadProviders;
using ResourcesLibrary = CaldaTia.Localization.Resources.AppResources;

namespace CaldaTia.Core.Messages.Sending
{
    public class NewMessageSender
    {
        /// <summary>
        /// Public fields, read from localized resources when the sender is created, shown as the
        /// title and body of the empty-text warning.
        /// </summary>
        public string WarningEmptyTitle = ResourcesLibrary.EmptyMessage;
        public string WarningEmptyBody = ResourcesLibrary.EmptyMessageText;

        public async Task SendMessage(string text, MessageThreadProvider messageThreadProvider, ISendMessageRequest sendMessageRequest)
        {
            if (string.IsNullOrWhiteSpace(text))
            {
                sendMessageRequest.ShowWarning(WarningEmptyTitle, WarningEmptyBody);
                return;
            }
            
            var instantMessage = CreateTextMessage(text);
            await messageThreadProvider.SendNewTextMessage(instantMessage, sendMessageRequest);
        }
        
        public async Task SendImages(IEnumerable<Base64ImageFromFile> messageImages, MessageThreadProvider messageThreadProvider, ISendMessageRequest sendMessageRequest)
        {
            // Task.WhenAll finishes when every send has finished; an empty image sequence
            // completes at once without sending anything.
            await Task.WhenAll(messageImages.Select(messageImage => messageThreadProvider.SendNewImageMessage(messageImage, CreateImageMessage(), sendMessageRequest)));
        }

        public InstantMessageDTO CreateTextMessage(string messageText)
        {
            // Marked Sent at creation, which MessageWasSentByThreadRequester treats as sent by the
            // requester whatever SentBy holds.
            var textMessage = new InstantMessageDTO
            {
                Body = messageText,
                Status = MessageStatus.Sent,
            };
            return textMessage;
        }
        
        public InstantMessageDTO CreateImageMessage()
        {
            var imageMessage = new InstantMessageDTO
            {
                Status = MessageStatus.Sent,
                Attachment = new InstantMessageAttachmentDTO
                {
                    Type = AttachmentType.Image,
                },
            };
            return imageMessage;
        }
    }
}
