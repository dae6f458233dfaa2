/*
 * Holds the views of one row in the message thread list, each looked up once by resource id in the
 * constructor, while the click listener is handed to SwipeableViewHolder.
 */
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using CaldaTia.Core;
using CaldaTia.Droid.ViewHolders.Base;
using CaldaTia.Droid.Infrastructure.Interfaces;

namespace CaldaTia.Droid.ViewHolders.Instant_Messages
{
    public class MessagesListViewHolder : SwipeableViewHolder
    {
        public ImageView MessagesThreadImageView { get; set; }

        public TextView MessagesTitleTextView { get; set; }

        public TextView MessagesDescriptionTextView { get; set; }

        public TextView MessagesDateTextView { get; set; }

        public TextView UnreadMessagesCountTextView { get; set; }

        /// <summary>
        /// Get-only, so only the constructor can set it. It returns null until this constructor
        /// body runs, and that includes the whole time the base constructor executes.
        /// </summary>
        public override LinearLayout MainBackground { get; }
        public MessagesListViewHolder(View itemView, IRecyclerViewClickListener listener) : base(itemView, listener)
        {
            MessagesThreadImageView = itemView.FindViewById<ImageView>(Resource.Id.messagesThreadImageView);
            MessagesTitleTextView = itemView.FindViewById<TextView>(Resource.Id.messagesTitleTextView);
            MessagesDescriptionTextView = itemView.FindViewById<TextView>(Resource.Id.messagesDescriptionTextView);
            MessagesDateTextView = itemView.FindViewById<TextView>(Resource.Id.messagesDateTextView);
            UnreadMessagesCountTextView = itemView.FindViewById<TextView>(Resource.Id.unreadMessagesCountTextView);
            MainBackground = itemView.FindViewById<LinearLayout>(Resource.Id.messages_item_main_view);
        }
    }
}
