/*
 * Turns user input into outgoing chat lines and hands them to a chat thread view model for
 * sending. Text is checked for blank content first, and a warning is shown through the request
 * object if it is blank. Image attachments are sent concurrently, each wrapped in its own new line
 * marked as sending. Files can also be stored on an enquiry view model instead of being sent.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using StudentEngage.Models;
using StudentEngage.Models.Dtos.Chats;
using StudentEngage.Models.Property_Classes;
using CaldaTia.Core.Interfaces;
using CaldaTia.Core.ViewModels;
using CaldaTia.Core.ViewModels.Base;

namespace CaldaTia.Core.Chats.Sending
{
    public class NewChatSender
    {
        /// <summary>
        /// Read from the resources once, when the sender is created.
        /// </summary>
        public string WarningEmptyTitle = Localization.Resources.AppResources.EmptyMessage;
        public string WarningEmptyBody = Localization.Resources.AppResources.EmptyMessageText;

        public void AttachFiles(IEnumerable<Base64ImageFromFile> messageImages, LogEnquiryViewModel logEnquiryViewModel)
        {
            if (messageImages == null || logEnquiryViewModel == null)
            {
                return;
            }
            
            foreach (var messageImage in messageImages)
            {
                logEnquiryViewModel.StoreFileAttachments(messageImage);
            }
        }
        
        /// <summary>
        /// A null view model or request ends the call silently; blank or whitespace text shows the
        /// warning and sends nothing.
        /// </summary>
        public async Task SendText(string text, ChatThreadViewModelBase chatThreadViewModel, ISendChatRequest sendChatRequest)
        {
            if (chatThreadViewModel == null || sendChatRequest == null)
                return;

            if (string.IsNullOrWhiteSpace(text))
            {
                sendChatRequest.ShowWarning(WarningEmptyTitle, WarningEmptyBody);
                return;
            }

            var textMessage = CreateTextMessage(text);

            await chatThreadViewModel.SendNewTextAsync(textMessage, sendChatRequest);
        }
        
        public async Task SendAttachments(IEnumerable<Base64ImageFromFile> messageImages, ChatThreadViewModelBase chatThreadViewModel,
            ISendChatRequest sendChatRequest,
            AttachmentType attachmentType)
        {
            
            // One send starts per image, each with a fresh attachment line, so no two sends share
            // a line; the returned task completes after all of them finish and faults if any send
            // faults.
            await Task.WhenAll(messageImages.Select(messageImage =>
                chatThreadViewModel.SendNewAttachmentAsync(messageImage,
                    CreateAttachmentMessage(attachmentType), sendChatRequest, attachmentType)));
        }
        
        public ChatLineDto CreateTextMessage(string messageText)
        {
            return new ChatLineDto
            {
                Body = messageText,
                Status = MessageStatus.Sending
            };
        }
        
        public ChatLineDto CreateAttachmentMessage(AttachmentType attachmentType)
        {
            return new ChatLineDto
            {
                Status = MessageStatus.Sending,
                Attachment = new ChatAttachmentDto
                {
                    Type = attachmentType
                }
            };
        }
    }
}
