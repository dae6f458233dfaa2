/*
 * Keeps a chat thread's lines in a list with the most recently added line at the front, and leaves
 * loading, sending, blocking checks and read tracking to subclasses. AddChat inserts at index 0
 * and rejects lines already present. The indexer counts from the back of that list, so callers
 * read the lines in the reverse of their insertion order. The Title, IsGroupThread and
 * IsNotAuthorized setters are protected, so only subclasses set them.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using StudentEngage.Models;
using StudentEngage.Models.Dtos.Chats;
using StudentEngage.Models.Property_Classes;
using CaldaTia.Core.Interfaces;
using CaldaTia.Core.NavigationParameters;
using CaldaTia.Localization.Resources;

namespace CaldaTia.Core.ViewModels.Base
{
    public abstract class ChatThreadViewModelBase : ViewModelBase
    {
        public int NumberOfParticipantsToFetch = 21;
        public int NumberOfChatLinesToFetch = 20;

        public bool CanChat { get; protected set; } = true;

        protected ChatThreadViewModelBase() : base()
        {
            TopLeftButtonState = TopLeftButtonState.Back;
        }

        public ChatThreadParameter NavigationParameter { get; set; }

        public List<ChatLineDto> ChatLines = new List<ChatLineDto>();

        /// <summary>
        /// This is simply the count of lines held so far, which grows through AddChat.
        /// </summary>
        public int NumberOfLatestChats { get { return this.ChatLines.Count; } }

        public string ThreadId { get; set; }

        public string Title { get; protected set; }

        public bool IsGroupThread { get; protected set; }

        public bool ReplyIsDisabled { get; set; }

        public bool IsNotAuthorized { get; protected set; }

        public string ReplyDisabledChat { get { return AppResources.ReplyDisabledMessage; } }

        public string ReplyEdgeRoleDisabledChat { get { return AppResources.ReplyEdgeRoleDisabledMessage; } }

        public bool ThreadHasOlderChats { get; set; }
        
        /// <summary>
        /// Index 0 maps to the list's last element, which is the line added earliest. For example,
        /// adding A, then B, then C gives ChatLines [C, B, A], and this[0] returns ChatLines[2],
        /// which is A. An index outside 0..Count-1 throws from the list.
        /// </summary>
        public ChatLineDto this[int index]
        {
            get
            {
                return this.ChatLines[ChatLines.Count - 1 - index];
            }
        }
        
        /// <summary>
        /// Returns true only when the line was inserted. A null line, or one whose Id equals an
        /// existing line's Id, is ignored and returns false. The duplicate check scans the whole
        /// list on every call.
        /// </summary>
        public bool AddChat(ChatLineDto chatLine)
        {
            if (chatLine == null || ChatLines.Any(m => m.Id.Equals(chatLine.Id))) return false;
            
            this.ChatLines.Insert(0, chatLine);
            return true;
        }

        public abstract Task InitializeAsync(string threadId);

        public abstract Task<bool> IsUserBlockedAsync();

        public abstract Task<bool> LoadOlderChatsAsync();

        public abstract Task ChatLineReadAsync(ChatLineDto chatLine);

        public abstract Task SendNewAttachmentAsync(Base64ImageFromFile image, ChatLineDto chatLine, ISendChatRequest sendChatRequest, AttachmentType attachmentType);

        public abstract Task SendNewTextAsync(ChatLineDto chatLine, ISendChatRequest sendChatRequest);

        public abstract Task ThreadAccessedAsync();
    }
}
