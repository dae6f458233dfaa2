/*
 * Drives one instant-message thread screen on the shared chat-thread base. InitializeAsync parses
 * the thread id, loads the first batch of messages and sets the thread flags, and every later call
 * uses the resulting NativeThreadId, so it must run first. Sending shows the local line at index 0
 * at once, then swaps it for the server's copy and tells the caller through ISendChatRequest
 * before and after. Older pages are appended to the end of ChatLines, and one ChatReadTransformer
 * marks lines as read.
 */
using StudentEngage.Models.Dtos.Chats;
using StudentEngage.Models.Property_Classes;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using CaldaTia.Core.Chats;
using CaldaTia.Core.Common;
using CaldaTia.Core.Extensions;
using CaldaTia.Core.Interfaces;
using CaldaTia.Core.ViewModels.Base;
using StudentEngage.Models.Dtos.InstantMessaging;
using StudentEngage.Models;
using StudentEngage.Models.Dtos.Profile;

namespace CaldaTia.Core.ViewModels.Chats
{
    public class InstantMessageChatThreadViewModel : ChatThreadViewModelBase
    {
        private readonly ChatReadTransformer _chatReadTransformer = new ChatReadTransformer();

        public override string EmptyViewTitle => Localization.Resources.AppResources.EmptyMessagesHeading;

        public override string EmptyViewDescription => Localization.Resources.AppResources.EmptyMessagesInformation;

        public int NativeThreadId { get; private set; }

        /// <summary>
        /// Fetches one page of participants starting at skip. A null answer is passed on as null. A
        /// page shorter than NumberOfParticipantsToFetch means the list is exhausted, so
        /// CanFetchMore is false, while a full page sets it to true.
        /// </summary>
        public async Task<ProgressivelyLoaded<UserProfileSummaryDTO>> GetParticipants(int skip)
        {
            var participants = await TorrarelApi.GetParticipants(NativeThreadId, skip, NumberOfParticipantsToFetch);

            if (participants is null)
            {
                return null;
            }else if(participants.Count < NumberOfParticipantsToFetch)
            {
                return new ProgressivelyLoaded<UserProfileSummaryDTO>
                {
                    Items = participants,
                    CanFetchMore = false
                };
            }
            else
            {
                return new ProgressivelyLoaded<UserProfileSummaryDTO>
                {
                    Items = participants.GetRange(0, NumberOfParticipantsToFetch - 1),
                    CanFetchMore = true
                };
            }
        }

        /// <summary>
        /// A blank or whitespace title is refused through the request without calling the API.
        /// Otherwise the request hears of the new title only when the API reports success, and a
        /// false result triggers neither callback.
        /// </summary>
        public async Task ChangeTitle(string newTitle, Shared.Messages.IMessageThreadTitleChangeRequest request)
        {
            if (string.IsNullOrWhiteSpace(newTitle))
            {
                request.TitleCouldNotBeChanged();
            }
            else if (await TorrarelApi.ChangeMessageThreadTitle(newTitle, request.ThreadId))
            {
                request.TitleHasBeenChanged(newTitle);
            }
        }

        public override async Task ThreadAccessedAsync()
        {
            await TorrarelApi.MessageHasBeenRead(NativeThreadId);
        }

        public void ReadByAllRecipients(IEnumerable<int> chatLineIds)
        {
            _chatReadTransformer.TransformToBeRead(ChatLines, chatLineIds);
        }

        public override async Task InitializeAsync(string threadId)
        {
            // int.Parse throws for a non-numeric id before any API call is made.
            NativeThreadId = int.Parse(threadId);
            var thread = await TorrarelApi.GetMessageThread(NativeThreadId, NumberOfChatLinesToFetch);
            if (thread is not null)
            {
                Title = thread.Title;
                IsGroupThread = thread.IsGroupThread;
                ReplyIsDisabled = thread.IsBlocked;
                CanChat = thread.CanMessage;
                ThreadHasOlderChats = thread.ThreadHasEvenOlderMessages;
                ChatLines = thread.Messages.ToList().Select(x => x.ToChatLineDto()).ToList();
            }
            // A null thread marks the screen as not authorized and leaves the title, flags and
            // lines unchanged.
            IsNotAuthorized = thread is null;
        }

        public override async Task<bool> LoadOlderChatsAsync()
        {
            if (!ThreadHasOlderChats)
            {
                return false;
            }

            // The id of the item at index 0 is the anchor for the older-messages request.
            var oldestMessageId = this[0].Id;

            var thread = await TorrarelApi.GetOlderMessages(NativeThreadId, oldestMessageId, NumberOfChatLinesToFetch);
            if (thread is null)
            {
                return false;
            }

            // The server sends this flag with each page, so once there are no even older messages
            // the check at the top stops further calls.
            ThreadHasOlderChats = thread.ThreadHasEvenOlderMessages;
            ChatLines.AddRange(thread.Messages.Select(x => x.ToChatLineDto()));
            return true;
        }

        public override async Task<bool> IsUserBlockedAsync()
        {
            // Asks for the thread with zero messages only to read its current blocked flag. If the
            // fetch returns null, the last known ReplyIsDisabled value is used.
            var thread = await TorrarelApi.GetMessageThread(NativeThreadId, 0);
            return thread?.IsBlocked ?? ReplyIsDisabled;
        }

        public override async Task SendNewTextAsync(ChatLineDto chatLine, Interfaces.ISendChatRequest sendChatRequest)
        {
            // The line is shown at the top and the caller is notified before the network round
            // trip.
            ChatLines.Insert(0, chatLine);
            sendChatRequest.ChatThreadHasChanged(true);

            var message = await TorrarelApi.SendMessage(NativeThreadId, chatLine.ToInstantMessageDTO());
            if (message is null)
            {
                // When sending fails, the placeholder stays in the list and no second notification
                // is sent.
                return;
            }

            _chatReadTransformer.TransformToBeReadIfNeeded(chatLine);

            // The index is looked up again after the await because lines inserted at the top
            // meanwhile shift it.
            var index = ChatLines.IndexOf(chatLine);
            var sentChatLine = message.ToChatLineDto();
            // If a line with the server's id is already listed, the placeholder is dropped so the
            // message appears only once. Otherwise the server's copy replaces the placeholder in
            // place.
            if (ChatLines.Any(l => l.Id.Equals(sentChatLine.Id)))
            {
                ChatLines.RemoveAt(index);
            }
            else
            {
                ChatLines[index] = sentChatLine;
            }
            sendChatRequest.ChatThreadHasChanged(false);
        }

        public override async Task SendNewAttachmentAsync(Base64ImageFromFile image, ChatLineDto chatLine, Interfaces.ISendChatRequest sendChatRequest, AttachmentType attachmentType = AttachmentType.Image)
        {
            // Sets the bare file name before upload, for example photo.jpg taken from the full
            // ImagePath.
            image.InstantMessageAttachmentType = attachmentType;
            image.FileName = Path.GetFileName(image.ImagePath);

            ChatLines.Insert(0, chatLine);
            sendChatRequest.ChatThreadHasChanged(true);

            var imageMessage = await TorrarelApi.SendImageMessage(NativeThreadId, image);

            var sentChat = imageMessage.ToChatLineDto();
            if (sentChat is null)
            {
                return;
            }

            // Unlike the text path, the read state is applied to the server's copy, not to the
            // placeholder.
            _chatReadTransformer.TransformToBeReadIfNeeded(sentChat);

            int index = ChatLines.IndexOf(chatLine);

            if (ChatLines.Any(l => l.Id.Equals(sentChat.Id)))
            {
                ChatLines.RemoveAt(index);
            }
            else
            {
                ChatLines[index] = sentChat;
            }
            
            sendChatRequest.ChatThreadHasChanged(false);
        }

        /// <summary>
        /// Marks the whole thread as read; the given line itself is not used.
        /// </summary>
        public override async Task ChatLineReadAsync(ChatLineDto chatLine)
        {
            await TorrarelApi.MessageHasBeenRead(NativeThreadId);
        }
    }
}
