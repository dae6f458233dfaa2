using System;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using AndroidX.SwipeRefreshLayout.Widget;
using ReactiveUI;
using CaldaTia.Core.Extensions;
using CaldaTia.Core.ViewModels.Dto.Notification;
using CaldaTia.Core.ViewModels.Home;
using CaldaTia.Droid.Infrastructure.Extensions;
using CaldaTia.Droid.Infrastructure.Interfaces;
using CaldaTia.Droid.Infrastructure.Utilities;
using CaldaTia.Droid.ViewHolders;
using CaldaTia.Droid.Infrastructure.Listeners;

namespace CaldaTia.Droid.Activities.Main
{
    /// <summary>
    /// The Notifications page of the main screen: the user's notifications, newest first and
    /// paged; a tap opens the notification's target, a swipe to the left deletes it, pull to
    /// refresh reloads the list. The toolbar's clear-all and mute-settings buttons belong to
    /// MainActivity.
    /// </summary>
    public class NotificationsFragment : MainTabFragment<NotificationsViewModel>, IRecyclerViewClickListener, RecyclerViewTouchHelper.IRecyclerItemTouchHelperListener
    {
        private View _view;

        private SwipeRefreshLayout SwipeRefreshLayout => _view.FindViewById<SwipeRefreshLayout>(Resource.Id.swipe_refresh_layout);
        private RecyclerView List => _view.FindViewById<RecyclerView>(Resource.Id.list);
        private View EmptyView => _view.FindViewById(Resource.Id.empty_view);
        private Button ActionButton => _view.FindViewById<Button>(Resource.Id.list_action_button);

        public NotificationsFragment(NotificationsViewModel viewModel) : base(viewModel)
        {
        }

        protected override void Refresh() => ViewModel.ExecuteLoadCommand();

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            _view = inflater.Inflate(Resource.Layout.fragment_main_list, container, false);
            ActionButton.Visibility = ViewStates.Gone;

            List.SetLayoutManager(new LinearLayoutManager(Context));
            List.SetAdapter(new TabListAdapter<ApiNotificationDtoViewModel>(
                ViewModel.Notifications,
                Resource.Layout.notification_list_item,
                view => new NotificationViewHolder(view, this),
                (holder, item, position) => Bind((NotificationViewHolder)holder, item)));
            new AndroidX.RecyclerView.Widget.ItemTouchHelper(new RecyclerViewTouchHelper(this)).AttachToRecyclerView(List);
            List.AddOnScrollListener(new RecyclerViewLoadMoreScrollListener(ViewModel));

            EmptyView.CustomizeEmptyView(ViewModel.EmptyViewTitle, ViewModel.EmptyViewDescription, Resource.Drawable.ic_notifications);

            SwipeRefreshLayout.Refresh += (s, e) => ViewModel.ExecuteRefreshCommand();
            this.WhenAnyValue(x => x.ViewModel.IsBusy)
                .Subscribe(busy => SwipeRefreshLayout.Refreshing = busy);
            this.WhenAnyValue(x => x.ViewModel.IsZeroStateViewVisible)
                .Subscribe(empty => EmptyView.Visibility = empty.ToVisibility());

            return _view;
        }

        private static void Bind(NotificationViewHolder holder, ApiNotificationDtoViewModel item)
        {
            holder.NotificationTextView.Text = item.Text;
            holder.NotificationDateTextView.Text = item.Timestamp.ToLocalTime().ToFullDateAtTimeString();
            holder.UnreadNotification.Visibility = item.IsUnread.ToVisibility();
            holder.NotificationImageView.LoadMediumCircularImage(item.ImageUrl, Resource.Drawable.ic_notifications);
        }

        public void OnClick(View v, int position)
        {
            if (position >= 0)
                ViewModel.ShowNotificationCommand.ExecuteCommand(position);
        }

        public void OnLongClick(View v, int position)
        {
        }

        public void OnSwiped(RecyclerView.ViewHolder viewHolder, int direction, int position)
        {
            if (position >= 0)
                ViewModel.DeleteNotificationCommand.ExecuteCommand(position);
        }
    }
}
