/*
 * Shows the user's conversations as a page of the main screen, built on ListTabFragment's list
 * view. TabListAdapter turns each ApiMessageThreadDtoViewModel in ViewModel.Messages into a
 * ChatListViewHolder row. Taps and swipes come back to this fragment with an adapter position, and
 * that position is passed to the matching view-model command. Between OnResume and OnPause the
 * fragment is registered with the messaging notification center, and its inbox-changed callback
 * calls Refresh on the UI thread.
 */
using System;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using ReactiveUI;
using CaldaTia.Core;
using CaldaTia.Core.Extensions;
using CaldaTia.Core.Messages.Notifications;
using CaldaTia.Core.ViewModels.Dto.Messages;
using CaldaTia.Core.ViewModels.Home;
using StudentEngage.Models.Dtos.Messages;
using CaldaTia.Droid.Infrastructure.Extensions;
using CaldaTia.Droid.Infrastructure.Interfaces;
using CaldaTia.Droid.Infrastructure.Utilities;
using CaldaTia.Droid.ViewHolders.Chats;
using CaldaTia.Localization.Resources;

namespace CaldaTia.Droid.Activities.Main
{
    /// <summary>
    /// The Messages page of the main screen: the user's conversations, latest first and paged; a
    /// tap opens the conversation, a swipe to the left deletes it (after the view model's
    /// confirmation), the button starts a new message, pull to refresh reloads the list. While the
    /// page shows, the list reloads whenever the server says the inbox has changed.
    /// </summary>
    public class MessagesFragment : ListTabFragment<MessagesViewModel, ApiMessageThreadDtoViewModel, ApiMessageThreadDTO>, IRecyclerViewClickListener, RecyclerViewTouchHelper.IRecyclerItemTouchHelperListener, IMessageInboxHasChangedObserver
    {
        public MessagesFragment(MessagesViewModel viewModel) : base(viewModel)
        {
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The adapter reads ViewModel.Messages directly, so row positions are indexes into
            // that collection; Bind fills every visible field of a row.
            var page = CreateListView(inflater, container, new TabListAdapter<ApiMessageThreadDtoViewModel>(
                ViewModel.Messages,
                Resource.Layout.chat_list_item,
                view => new ChatListViewHolder(view, this),
                (holder, item, position) => Bind((ChatListViewHolder)holder, item)), Resource.Drawable.ic_messages);

            // The touch helper reports swipes to this fragment's OnSwiped. It is attached to List,
            // which the code reads only after CreateListView has run.
            new AndroidX.RecyclerView.Widget.ItemTouchHelper(new RecyclerViewTouchHelper(this)).AttachToRecyclerView(List);

            ActionButton.Text = AppResources.SendMessage;
            ActionButton.Click += (s, e) => ViewModel.NavigateToCreateMessageThreadCommand.ExecuteCommand(0);

            return page;
        }

        private static void Bind(ChatListViewHolder holder, ApiMessageThreadDtoViewModel item)
        {
            holder.MessagesTitleTextView.Text = item.Participants;
            holder.MessagesDescriptionTextView.Text = item.LatestMessageContent;
            // The sent time is held in UTC and is turned into the device's local time before it is
            // formatted.
            holder.MessagesDateTextView.Text = item.LatestMessageSentUtc.ToLocalTime().ToFullDateAtTimeString();
            holder.UnreadMessagesCountTextView.Text = item.UnreadMessagesCount.ToString();
            // The unread badge shows only for a positive count (for example 3 shows "3") and is
            // hidden at zero.
            holder.UnreadMessagesCountTextView.Visibility = (item.UnreadMessagesCount > 0).ToVisibility();
            holder.MessagesThreadImageView.LoadMediumCircularImage(item.ThreadImageUrl, Resource.Drawable.ic_default_user_new);
        }

        public override void OnResume()
        {
            base.OnResume();
            // Observing starts here and stops in OnPause, so inbox changes are heard only while
            // the page is in the foreground. Leaving also sets the base's refresh-pending flag.
            IocCommon.MessagingNotificationCenter.StartObservingMessageInboxHasChanged(this);
        }

        public override void OnPause()
        {
            base.OnPause();
            IocCommon.MessagingNotificationCenter.StopObservingMessageInboxHasChanged(this);
        }

        /// <summary>
        /// RunOnUiThread moves the reload onto the UI thread. When the fragment has no Activity,
        /// the change is dropped.
        /// </summary>
        public void MessageInboxHasChanged() => Activity?.RunOnUiThread(Refresh);

        public void OnClick(View v, int position)
        {
            // A negative position, such as -1 for a row that is no longer bound, is ignored rather
            // than passed to the command.
            if (position >= 0)
                ViewModel.NavigateToMessageThreadCommand.ExecuteCommand(position);
        }

        /// <summary>
        /// Long presses do nothing on this page.
        /// </summary>
        public void OnLongClick(View v, int position)
        {
        }

        public void OnSwiped(RecyclerView.ViewHolder viewHolder, int direction, int position)
        {
            // The swiped row's position is also its index in ViewModel.Messages, because the
            // adapter shows that collection one row per item.
            if (position >= 0)
                ViewModel.DeleteMessagesThreadCommand.ExecuteCommand(position);
        }
    }
}
