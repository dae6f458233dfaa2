using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using CaldaTia.Droid.Infrastructure.Interfaces;

namespace CaldaTia.Droid.ViewHolders.Base
{
    /// <summary>
    /// A RecyclerView row that can be swiped (RecyclerViewTouchHelper moves MainBackground) and
    /// reports taps and long taps, with the row's current position, to the listener.
    /// </summary>
    public abstract class SwipeableViewHolder : RecyclerView.ViewHolder
    {
        private readonly IRecyclerViewClickListener _listener;

        /// <summary>
        /// The foreground layout of the row, the part that moves when the row is swiped.
        /// </summary>
        public abstract LinearLayout MainBackground { get; }

        protected SwipeableViewHolder(View itemView, IRecyclerViewClickListener listener) : base(itemView)
        {
            _listener = listener;

            itemView.Click += (sender, e) => _listener?.OnClick(itemView, AdapterPosition);
            itemView.LongClick += (sender, e) =>
            {
                _listener?.OnLongClick(itemView, AdapterPosition);
                e.Handled = true;
            };
        }
    }
}
