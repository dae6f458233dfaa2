/*
 * Shows a Read or Sent label for one instant message and opens that message's details when tapped.
 * Update must run before any tap, because the click handler reads the id of the message stored by
 * the last Update.
 */
using System;
using Android.Widget;
using StudentEngage.Models.Dtos.InstantMessaging;
using CaldaTia.Droid.Infrastructure.Interfaces;
using CaldaTia.Localization.Resources;

namespace CaldaTia.Droid.ViewHolders.Instant_Messages
{
    public class StatusIndicatorViewHolder
    {
        private readonly IInstantMessageThreadList _instantMessageThreadList;
        private readonly TextView _textView;
        private InstantMessageDTO _instantMessage;

        public StatusIndicatorViewHolder(TextView textView, IInstantMessageThreadList instantMessageThreadList)
        {
            _textView = textView;
            _instantMessageThreadList = instantMessageThreadList;

            // Subscribed once here; later Update calls only swap the stored message, so one
            // handler serves every message this label shows.
            _textView.Click += TextViewOnClick;
        }

        private void TextViewOnClick(object sender, EventArgs eventArgs)
        {
            _instantMessageThreadList.GotoMessageDetails(_instantMessage.Id);
        }

        public void Update(InstantMessageDTO instantMessage)
        {
            _instantMessage = instantMessage;

            // A null HasBeenRead counts as unread, so both null and false show Sent.
            if (_instantMessage.HasBeenRead.HasValue && _instantMessage.HasBeenRead.Value)
            {
                _textView.Text = AppResources.Read;
                _textView.ContentDescription = AppResources.ReadBy;
            }
            else
            {
                _textView.Text = AppResources.Sent;
                _textView.ContentDescription = AppResources.SentTo;
            }
        }
    }
}
