using Android.Content;
using Android.Graphics;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using CaldaTia.Droid.Infrastructure.Utilities;

namespace CaldaTia.Droid.Infrastructure.Listeners
{
    /// <summary>
    /// Leaves a one-dp gap under every row but the last, where the list's background shows as a
    /// divider.
    /// </summary>
    public class SimpleItemDecoration : RecyclerView.ItemDecoration
    {
        private readonly int _dividerHeight;

        public SimpleItemDecoration(Context context)
        {
            _dividerHeight = Utils.ConvertDpToPixel(1, context);
        }

        public override void GetItemOffsets(Rect outRect, View view, RecyclerView parent, RecyclerView.State state)
        {
            base.GetItemOffsets(outRect, view, parent, state);
            var position = parent.GetChildAdapterPosition(view);
            var count = parent.GetAdapter()?.ItemCount ?? 0;
            if (position >= 0 && position < count - 1)
                outRect.Bottom = _dividerHeight;
        }
    }
}
