/*
 * Runs one instant-message conversation. OnCreate reads the ChatThreadParameter from the intent,
 * builds the view model, and wires up the list, pull-to-refresh and compose bar. It then awaits
 * InitializeAsync, so the title, reply bar and menu are filled in only after the thread has
 * loaded. The list reads its lines through ChatLines, a live view over the view model, so every
 * change must be pushed to the screen through ChatThreadHasChanged. Text and attachments are sent
 * through one NewChatSender with this activity as the callback. While the activity is resumed,
 * incoming lines and read marks arrive through INewMessageObserver.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using AndroidX.SwipeRefreshLayout.Widget;
using CaldaTia.Core;
using CaldaTia.Core.Chats.Sending;
using CaldaTia.Core.Extensions;
using CaldaTia.Core.Interfaces;
using CaldaTia.Core.Messages.Notifications;
using CaldaTia.Core.NavigationParameters;
using CaldaTia.Core.ViewModels.Chats;
using CaldaTia.Droid.Activities.Base;
using CaldaTia.Droid.Activities.Main;
using CaldaTia.Droid.Infrastructure;
using CaldaTia.Droid.Infrastructure.Extensions;
using CaldaTia.Droid.Infrastructure.Interfaces;
using CaldaTia.Droid.Infrastructure.Ioc;
using CaldaTia.Droid.Infrastructure.Utilities;
using CaldaTia.Droid.ViewHolders.Chats;
using CaldaTia.Localization.Resources;
using CaldaTia.Shared.Messages;
using CaldaTia.Shared.Messages.MessageThreadMenus;
using StudentEngage.Models;
using StudentEngage.Models.Dtos.Chats;
using StudentEngage.Models.Dtos.InstantMessaging;
using Square.Picasso;

namespace CaldaTia.Droid.Activities.Messages
{
    /// <summary>
    /// A conversation (AppPage.InstantMessageThread): its lines oldest first, each own line with its
    /// Sent/Read status (a tap shows who it was sent to and who read it); pulling down loads older
    /// lines; the compose bar sends text, or a photo or file from the picker. Opening marks the
    /// thread read; new lines and read marks arrive live while the screen shows. Its menu lists
    /// the participants and, for a group, renames the thread.
    /// </summary>
    [Activity(Label = "InstantMessageThreadActivity")]
    public class InstantMessageThreadActivity : AppCompatActivityBase<InstantMessageChatThreadViewModel>, IChatThreadList,
        ISendChatRequest, INewChatLineViewRequest, IMessageThreadMenu, IMessageThreadTitleChangeRequest, INewMessageObserver
    {
        /// <summary>
        /// One sender serves both text and attachment sends; each call passes this activity as its
        /// ISendChatRequest callback.
        /// </summary>
        private readonly NewChatSender _sender = new NewChatSender();
        /// <summary>
        /// Maps each menu item's label to its action. It is filled in OnCreateOptionsMenu and read
        /// in OnOptionsItemSelected. Two items with the same label share one entry, and the later
        /// item's action wins.
        /// </summary>
        private readonly Dictionary<string, Action> _menuActions = new Dictionary<string, Action>();
        /// <summary>
        /// Set only when the picker dialog is opened; OnActivityResult ignores every result while
        /// it is null.
        /// </summary>
        private ImagePickerHelper _imagePicker;
        /// <summary>
        /// Parsed once in OnCreate, then used to observe new messages and to fetch a line's read
        /// details.
        /// </summary>
        private int _threadId;

        /// <summary>
        /// These properties look up the view each time they are read; nothing is cached.
        /// </summary>
        private SwipeRefreshLayout SwipeRefresh => FindViewById<SwipeRefreshLayout>(Resource.Id.swipe_refresh_layout);
        private RecyclerView List => FindViewById<RecyclerView>(Resource.Id.list);
        private EditText MessageBody => FindViewById<EditText>(Resource.Id.edtNewMessageBody);
        private TextView ReplyDisabledText => FindViewById<TextView>(Resource.Id.replyDisabledText);
        private View SendMessageLayout => FindViewById(Resource.Id.sendMessageLayout);

        /// <summary>
        /// Reads the view model, so it is only valid once OnCreate has assigned ViewModel.
        /// </summary>
        public bool IsGroupThread => ViewModel.IsGroupThread;

        public int ThreadId => _threadId;

        /// <summary>
        /// Because this is async void, OnCreate returns at the first await. The screen first
        /// appears with an empty list, and exceptions from the awaited calls reach no caller.
        /// </summary>
        protected override async void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentAndWireUp(Resource.Layout.activity_message_thread);
            var parameter = new NavigationParameterStore(Intent).Get<ChatThreadParameter>();
            // int.Parse throws unless ThreadId is a whole number: "12" gives 12, and "abc" throws
            // FormatException.
            _threadId = int.Parse(parameter.ThreadId);
            ViewModel = new InstantMessageChatThreadViewModel { NavigationParameter = parameter, ThreadId = parameter.ThreadId };

            List.SetLayoutManager(new LinearLayoutManager(this));
            // ChatLines raises no change events, so TabListAdapter cannot follow it by itself.
            // Rows change only when ChatThreadHasChanged notifies the adapter.
            List.SetAdapter(new TabListAdapter<ChatLineDto>(new ChatLines(ViewModel), Resource.Layout.chat_line_item,
                view => new ChatLineHolder(view, this), (holder, line, position) => ((ChatLineHolder)holder).Bind(line)));
            SwipeRefresh.SetWithAction(async () =>
            {
                // The list is redrawn only when the view model reports that older lines were
                // loaded. The spinner is stopped in either case.
                if (await ViewModel.LoadOlderChatsAsync()) ChatThreadHasChanged(false);
                SwipeRefresh.ToggleLoader(false);
            });
            FindViewById(Resource.Id.btnSendMessage).Click += async (s, e) => await SendTextAsync();
            FindViewById(Resource.Id.attachmentButton).Click += (s, e) => SelectAttachments();
            MessageBody.Hint = AppResources.EnterMessage;
            FindViewById(Resource.Id.progressBarCircular).Visibility = ViewStates.Gone;

            // InitializeAsync must finish before Title, ReplyIsDisabled and the menu are read.
            // InvalidateOptionsMenu then makes OnCreateOptionsMenu run again now that a title
            // exists.
            await ViewModel.InitializeAsync(parameter.ThreadId);
            Title = ViewModel.Title;
            ShowReplyBar(!ViewModel.ReplyIsDisabled);
            InvalidateOptionsMenu();
            ChatThreadHasChanged(false);
            // The thread is marked as accessed only after the first lines are on screen.
            await ViewModel.ThreadAccessedAsync();
        }

        protected override void OnResume()
        {
            base.OnResume();
            // The returned task is discarded, so OnResume does not wait for the registration.
            // Stopping in OnPause limits live updates to the time the screen is in the foreground.
            _ = IocCommon.MessagingNotificationCenter.StartObservingNewMessages(_threadId, this);
        }

        protected override void OnPause()
        {
            base.OnPause();
            IocCommon.MessagingNotificationCenter.StopObservingNewMessages(this);
        }

        private void ShowReplyBar(bool canReply)
        {
            // The note gives the reason replying is off: one text when the user may chat but this
            // thread's replies are off, another when CanChat is false.
            ReplyDisabledText.Text = ViewModel.CanChat ? ViewModel.ReplyDisabledChat : ViewModel.ReplyEdgeRoleDisabledChat;
            // Exactly one of the note and the compose bar is visible. The bar needs both canReply
            // and CanChat, so canReply true with CanChat false shows the note.
            ReplyDisabledText.Visibility = (!canReply || !ViewModel.CanChat).ToVisibility();
            SendMessageLayout.Visibility = (canReply && ViewModel.CanChat).ToVisibility();
        }

        /// <summary>A blocked recipient (asked again before each send) takes the compose bar away.</summary>
        private async Task<bool> CanSendAsync()
        {
            var blocked = await ViewModel.IsUserBlockedAsync();
            ShowReplyBar(!blocked);
            return !blocked;
        }

        private async Task SendTextAsync()
        {
            // The blocked check runs before every send, so a block made after the screen opened
            // still hides the compose bar.
            if (!await CanSendAsync())
                return;
            // The text is taken and trimmed, and the box is emptied, before the send is awaited. A
            // null Text passes null on to SendText.
            var text = MessageBody.Text?.Trim();
            MessageBody.Text = string.Empty;
            await _sender.SendText(text, ViewModel, this);
            NewChatLineHasBeenSent();
        }

        /// <summary>
        /// Scrolls to the last line: with 20 lines held, it scrolls to position 19.
        /// </summary>
        public void NewChatLineHasBeenSent() => List.ScrollToPosition(ViewModel.NumberOfLatestChats - 1);

        /// <summary>
        /// The helper is kept so that OnActivityResult can turn the picker's result into file
        /// paths.
        /// </summary>
        public void SelectAttachments() => _imagePicker = ImagePickerHelper.ShowDialog(this, false, true);

        protected override async void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            // Results arrive here for any request this activity started. A cancelled pick, no open
            // picker, or a blocked recipient all send nothing.
            if (_imagePicker == null || resultCode != Result.Ok || !await CanSendAsync())
                return;
            var files = await _imagePicker.GetResultAsPaths(this, requestCode, resultCode, data);
            // The AddFiles request code sends the files as AttachmentType.File; any other request
            // code sends them as Image.
            var type = requestCode == (int)ImagePickerHelper.RequestCodes.AddFiles ? AttachmentType.File : AttachmentType.Image;
            await _sender.SendAttachments(IocContainer.Base64ImageFromFileProvider().Provide(files), ViewModel, this, type);
            NewChatLineHasBeenSent();
        }

        /// <summary>
        /// Every call redraws the whole list, on the UI thread, because observer callbacks may
        /// arrive on other threads.
        /// </summary>
        public void ChatThreadHasChanged(bool isChatLineAdded = true) => RunOnUiThread(() => List.GetAdapter()?.NotifyDataSetChanged());

        public void ShowWarning(string warningTitle, string warningBody) => Environment.DialogService.ShowOk(warningTitle, warningBody);

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            // The map is rebuilt on every call. Until the view model has a Title, the menu stays
            // empty; InvalidateOptionsMenu in OnCreate triggers a rebuild once it does.
            _menuActions.Clear();
            if (ViewModel?.Title == null)
                return true;
            foreach (var item in new MessageThreadMenuSectionsProvider().GetSections(this).SelectMany(s => s.Items))
            {
                menu.Add(item.Label);
                _menuActions[item.Label] = item.Action;
            }
            return true;
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // Items are matched by their displayed title. Any item not in the map goes to the base
            // class.
            if (!_menuActions.TryGetValue(item.TitleFormatted?.ToString() ?? "", out var action))
                return base.OnOptionsItemSelected(item);
            action();
            return true;
        }

        public void GoToParticipantsList() => Environment.NavigationService.NavigateTo(AppPage.InstantMessageThreadParticipants,
            new ChatThreadParticipantsParameter { ThreadId = ViewModel.ThreadId, ChatType = ChatType.InstantMessage });

        /// <summary>
        /// The edit dialog starts with the current title, and this activity is passed to
        /// ChangeTitle as its callback.
        /// </summary>
        public void GoToEditTitle() => Environment.DialogService.ShowDialogWithOneEditField(
            async title => await ViewModel.ChangeTitle(title, this), AppResources.EditTitle, null, ViewModel.Title);

        public void TitleHasBeenChanged(string newTitle) => RunOnUiThread(() => Title = newTitle);

        public void TitleCouldNotBeChanged() => Environment.DialogService.ShowOk(AppResources.EditTitle, AppResources.FieldNullMessage);

        /// <summary>Who the line was sent to and who has read it, in a dialog.</summary>
        public async void GotoChatLineDetails(ChatLineDto chatLine)
        {
            var details = await IocCommon.MessageThreadService().GetMessageDetails(_threadId, chatLine.Id);
            // When the service returns null, nothing is shown.
            if (details == null)
                return;
            // Not awaited: the dialog stays open until the person closes it.
            _ = Environment.DialogService.ShowMessage(AppResources.DetailsCaps,
                $"{details.NotReadMessageSection.Label}: {string.Join(", ", details.NotReadMessageSection.Users.Select(u => u.DisplayName))}\n" +
                $"{details.ReadMessageSection.Label}: {string.Join(", ", details.ReadMessageSection.Users.Select(u => u.DisplayName))}");
        }

        public void NewMessageHasBeenAdded(InstantMessageDTO instantMessage) => RunOnUiThread(async () =>
        {
            var line = instantMessage.ToChatLineDto();
            // When AddChat returns false, the line is neither redrawn nor marked read. A line that
            // is added is marked read at once, since the screen is showing it.
            if (!ViewModel.AddChat(line))
                return;
            ChatThreadHasChanged();
            await ViewModel.ChatLineReadAsync(line);
        });

        public void MessagesHaveBeenRead(List<int> readMessageIds) => RunOnUiThread(() =>
        {
            // The view model marks the listed ids as read by all recipients, then the list is
            // redrawn so the status marks update.
            ViewModel.ReadByAllRecipients(readMessageIds);
            ChatThreadHasChanged(false);
        });

        public void LoadImage(ImageView imageView, string imageUrl, ImageShape imageShape) => imageView.LoadImageSmall(imageUrl, imageShape, 0);

        public void LoadImage(ImageView imageView, string imageUrl, ITransformation transformation) => imageView.LoadFullWidthInheritImage(imageUrl);

        public void GoToViewImage(string imageUrl) => Environment.NavigationService.ShowFullScreenImageGallery(new[] { imageUrl }, 0);

        public void GoToViewEngageFile(string fileUrl, string fileName) => Environment.NavigationService.OpenExternalContentAsync(fileUrl);

        /// <summary>
        /// Enquiry attachments do nothing in this conversation; the method returns a completed
        /// task.
        /// </summary>
        public Task GoToViewEnquiryAttachmentAsync(string conversationId, string fileName) => Task.CompletedTask;

        /// <summary>The view model's lines oldest first (its indexer), for the adapter.</summary>
        private sealed class ChatLines : IReadOnlyList<ChatLineDto>
        {
            private readonly InstantMessageChatThreadViewModel _viewModel;
            public ChatLines(InstantMessageChatThreadViewModel viewModel) => _viewModel = viewModel;
            /// <summary>
            /// Index 0 is the oldest line held by the view model.
            /// </summary>
            public ChatLineDto this[int index] => _viewModel[index];
            public int Count => _viewModel.NumberOfLatestChats;
            /// <summary>
            /// Enumeration goes through the indexer, so it reflects the view model at the moment it
            /// runs.
            /// </summary>
            public IEnumerator<ChatLineDto> GetEnumerator() => Enumerable.Range(0, Count).Select(i => this[i]).GetEnumerator();
            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
        }

        private sealed class ChatLineHolder : RecyclerView.ViewHolder
        {
            private readonly TextView _sender;
            private readonly TextView _body;
            private readonly TextView _status;
            private readonly ChatLineStatusViewHolder _statusHolder;

            public ChatLineHolder(View itemView, IChatThreadList chatThreadList) : base(itemView)
            {
                _sender = itemView.FindViewById<TextView>(Resource.Id.chatLineSender);
                _body = itemView.FindViewById<TextView>(Resource.Id.chatLineBody);
                _status = itemView.FindViewById<TextView>(Resource.Id.chatLineStatus);
                _statusHolder = new ChatLineStatusViewHolder(_status, chatThreadList);
            }

            public void Bind(ChatLineDto line)
            {
                _sender.Text = line.SentBy?.DisplayName;
                // A line with no text shows its attachment's name instead; a line with neither is
                // left blank.
                _body.Text = line.Body ?? line.Attachment?.Name;
                // The status shows only on the current user's own lines whose status is Sent;
                // every other line hides it. The status holder is still updated for every line.
                _status.Visibility = (line.SentByCurrentUser && line.Status == MessageStatus.Sent).ToVisibility();
                _statusHolder.Update(line);
            }
        }
    }
}
