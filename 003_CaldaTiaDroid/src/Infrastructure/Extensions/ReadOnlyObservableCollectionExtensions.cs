/*
 * Keeps a ListView's height in step with a ReadOnlyObservableCollection by adjusting the list once
 * now and again on each emitted change set.
 */
using System;
using System.Collections.ObjectModel;
using Android.Widget;
using DynamicData.Binding;
using CaldaTia.Core.Environment;

namespace CaldaTia.Droid.Infrastructure.Extensions
{
    public static class ReadOnlyObservableCollectionExtensions
    {
        public static void SetAdjustHeightChangeListener<T>(this ReadOnlyObservableCollection<T> items, Android.Widget.ListView listView)
        {
            items.ToObservableChangeSet().Subscribe(y =>
            {
                UpdateListViewLayout(listView);
            });

            UpdateListViewLayout(listView);
        }

        private static void UpdateListViewLayout(ListView listView)
        {
            // The layout work goes through RunOnUiThread rather than running on whichever thread
            // raised the change.
            AppEnvironment.Current.RunOnUiThread(() =>
            {
                listView.AdjustHeightToChildren();
            });
        }
    }
}
