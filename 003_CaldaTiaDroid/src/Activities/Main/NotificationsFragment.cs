using System;
using System.Reactive.Linq;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using ReactiveUI;
using CaldaTia.Core.Extensions;
using CaldaTia.Core.ViewModels.Dto.Notification;
using CaldaTia.Core.ViewModels.Home;
using CaldaTia.Droid.Infrastructure.Extensions;
using CaldaTia.Droid.Infrastructure.Interfaces;
using CaldaTia.Droid.Infrastructure.Utilities;
using CaldaTia.Droid.ViewHolders;

namespace CaldaTia.Droid.Activities.Main
{
    /// <summary>
    /// The Notifications page of the main screen: the user's notifications, newest first and
    /// paged; a tap opens the notification's target, a swipe to the left deletes it, pull to
    /// refresh reloads the list. The toolbar's clear-all and mute-settings buttons belong to
    /// MainActivity.
    /// </summary>
    public class NotificationsFragment : ListTabFragment<NotificationsViewModel, ApiNotificationDtoViewModel, StudentEngage.Models.Property_Classes.Notification>, IRecyclerViewClickListener, RecyclerViewTouchHelper.IRecyclerItemTouchHelperListener
    {
        public NotificationsFragment(NotificationsViewModel viewModel) : base(viewModel)
        {
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var page = CreateListView(inflater, container, new TabListAdapter<ApiNotificationDtoViewModel>(
                ViewModel.Notifications,
                Resource.Layout.notification_list_item,
                view => new NotificationViewHolder(view, this),
                (holder, item, position) => Bind((NotificationViewHolder)holder, item)), Resource.Drawable.ic_notifications);
            ActionButton.Visibility = ViewStates.Gone;

            new AndroidX.RecyclerView.Widget.ItemTouchHelper(new RecyclerViewTouchHelper(this)).AttachToRecyclerView(List);

            // Loading the list marks its notifications read, as do a tap and a delete: the tab's badge follows.
            this.WhenAnyValue(x => x.ViewModel.IsBusy).Where(busy => !busy).Skip(1)
                .Subscribe(_ => (Activity as IHandleNotificationTotals)?.RefreshTotals());

            return page;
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
