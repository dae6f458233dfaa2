/*
 * Adds RecyclerView helpers that read the first visible position and reserve bottom padding below
 * the items.
 */
using AndroidX.RecyclerView.Widget;
using Android.Views;

namespace CaldaTia.Droid.Infrastructure.Extensions
{
    public static class RecyclerViewExtensions
    {
        public static int GetFirstVisibleItemPosition(this RecyclerView recyclerView)
        {
            // The cast throws unless the layout manager is a LinearLayoutManager or a subclass of
            // it.
            return ((LinearLayoutManager)recyclerView.GetLayoutManager()).FindFirstVisibleItemPosition();
        }

        public static void SetBottomPaddingInset(this RecyclerView listView, int bottomPadding = 90)
        {
            var bottomPaddingInPx = ViewExtensions.ConvertDpToPx(bottomPadding);

            listView.SetPadding(0, 0, 0, bottomPaddingInPx);
            // With clipping off, items scroll through the padded area, so the padding shows only
            // as space after the last item.
            listView.SetClipToPadding(false);
        }

    }
}
