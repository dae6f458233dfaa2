/*
 * Drives the compose bar of a message thread screen using controls found on the activity rather
 * than on a list item. The constructor hides both the send layout and the reply-disabled text, so
 * nothing can be typed or sent until EnableMessageSending supplies a MessageThreadProvider.
 * InitializeReplyDisabledView then decides which of the two to show. Text sends and image sends
 * both go through PreSendCheck, which asks the provider whether the user is blocked before the
 * send runs. The activity is also treated, where it implements it, as an INewMessageViewRequest
 * for picking images and for hearing about sent messages.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Views;
using Android.Widget;
using CaldaTia.Core.Messages.Sending;
using CaldaTia.Core.Messages.ThreadProviders;
using CaldaTia.Droid.Infrastructure.Interfaces;
using CaldaTia.Localization.Resources;
using StudentEngage.Models.Property_Classes;
using Newtonsoft.Json;

namespace CaldaTia.Droid.ViewHolders.Instant_Messages
{
    public class NewMessageViewHolder
    {
        private readonly NewMessageSender _newMessageSender;
        private readonly ISendMessageRequest _sendMessageRequest;
        private readonly LinearLayout _addPhotoButton;
        private readonly EditText _newMessageBody;
        /// <summary>
        /// Null until EnableMessageSending runs, and PreSendCheck and both send actions read it.
        /// </summary>
        private MessageThreadProvider _messageThreadProvider;
        private readonly ImageView _sendButtonText;
        private readonly TextView _replyDisabledText;
        private readonly ProgressBar _progressBar;
        private readonly INewMessageViewRequest _newMessageViewRequest;
        private readonly View _sendMessageLayout;

        public NewMessageViewHolder(Activity activity, NewMessageSender newMessageSender, ISendMessageRequest sendMessageRequest)
        {
            _newMessageSender = newMessageSender;
            _sendMessageRequest = sendMessageRequest;

            _addPhotoButton = activity.FindViewById<LinearLayout>(Resource.Id.attachmentButton);
            _addPhotoButton.ContentDescription = AppResources.AddPhotoButton;
            _addPhotoButton.Click += AddPhotoButtonOnClick;
            _progressBar = activity.FindViewById<ProgressBar>(Resource.Id.progressBarCircular);
            _sendButtonText = activity.FindViewById<ImageView>(Resource.Id.btnSendMessage);
            _sendButtonText.ContentDescription = AppResources.SendMessage;
            _sendButtonText.Click += SendButtonOnClick;
            _newMessageBody = activity.FindViewById<EditText>(Resource.Id.edtNewMessageBody);
            _replyDisabledText = activity.FindViewById<TextView>(Resource.Id.replyDisabledText);
            _replyDisabledText.Visibility = ViewStates.Gone;

            // The as cast yields null when the activity does not implement the interface, which is
            // why every call on this field uses ?.
            _newMessageViewRequest = activity as INewMessageViewRequest;
            _sendMessageLayout = activity.FindViewById(Resource.Id.sendMessageLayout);
            _sendMessageLayout.Visibility = ViewStates.Gone;

            SetPlaceHolder();
        }

        private void AddPhotoButtonOnClick(object sender, EventArgs eventArgs)
        {
            _newMessageViewRequest?.SelectImages();
        }

        /// <summary>
        /// Being async void, it returns to the click handler before the check finishes, and the
        /// action runs later. The blocked result is written onto the thread summary before
        /// branching. When the user is blocked, the action is dropped and the reply-disabled view
        /// is refreshed from the provider instead.
        /// </summary>
        private async void PreSendCheck(Action act)
        {
            var blocked = await _messageThreadProvider.IsUserBlocked();
            _messageThreadProvider.InstantMessageThreadSummary.IsBlocked = blocked;

            if (!blocked)
            {
                act.Invoke();
            }
            else
            {
                this.InitializeReplyDisabledView(_messageThreadProvider);
            }
        }

        public void ImagesWereSelected(IEnumerable<Base64ImageFromFile> messageImages)
        {
            this.PreSendCheck(() =>
            {
                _newMessageSender.SendImages(messageImages, _messageThreadProvider, _sendMessageRequest);
                _newMessageViewRequest?.NewMessageHasBeenSent();
            });          
        }

        public void EnableMessageSending(MessageThreadProvider messageThreadProvider)
        {
            // Uses the parameter because the field is not assigned yet. EnableMessageSendButtons
            // must come after the assignment since it reads the field. With ReplyIsDisabled true,
            // this shows the disabled text and disables the body and both buttons.
            this.InitializeReplyDisabledView(messageThreadProvider);
            _messageThreadProvider = messageThreadProvider;
            _newMessageBody.Enabled = !messageThreadProvider.ReplyIsDisabled;
            this.EnableMessageSendButtons();
        }

        private void SendButtonOnClick(object sender, EventArgs eventArgs)
        {
            this.PreSendCheck(() => 
            {
                // The progress bar takes the send button's place while SendMessage runs and the
                // body is cleared, then the two swap back.
                _progressBar.Visibility = ViewStates.Visible;
                _sendButtonText.Visibility = ViewStates.Gone;
                // Trimmed first, so leading and trailing whitespace never reaches the sender.
                _newMessageSender.SendMessage(_newMessageBody.Text.Trim(), _messageThreadProvider, _sendMessageRequest);
                _newMessageBody.Text = string.Empty;
                _newMessageViewRequest?.NewMessageHasBeenSent();
                _progressBar.Visibility = ViewStates.Gone;
                _sendButtonText.Visibility = ViewStates.Visible;
            });
        }

        private void InitializeReplyDisabledView(MessageThreadProvider messageThreadProvider)
        {
            // ReplyIsDisabled is checked first, so its message wins when CanMessage is also false.
            // Either case hides the send layout.
            if (messageThreadProvider.ReplyIsDisabled)
            {
                _replyDisabledText.Text = messageThreadProvider.ReplyDisabledMessage;
                _replyDisabledText.Visibility = ViewStates.Visible;
                _sendMessageLayout.Visibility = ViewStates.Gone;
                return;
            }

            if (!messageThreadProvider.CanMessage)
            {
                _replyDisabledText.Text = messageThreadProvider.ReplyEdgeRoleDisabledMessage;
                _replyDisabledText.Visibility = ViewStates.Visible;
                _sendMessageLayout.Visibility = ViewStates.Gone;
                return;
            }

            _replyDisabledText.Visibility = ViewStates.Gone;
            _sendMessageLayout.Visibility = ViewStates.Visible;

        }
        public void EnableMessageSendButtons()
        {
            // False before any provider has been supplied and false while replies are disabled.
            // The photo button follows the same rule as the send button.
            var result = _messageThreadProvider != null && _messageThreadProvider.ReplyIsDisabled == false;
            
            _sendButtonText.Enabled = result;
            _addPhotoButton.Enabled = result;
        }

        public void DisableMessageSendButtons()
        {
            _sendButtonText.Enabled = false;
            _addPhotoButton.Enabled = false;
        }

        public string GetMessageContent()
        {
            return _newMessageBody?.Text;
        }

        public void SetText(string text)
        {
            _newMessageBody.Text = text;
            // Moves the caret to the end of the new text; for example, "Hi" leaves the cursor at
            // position 2.
            _newMessageBody.SetSelection(_newMessageBody.Text.Length);
        }

        public void SetPlaceHolder()
        {
            _newMessageBody.Hint = AppResources.EnterMessage;
        }
    }
}
