using System;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using AndroidX.SwipeRefreshLayout.Widget;
using ReactiveUI;
using CaldaTia.Core.Extensions;
using CaldaTia.Core.ViewModels.Dto.Messages;
using CaldaTia.Core.ViewModels.Home;
using CaldaTia.Droid.Infrastructure.Extensions;
using CaldaTia.Droid.Infrastructure.Interfaces;
using CaldaTia.Droid.Infrastructure.Utilities;
using CaldaTia.Droid.ViewHolders.Chats;
using CaldaTia.Localization.Resources;
using CaldaTia.Droid.Infrastructure.Listeners;

namespace CaldaTia.Droid.Activities.Main
{
    /// <summary>
    /// The Messages page of the main screen: the user's conversations, latest first and paged; a
    /// tap opens the conversation, a swipe to the left deletes it (after the view model's
    /// confirmation), the button starts a new message, pull to refresh reloads the list.
    /// </summary>
    public class MessagesFragment : MainTabFragment<MessagesViewModel>, IRecyclerViewClickListener, RecyclerViewTouchHelper.IRecyclerItemTouchHelperListener
    {
        private View _view;

        private SwipeRefreshLayout SwipeRefreshLayout => _view.FindViewById<SwipeRefreshLayout>(Resource.Id.swipe_refresh_layout);
        private RecyclerView List => _view.FindViewById<RecyclerView>(Resource.Id.list);
        private View EmptyView => _view.FindViewById(Resource.Id.empty_view);
        private Button ActionButton => _view.FindViewById<Button>(Resource.Id.list_action_button);

        public MessagesFragment(MessagesViewModel viewModel) : base(viewModel)
        {
        }

        protected override void Refresh() => ViewModel.ExecuteLoadCommand();

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            _view = inflater.Inflate(Resource.Layout.fragment_main_list, container, false);

            List.SetLayoutManager(new LinearLayoutManager(Context));
            List.SetAdapter(new TabListAdapter<ApiMessageThreadDtoViewModel>(
                ViewModel.Messages,
                Resource.Layout.chat_list_item,
                view => new ChatListViewHolder(view, this),
                (holder, item, position) => Bind((ChatListViewHolder)holder, item)));
            new AndroidX.RecyclerView.Widget.ItemTouchHelper(new RecyclerViewTouchHelper(this)).AttachToRecyclerView(List);
            List.AddOnScrollListener(new RecyclerViewLoadMoreScrollListener(ViewModel));

            EmptyView.CustomizeEmptyView(ViewModel.EmptyViewTitle, ViewModel.EmptyViewDescription, Resource.Drawable.ic_messages);

            ActionButton.Text = AppResources.SendMessage;
            ActionButton.Click += (s, e) => ViewModel.NavigateToCreateMessageThreadCommand.ExecuteCommand(0);

            SwipeRefreshLayout.Refresh += (s, e) => ViewModel.ExecuteRefreshCommand();
            this.WhenAnyValue(x => x.ViewModel.IsBusy)
                .Subscribe(busy => SwipeRefreshLayout.Refreshing = busy);
            this.WhenAnyValue(x => x.ViewModel.IsZeroStateViewVisible)
                .Subscribe(empty => EmptyView.Visibility = empty.ToVisibility());

            return _view;
        }

        private static void Bind(ChatListViewHolder holder, ApiMessageThreadDtoViewModel item)
        {
            holder.MessagesTitleTextView.Text = item.Participants;
            holder.MessagesDescriptionTextView.Text = item.LatestMessageContent;
            holder.MessagesDateTextView.Text = item.LatestMessageSentUtc.ToLocalTime().ToFullDateAtTimeString();
            holder.UnreadMessagesCountTextView.Text = item.UnreadMessagesCount.ToString();
            holder.UnreadMessagesCountTextView.Visibility = (item.UnreadMessagesCount > 0).ToVisibility();
            holder.MessagesThreadImageView.LoadMediumCircularImage(item.ThreadImageUrl, Resource.Drawable.ic_default_user_new);
        }

        public void OnClick(View v, int position)
        {
            if (position >= 0)
                ViewModel.NavigateToMessageThreadCommand.ExecuteCommand(position);
        }

        public void OnLongClick(View v, int position)
        {
        }

        public void OnSwiped(RecyclerView.ViewHolder viewHolder, int direction, int position)
        {
            if (position >= 0)
                ViewModel.DeleteMessagesThreadCommand.ExecuteCommand(position);
        }
    }
}
