using Android.Views;

namespace CaldaTia.Droid.Infrastructure.Interfaces
{
    public interface IRecyclerViewClickListener
    {
        /// <summary>
        /// position is the index of the tapped row in the list.
        /// </summary>
        void OnClick(View v, int position);
        void OnLongClick(View v, int position);
    }
}
