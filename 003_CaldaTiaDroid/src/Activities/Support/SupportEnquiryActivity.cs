/*
 * Drives a support enquiry's chat. OnCreate wires the views, builds EnquiryDetailViewModel from
 * the EnquiryDetailNavigationParameter and hooks the send, attach and older buttons. It then
 * awaits the data check and thread initialisation before the first ShowMessages. ShowMessages
 * redraws from the view model: the summary line, the reply and older-button visibility, and a new
 * adapter over ChatLines. It runs again after older messages load and from ChatThreadHasChanged,
 * which posts it to the UI thread. Text and attachments both go out through one NewChatSender,
 * with this activity as the request.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using StudentEngage.Models;
using StudentEngage.Models.Dtos.Chats;
using CaldaTia.Core;
using CaldaTia.Core.Attachments;
using CaldaTia.Core.Chats.Sending;
using CaldaTia.Core.Interfaces;
using CaldaTia.Core.NavigationParameters;
using CaldaTia.Core.ViewModels.Support;
using CaldaTia.Droid.Activities.Base;
using CaldaTia.Droid.Activities.Main;
using CaldaTia.Droid.Infrastructure;
using CaldaTia.Droid.Infrastructure.Extensions;
using CaldaTia.Droid.Infrastructure.Interfaces;
using CaldaTia.Droid.Infrastructure.Ioc;
using CaldaTia.Droid.Infrastructure.Utilities;
using CaldaTia.Localization.Resources;

namespace CaldaTia.Droid.Activities.Support
{
    /// <summary>
    /// A support enquiry's conversation (ChatType.SupportHubEnquiry), kept to what the job needs:
    /// its number, category and status, its messages newest first and older ones on request, a
    /// reply in text or with picked files, and a file in a message downloaded when tapped.
    /// </summary>
    [Activity(Label = "SupportEnquiryActivity")]
    public class SupportEnquiryActivity : AppCompatActivityBase<EnquiryDetailViewModel>, ISendChatRequest, IFileDownloadRequest
    {
        /// <summary>
        /// Assigned by SetContentAndWireUp; nothing else in this class sets them.
        /// </summary>
        public TextView EnquirySummaryText { get; set; }
        public RecyclerView EnquiryMessagesList { get; set; }
        public Button EnquiryOlderButton { get; set; }
        public LinearLayout EnquiryReplyLayout { get; set; }
        public EditText EnquiryReplyText { get; set; }
        public Button EnquiryAttachButton { get; set; }
        public Button EnquirySendButton { get; set; }

        /// <summary>
        /// One sender serves the activity's whole life, for both text replies and picked
        /// attachments.
        /// </summary>
        private readonly NewChatSender _newChatSender = new NewChatSender();
        private IFileDownloadManager _fileDownloadManager;
        /// <summary>
        /// Replaced on each attach tap. OnActivityResult reads results through it, so a result that
        /// arrives before any attach tap in this instance is dropped.
        /// </summary>
        private ImagePickerHelper _imagePickerHelper;

        /// <summary>
        /// Being async void, OnCreate returns to Android at the first await; the buttons are live
        /// before the messages have loaded.
        /// </summary>
        protected override async void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentAndWireUp(Resource.Layout.activity_support_enquiry);
            _fileDownloadManager = IocContainer.FileDownloadManager(this);
            var parameter = new NavigationParameterStore(Intent).Get<EnquiryDetailNavigationParameter>();
            // parameter is used without a null check, so the intent must carry an
            // EnquiryDetailNavigationParameter.
            ViewModel = new EnquiryDetailViewModel { NavigationParameter = parameter, Data = parameter.Data };

            EnquiryReplyText.Hint = AppResources.EnterMessage;
            EnquiryAttachButton.Text = AppResources.Attachments;
            EnquirySendButton.Text = AppResources.SendMessage;
            EnquiryMessagesList.SetLayoutManager(new LinearLayoutManager(this));
            EnquirySendButton.Click += async (s, e) =>
            {
                // The text is read and the box cleared before the send is awaited, so a second tap
                // during a slow send does not pick up the same text again.
                var text = EnquiryReplyText.Text;
                EnquiryReplyText.Text = string.Empty;
                await _newChatSender.SendText(text, ViewModel, this);
            };
            // The helper returned by the dialog is kept for OnActivityResult to read the picked
            // files from.
            EnquiryAttachButton.Click += (s, e) => _imagePickerHelper = ImagePickerHelper.ShowDialog(this, true, true);
            EnquiryOlderButton.Click += async (s, e) =>
            {
                // Older chats are loaded first; then the whole list is rebuilt, including the
                // older button's visibility.
                await ViewModel.LoadOlderChatsAsync();
                ShowMessages();
            };

            // Data from the parameter is checked, and loaded if needed, before the thread is
            // initialised with the parameter's ThreadId; only then is the list first drawn.
            await ViewModel.CheckDataAndLoadIfRequiredAsync();
            await ViewModel.InitializeAsync(parameter.ThreadId);
            ShowMessages();
        }

        private void ShowMessages()
        {
            var data = ViewModel.Data;
            // For example, number 42, category Billing and status Open give "42 Billing: Open".
            // With Data null every part is empty and the line is " : ".
            EnquirySummaryText.Text = $"{data?.EnquiryNumber} {data?.EnquiryCategory}: {data?.Status}";
            // The reply area shows only when CanMessage is true; null Data or a null CanMessage
            // hides it.
            EnquiryReplyLayout.SetVisibility(data?.CanMessage == true);
            EnquiryOlderButton.SetVisibility(ViewModel.ThreadHasOlderChats);
            var lines = ViewModel.ChatLines;
            // A new adapter is set on each call, and the tap handler captures this call's lines,
            // so a tapped position indexes the list as it was drawn.
            EnquiryMessagesList.SetAdapter(new TabListAdapter<ChatLineDto>(lines, Resource.Layout.simple_text_list_tile,
                view => new TextRowHolder(view, async position => await OpenAttachmentAsync(lines[position])),
                (holder, line, position) => ((TextRowHolder)holder).Text.Text = Describe(line)));
        }

        /// <summary>
        /// A plain message shows its Body, a file attachment its Name, and any other attachment
        /// type the image string. Messages not sent by the current user get AppResources.SupportHub
        /// and a colon in front.
        /// </summary>
        private string Describe(ChatLineDto line)
        {
            var text = line.Attachment == null ? line.Body
                : line.Attachment.Type == AttachmentType.File ? line.Attachment.Name
                : GetString(Resource.String.support_image);
            return line.SentByCurrentUser ? text : $"{AppResources.SupportHub}: {text}";
        }

        private async Task OpenAttachmentAsync(ChatLineDto line)
        {
            // Only file attachments with an Id download; taps on text or images do nothing.
            if (line.Attachment?.Type == AttachmentType.File && line.Attachment.Id != null)
                await GoToViewEnquiryAttachmentAsync(line.Attachment.Id, line.Attachment.Name);
        }

        /// <summary>
        /// The attachment's Id goes in as conversationId, and the download is marked as belonging
        /// to the Enquiries view.
        /// </summary>
        public Task GoToViewEnquiryAttachmentAsync(string conversationId, string fileName) =>
            _fileDownloadManager.DownloadSupportAttachmentAsync(conversationId, fileName, SupportViewState.Enquiries);

        /// <summary>Picked files go out one message each, as files or, from the camera or gallery, as images.</summary>
        protected override async void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            // The helper is asked only for Result.Ok, and only if an attach tap created it;
            // otherwise nothing is sent.
            var result = resultCode == Result.Ok ? _imagePickerHelper?.GetResult(this, requestCode, resultCode, data) : null;
            if (result == null)
                return;

            var files = new List<Attachments>();
            foreach (var uri in result)
            {
                // With AddFiles the uri is resolved to a file path. Any other request code, such
                // as a camera or gallery pick, goes through ImageUtils.SaveImageUriToUploadFolder,
                // whose returned path is used.
                var path = requestCode == (int)ImagePickerHelper.RequestCodes.AddFiles
                    ? await FileUriUtils.GetActualPathForFileAsync(this, uri)
                    : await ImageUtils.SaveImageUriToUploadFolder(this, uri, 800, requestCode);
                files.Add(new Attachments(path, requestCode));
            }
            // One type is chosen for the whole batch from the request code, so a pick goes out
            // either all as files or all as images.
            var type = requestCode == (int)ImagePickerHelper.RequestCodes.AddFiles ? AttachmentType.File : AttachmentType.Image;
            // The collected files pass through the Base64 provider before the sender receives
            // them.
            await _newChatSender.SendAttachments(IocContainer.Base64ImageFromFileProvider().Provide(files), ViewModel, this, type);
        }

        /// <summary>
        /// isChatLineAdded is ignored; every change redraws the whole list on the UI thread.
        /// </summary>
        public void ChatThreadHasChanged(bool isChatLineAdded = true) => RunOnUiThread(ShowMessages);

        public void ShowWarning(string warningTitle, string warningBody) => Environment.DialogService.ShowMessage(warningTitle, warningBody);
    }
}
