/*
 * Drives swipe actions on RecyclerView rows. Only leftward swipes are allowed and dragging is off.
 * Each completed swipe is forwarded to the listener with the item's adapter position. The drawing
 * and selection callbacks act on the SwipeableViewHolder's MainBackground view rather than the
 * whole item view, so only that view slides while the rest of the row stays in place. Every view
 * holder in the list must be a SwipeableViewHolder, or the casts throw.
 */
using Android.Graphics;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using CaldaTia.Droid.ViewHolders.Base;

namespace CaldaTia.Droid.Infrastructure.Utilities
{
    // https://stackoverflow.com/a/50975840
    public class RecyclerViewTouchHelper : ItemTouchHelper.Callback
    {
        private readonly IRecyclerItemTouchHelperListener _listener;

        public RecyclerViewTouchHelper(IRecyclerItemTouchHelperListener listener)
        {
            _listener = listener;
        }

        public override int GetMovementFlags(RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder)
        {
            var resultSwipePos = 0;
            // MakeMovementFlags takes drag flags first and swipe flags second, so this allows a
            // left swipe and no drag.
            var resultSwipeNeg = ItemTouchHelper.Left;

            return MakeMovementFlags(resultSwipePos, resultSwipeNeg);
        }

        public override bool OnMove(RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder, RecyclerView.ViewHolder target)
        {
            // Moves are always refused, so rows cannot be reordered.
            return false;
        }

        public override void OnSwiped(RecyclerView.ViewHolder viewHolder, int direction)
        {
            // AdapterPosition is -1 (NO_POSITION) if the item left the adapter before the swipe
            // finished.
            if (viewHolder != null)
                _listener.OnSwiped(viewHolder, direction, viewHolder.AdapterPosition);
        }

        public override void OnSelectedChanged(RecyclerView.ViewHolder viewHolder, int actionState)
        {
            // ItemTouchHelper passes null here when a swipe ends, so only a real selection is
            // handled.
            if (viewHolder != null)
            {
                var myViewHolder = (SwipeableViewHolder)viewHolder;
                var foregroundView = myViewHolder.MainBackground;

                ItemTouchHelper.Callback.DefaultUIUtil.OnSelected(foregroundView);
            }
        }

        public override void OnChildDrawOver(Canvas c, RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder, float dX, float dY, int actionState,
            bool isCurrentlyActive)
        {
            var myViewHolder = (SwipeableViewHolder)viewHolder;
            var foregroundView = myViewHolder.MainBackground;
            ItemTouchHelper.Callback.DefaultUIUtil.OnDrawOver(c, recyclerView, foregroundView, dX, dY, actionState, isCurrentlyActive);
        }

        /// <summary>
        /// Resets the translation on the moved view once the swipe animation finishes or is
        /// cancelled.
        /// </summary>
        public override void ClearView(RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder)
        {
            ItemTouchHelper.Callback.DefaultUIUtil.ClearView(((SwipeableViewHolder)viewHolder).MainBackground);
        }

        public override void OnChildDraw(Canvas c, RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder, float dX, float dY, int actionState,
            bool isCurrentlyActive)
        {
            var myViewHolder = (SwipeableViewHolder)viewHolder;
            var foregroundView = myViewHolder.MainBackground;

            ItemTouchHelper.Callback.DefaultUIUtil.OnDraw(c, recyclerView, foregroundView, dX, dY, actionState, isCurrentlyActive);
        }

        public override int ConvertToAbsoluteDirection(int flags, int layoutDirection)
        {
            return base.ConvertToAbsoluteDirection(flags, layoutDirection);
        }

        public interface IRecyclerItemTouchHelperListener
        {
            void OnSwiped(RecyclerView.ViewHolder viewHolder, int direction, int position);
        }
    }
}
