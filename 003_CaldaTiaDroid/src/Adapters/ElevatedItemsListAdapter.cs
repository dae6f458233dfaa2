/*
 * Non-recycling list adapter that adjusts each row after the base adapter creates it. For rows
 * whose root is a RelativeLayout, it passes false to SetVisibility on the first child for position
 * 0 and true for every other position.
 */
using System;
using Android.Views;
using Android.Widget;
using CaldaTia.Droid.Adapters.Base;
using CaldaTia.Droid.Infrastructure.Extensions;

namespace CaldaTia.Droid.Adapters
{
    public class ElevatedItemsListAdapter<TViewModel> : NonRecyclingListAdapter<TViewModel> where TViewModel : class
    {
        public ElevatedItemsListAdapter(System.Collections.ObjectModel.ReadOnlyObservableCollection<TViewModel> backingList,
            Func<TViewModel, ViewGroup, View> viewCreator,
            Action<TViewModel, View> viewInitializer = null)
            : base(backingList, viewCreator, viewInitializer)
        {
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var result = base.GetView(position, convertView, parent);
            var layout = result as RelativeLayout;

            // Rows whose root is not a RelativeLayout, or that have no children, are returned as
            // the base built them.
            if (layout != null)
                layout.GetChildAt(0)?.SetVisibility(position != 0);

            return result;
        }
    }
}
