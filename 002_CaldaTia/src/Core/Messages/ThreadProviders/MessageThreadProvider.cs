/*
 * Holds one message thread: its summary from the API and a list of messages kept newest first.
 * Initialize loads the latest page, LoadOlderMessages appends older pages at the end, and sent or
 * notified messages are inserted at the front. A send shows the local DTO at once; when the API
 * returns the stored message, the code either swaps it in or drops the local copy if that id is
 * already present. Read state is applied through a MessageReadTransformer, which also remembers
 * read ids for messages that arrive later.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Linq;
using StudentEngage.Models;
using StudentEngage.Models.Dtos.InstantMessaging;
using CaldaTia.Core.Environment;
using CaldaTia.Core.Messages.Sending;
using CaldaTia.Localization.Resources;

namespace CaldaTia.Core.Messages.ThreadProviders
{
    public class MessageThreadProvider
    {
        public const int NumberOfItemsToFetch = 20;
        private TorrarelApi TorrarelApi => AppEnvironment.Current.TorrarelApi;

        /// <summary>
        /// Properties derived from the summary fall back to 0, null or false until Initialize has
        /// stored one.
        /// </summary>
        public int ThreadId => InstantMessageThreadSummary?.Id ?? 0;
        public string Title => InstantMessageThreadSummary?.Title;
        public int NumberOfLatestMessages => Messages.Count;
        public InstantMessageThreadSummaryDTO InstantMessageThreadSummary { get; set; }
        public bool IsGroupThread => InstantMessageThreadSummary?.IsGroupThread ?? false;
        public bool ThreadHasEvenOlderMessages { get; set; }
        public bool ReplyIsDisabled => InstantMessageThreadSummary?.IsBlocked ?? false;
        public bool CanMessage => InstantMessageThreadSummary?.CanMessage ?? false;
        public string ReplyDisabledMessage => AppResources.ReplyDisabledMessage;
        public string ReplyEdgeRoleDisabledMessage => AppResources.ReplyEdgeRoleDisabledMessage;

        public List<InstantMessageDTO> Messages = new List<InstantMessageDTO>();

        public bool IsNotAuthorized  { get; private set; }

        /// <summary>
        /// Counts from the oldest end: with 20 messages, this[0] is Messages[19], the oldest
        /// loaded, and this[19] is Messages[0], the newest.
        /// </summary>
        public InstantMessageDTO this[int index] => Messages[Messages.Count - 1 - index];

        private readonly MessageReadTransformer _messageReadTransformer = new MessageReadTransformer();

        public async Task ThreadAccessed()
        {
            await TorrarelApi.MessageHasBeenRead(ThreadId);
        }
        
        public void MessagesReadByAllRecipients(IEnumerable<int> messageIds)
        {
            _messageReadTransformer.TransformToBeRead(Messages, messageIds);
        }

        public async Task Initialize(int messageThreadId)
        {
            var instantMessageThreadSummary = await TorrarelApi.GetMessageThread(messageThreadId, NumberOfItemsToFetch);

            if (instantMessageThreadSummary != null)
            {
                InstantMessageThreadSummary = instantMessageThreadSummary;
                ThreadHasEvenOlderMessages = instantMessageThreadSummary.ThreadHasEvenOlderMessages;

                Messages = instantMessageThreadSummary.Messages.ToList();
            }

            // A null summary marks the thread unauthorized and keeps the previous summary and
            // messages.
            IsNotAuthorized = instantMessageThreadSummary == null;
        }

        public bool MessageWasSentByThreadRequester(InstantMessageDTO instantMessage)
        {
            // True for a message still in the locally created Sent status, or for one whose sender
            // id equals the summary's RequestedBy. InstantMessageThreadSummary must already be
            // set.
            return instantMessage.Status.Equals(MessageStatus.Sent) || instantMessage.SentBy.Id == InstantMessageThreadSummary.RequestedBy;
        }

        public async Task LoadOlderMessages()
        {
            // The oldest loaded message is the paging cursor, so at least one message must be
            // loaded. The returned page is appended at the end, which is the older end.
            var thisMessageId = this[0].Id;
            
            var instantMessageThreadSummary = await TorrarelApi.GetOlderMessages(InstantMessageThreadSummary.Id, thisMessageId, NumberOfItemsToFetch);

            if (instantMessageThreadSummary == null) return;

            ThreadHasEvenOlderMessages = instantMessageThreadSummary.ThreadHasEvenOlderMessages;
            Messages.AddRange(instantMessageThreadSummary.Messages);
        }
        
        public async Task<bool> IsUserBlocked()
        {
            var instantMessageThreadSummary = await TorrarelApi.GetMessageThread(InstantMessageThreadSummary.Id, 0);
            // Fetches the thread with zero messages only to read the current blocked flag, and
            // falls back to the cached flag when the call returns null.
            return instantMessageThreadSummary?.IsBlocked ?? InstantMessageThreadSummary.IsBlocked;
        }

        public async Task SendNewTextMessage(InstantMessageDTO instantMessage, ISendMessageRequest sendMessageRequest)
        {
            // The placeholder is shown before the request and is swapped for, or dropped in favour
            // of, the server copy only when a reply comes back.
            Messages.Insert(0, instantMessage);
            sendMessageRequest.MessageThreadHasChanged(true);

            var sentMessage = await TorrarelApi.SendMessage(InstantMessageThreadSummary.Id, instantMessage);
            // On a null reply the placeholder stays in the list, and the request is not told that
            // the change finished.
            if (sentMessage == null) return;

            // Applies read state already received for this id before the message is shown.
            _messageReadTransformer.TransformToBeReadIfNeeded(sentMessage);

            var messageIndex = Messages.IndexOf(instantMessage);
            // The id can already be present when a notification added the stored message through
            // AddMessage before this reply arrived; the placeholder is then removed so the message
            // is not listed twice.
            if(Messages.Any(m => m.Id.Equals(sentMessage.Id)))
            {
                Messages.RemoveAt(messageIndex);
            }
            else
            {
                Messages[messageIndex] = sentMessage;
            }
            sendMessageRequest.MessageThreadHasChanged(false);
        }
        
        public async Task SendNewImageMessage(StudentEngage.Models.Property_Classes.Base64ImageFromFile image, InstantMessageDTO instantMessage, ISendMessageRequest sendMessageRequest)
        {
            Messages.Insert(0, instantMessage);
            sendMessageRequest.MessageThreadHasChanged(true);

            var sentMessage = await TorrarelApi.SendImageMessage(InstantMessageThreadSummary.Id, image);
            if (sentMessage == null) return;

            _messageReadTransformer.TransformToBeReadIfNeeded(sentMessage);

            var messageIndex = Messages.IndexOf(instantMessage);
            if(Messages.Any(m => m.Id.Equals(sentMessage.Id)))
            {
                Messages.RemoveAt(messageIndex);
            }
            else
            {
                Messages[messageIndex] = sentMessage;
            }
            sendMessageRequest.MessageThreadHasChanged(false);
        }
        
        public bool AddMessage(InstantMessageDTO instantMessage)
        {
            // Rejects a duplicate by id and returns false, so a message received both as a send
            // reply and as a notification appears once.
            if (Messages.Any(m => m.Id.Equals(instantMessage.Id)))
            {
                return false;
            }
            Messages.Insert(0, instantMessage);
            return true;
        }

        public async Task MessageRead(InstantMessageDTO instantMessage)
        {
            await TorrarelApi.MessageHasBeenRead(ThreadId);
        }
    }
}
