using System;
using System.Collections.Generic;
using Android.Views;
using ReactiveUI;

namespace CaldaTia.Droid.Adapters.Base
{
    /// <summary>
    /// A list adapter over a collection of view models that builds a fresh row view for every
    /// position instead of reusing the convert view, so each row keeps its own bindings.
    /// </summary>
    public class NonRecyclingListAdapter<TViewModel> : ReactiveListAdapter<TViewModel> where TViewModel : class
    {
        public NonRecyclingListAdapter(IEnumerable<TViewModel> backingList,
            Func<TViewModel, ViewGroup, View> viewCreator,
            Action<TViewModel, View> viewInitializer = null)
            : base(backingList, viewCreator, viewInitializer)
        {
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            return base.GetView(position, null, parent);
        }
    }
}
