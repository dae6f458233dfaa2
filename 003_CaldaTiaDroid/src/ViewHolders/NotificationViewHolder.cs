/*
 * Caches the views of one notification row: its image, title, date, unread marker and the
 * background layout the swipeable base type declares. Each view is looked up once in the
 * constructor, so a recycled row can be rebound without searching the layout again.
 */
using Android.Views;
using Android.Widget;
using CaldaTia.Droid.Infrastructure.Interfaces;
using CaldaTia.Droid.ViewHolders.Base;

namespace CaldaTia.Droid.ViewHolders
{
    public class NotificationViewHolder : SwipeableViewHolder
    {
        public ImageView NotificationImageView { get; set; }
        public TextView NotificationTextView { get; set; }
        public TextView NotificationDateTextView { get; set; }
        public ImageView UnreadNotification { get; set; }
        /// <summary>
        /// This getter-only override can be assigned only in this constructor.
        /// </summary>
        public override LinearLayout MainBackground { get; }

        /// <summary>
        /// The click listener goes only to the base constructor; this class does not store it.
        /// </summary>
        public NotificationViewHolder(View itemView, IRecyclerViewClickListener listener) : base(itemView, listener)
        {
            NotificationImageView = itemView.FindViewById<ImageView>(Resource.Id.notification_image);
            NotificationTextView = itemView.FindViewById<TextView>(Resource.Id.notification_title);
            NotificationDateTextView = itemView.FindViewById<TextView>(Resource.Id.notification_date);
            MainBackground = itemView.FindViewById<LinearLayout>(Resource.Id.main_background);
            UnreadNotification = itemView.FindViewById<ImageView>(Resource.Id.unreadNotification);
        }
    }
}
