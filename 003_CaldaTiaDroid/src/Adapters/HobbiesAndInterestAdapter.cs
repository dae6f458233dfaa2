/*
 * RecyclerView adapter that shows each hobby or interest view model's Display text in a row
 * inflated from one fixed layout. Row count and binding both read the same read-only collection by
 * position. No collection events are subscribed here, so the list only redraws when a Notify
 * method is called from elsewhere.
 */
using System.Collections.ObjectModel;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using CaldaTia.Core.ViewModels.Profile;
using CaldaTia.Droid.ViewHolders;

namespace CaldaTia.Droid.Adapters
{
    public class HobbiesAndInterestAdapter : RecyclerView.Adapter
    {
        private readonly ReadOnlyObservableCollection<HobbyOrInterestViewModel> _items;

        public HobbiesAndInterestAdapter(ReadOnlyObservableCollection<HobbyOrInterestViewModel> items)
        {
            _items = items;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder viewHolder, int position)
        {
            // The lookup runs before the holder type check, so an out-of-range position throws
            // even for a holder that would be skipped.
            var item = _items[position];

            // Holders of any other type are left unbound.
            if (viewHolder is HobbiesAndInterestViewHolder holder)
            {
                holder.InterestTextView.Text = item.Display;
            }
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var itemLayoutId = Resource.Layout.profile_hobbies_interests_row;

            return new HobbiesAndInterestViewHolder(
                LayoutInflater.From(parent.Context)
                    .Inflate(itemLayoutId, parent, false));
        }

        /// <summary>
        /// Read live on each call, so it always matches the collection's current size.
        /// </summary>
        public override int ItemCount => _items.Count;
    }
}
