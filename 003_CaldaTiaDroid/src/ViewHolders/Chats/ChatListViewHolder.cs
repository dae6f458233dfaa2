/*
 * Holds the views of one chat thread row, looked up once from the inflated item view in the
 * constructor so the adapter can fill them on each bind. The item view and click listener go to
 * SwipeableViewHolder, which gets the row's main background layout through the overridden
 * property.
 */
using Android.Views;
using Android.Widget;
using CaldaTia.Droid.Infrastructure.Interfaces;
using CaldaTia.Droid.ViewHolders.Base;

namespace CaldaTia.Droid.ViewHolders.Chats
{
    public class ChatListViewHolder : SwipeableViewHolder
    {
        public ImageView MessagesThreadImageView { get; set; }
        public TextView MessagesTitleTextView { get; set; }
        public TextView MessagesDescriptionTextView { get; set; }
        public TextView MessagesDateTextView { get; set; }
        public TextView UnreadMessagesCountTextView { get; set; }
        public override LinearLayout MainBackground { get; }

        public ChatListViewHolder(View itemView, IRecyclerViewClickListener listener) : base(itemView, listener)
        {
            MessagesThreadImageView = itemView.FindViewById<ImageView>(Resource.Id.messagesThreadImageView);
            MessagesTitleTextView = itemView.FindViewById<TextView>(Resource.Id.messagesTitleTextView);
            MessagesDescriptionTextView = itemView.FindViewById<TextView>(Resource.Id.messagesDescriptionTextView);
            MessagesDateTextView = itemView.FindViewById<TextView>(Resource.Id.messagesDateTextView);
            // The unread count view comes from the newMessagesNumTextView id, which does not match
            // the property name.
            UnreadMessagesCountTextView = itemView.FindViewById<TextView>(Resource.Id.newMessagesNumTextView);
            MainBackground = itemView.FindViewById<LinearLayout>(Resource.Id.main_background);
        }
    }
}
