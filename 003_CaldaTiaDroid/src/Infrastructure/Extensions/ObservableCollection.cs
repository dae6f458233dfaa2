/*
 * Keeps an Android ListView's height in step with an ObservableCollection by adjusting the list on
 * every change set the collection emits, and once immediately.
 */
using System;
using System.Collections.ObjectModel;
using Android.Widget;
using DynamicData.Binding;
using Splat;
using CaldaTia.Core.Environment;

namespace CaldaTia.Droid.Infrastructure.Extensions
{
    public static class ObservableCollection
    {
        public static void SetAdjustHeightChangeListener<T>(this System.Collections.ObjectModel.ObservableCollection<T> items, Android.Widget.ListView listView)
        {
            items.ToObservableChangeSet().Subscribe(y =>
            {
                UpdateListViewLayout(listView);
            });

            // This call sizes the list for the items already present, before any change arrives.
            UpdateListViewLayout(listView);
        }

        private static void UpdateListViewLayout(ListView listView)
        {
            AppEnvironment.Current.RunOnUiThread(() =>
            {
                listView.AdjustHeightToChildren();
            });
        }
    }
}
