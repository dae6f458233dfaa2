using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using ReactiveUI;

namespace CaldaTia.Droid.Activities.Main
{
    /// <summary>
    /// The rows of a main-screen page's list: one row per item of the view model's collection,
    /// inflated from the row layout and made into a view holder by the page; a holder that is a
    /// reactive view gets its row's view model, the page's bind action does the rest. The list
    /// follows the collection's changes.
    /// </summary>
    public class TabListAdapter<TItemViewModel> : RecyclerView.Adapter where TItemViewModel : class
    {
        private readonly IReadOnlyList<TItemViewModel> _items;
        private readonly int _rowLayoutId;
        private readonly Func<View, RecyclerView.ViewHolder> _createHolder;
        private readonly Action<RecyclerView.ViewHolder, TItemViewModel, int> _bind;

        public TabListAdapter(IReadOnlyList<TItemViewModel> items, int rowLayoutId,
            Func<View, RecyclerView.ViewHolder> createHolder,
            Action<RecyclerView.ViewHolder, TItemViewModel, int> bind = null)
        {
            _items = items;
            _rowLayoutId = rowLayoutId;
            _createHolder = createHolder;
            _bind = bind;

            if (items is INotifyCollectionChanged changes)
                changes.CollectionChanged += (s, e) => NotifyDataSetChanged();
        }

        public override int ItemCount => _items?.Count ?? 0;

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var view = LayoutInflater.From(parent.Context).Inflate(_rowLayoutId, parent, false);
            return _createHolder(view);
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var item = _items[position];
            if (holder is IViewFor<TItemViewModel> view)
                view.ViewModel = item;
            _bind?.Invoke(holder, item, position);
        }
    }
}

namespace CaldaTia.Droid.Activities.Main
{
    /// <summary>A one-line row (simple_text_list_tile) that reports taps with its position.</summary>
    public class TextRowHolder : RecyclerView.ViewHolder
    {
        public Android.Widget.TextView Text { get; }

        public TextRowHolder(View itemView, Action<int> onClick) : base(itemView)
        {
            Text = itemView.FindViewById<Android.Widget.TextView>(Resource.Id.SimpleTextListTile_Text);
            itemView.Click += (s, e) => onClick?.Invoke(AdapterPosition);
        }
    }
}
