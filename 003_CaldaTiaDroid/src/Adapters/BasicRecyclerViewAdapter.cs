/*
 * Generic RecyclerView adapter that inflates one layout for every row, builds each holder of the
 * ViewHolder type by reflection, and turns a row tap into a call with the tapped item. The
 * ViewHolder type needs a public constructor taking the inflated View and an Action<int>. The
 * adapter hands its own OnClick in as that action, so the holder can report a position back here,
 * where it is resolved against the backing list.
 */
using System;
using System.Collections.ObjectModel;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using ReactiveUI.AndroidX;

namespace CaldaTia.Droid.Adapters
{
    public class BasicRecyclerViewAdapter<TViewModel, ViewHolder> : ReactiveRecyclerViewAdapter<TViewModel,
        ReadOnlyObservableCollection<TViewModel>>
        where ViewHolder : RecyclerView.ViewHolder
        where TViewModel : ReactiveUI.ReactiveObject
    {
        private readonly ReadOnlyObservableCollection<TViewModel> _backingList;
        public readonly Action<TViewModel> _navigateToItem;
        private int _viewLayoutId;

        public BasicRecyclerViewAdapter(ReadOnlyObservableCollection<TViewModel> backingList,
            int viewLayoutId, Action<TViewModel> navigateToItem) : base(backingList)
        {
            _backingList = backingList;
            _viewLayoutId = viewLayoutId;
            _navigateToItem = navigateToItem;
        }

        public override long GetItemId(int position)
        {
            // The position is also the item id, so an id follows the row slot and not the item
            // once items are inserted, removed or moved.
            return position;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var itemView = LayoutInflater.From(parent.Context).Inflate(_viewLayoutId, parent, false);
            // CreateInstance throws if ViewHolder has no constructor matching (View, Action<int>);
            // otherwise the instance is of ViewHolder's type and the cast succeeds.
            return Activator.CreateInstance(typeof(ViewHolder), new object[]
                {itemView, new Action<int>(OnClick)}) as ViewHolder;
        }

        private void OnClick(int position)
        {
            // The live backing list is indexed at tap time, so the position must still be in range
            // then; an out-of-range position throws.
            var item = _backingList[position];
            _navigateToItem(item);
        }
    }
}
