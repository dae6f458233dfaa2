/*
 * Shows a chat line's delivery state as Read or Sent and opens that line's details through the
 * thread list when the text is tapped. A tap sends whatever line Update last stored.
 */
using Android.Widget;
using StudentEngage.Models.Dtos.Chats;
using System;
using CaldaTia.Droid.Infrastructure.Interfaces;
using CaldaTia.Localization.Resources;

namespace CaldaTia.Droid.ViewHolders.Chats
{
    public class ChatLineStatusViewHolder
    {
        private readonly IChatThreadList _chatThreadList;
        private readonly TextView _textView;
        private ChatLineDto _chatLine;

        public ChatLineStatusViewHolder(TextView textView, IChatThreadList chatThreadList)
        {
            _textView = textView;
            _chatThreadList = chatThreadList;

            // The handler is attached once here, so calling Update again on a reused holder swaps
            // the line without adding more handlers.
            _textView.Click += TextViewOnClick;
        }

        private void TextViewOnClick(object sender, EventArgs eventArgs)
        {
            _chatThreadList.GotoChatLineDetails(_chatLine);
        }

        public void Update(ChatLineDto chatLine)
        {
            _chatLine = chatLine;
            // A null HasBeenRead falls through to the Sent text, just like false; only true shows
            // Read.
            if (_chatLine.HasBeenRead != null)
            {
                if ((bool)_chatLine.HasBeenRead)
                {
                    _textView.Text = AppResources.Read;
                    _textView.ContentDescription = AppResources.ReadBy;
                    return;
                }
            }

            _textView.Text = AppResources.Sent;
            _textView.ContentDescription = AppResources.SentTo;
        }
    }
}
