/*
 * Holds the text view of one hobby or interest row, looking it up once per holder.
 */
using AndroidX.RecyclerView.Widget;
using Android.Views;
using Android.Widget;
using static CaldaTia.Core.IocCommon;
using CaldaTia.Droid.Infrastructure.Extensions;

namespace CaldaTia.Droid.ViewHolders
{
    public class HobbiesAndInterestViewHolder : RecyclerView.ViewHolder
    {
        public TextView InterestTextView { get; }

        public HobbiesAndInterestViewHolder(View itemView) : base(itemView)
        {
            InterestTextView = itemView.FindViewById<TextView>(Resource.Id.interestName);
            // The color is applied only when the holder is created. A recycled row keeps this
            // color unless later code changes it.
            InterestTextView.SetTextColor(Settings.ColorSettings.TorrarelColor1.ToColor());
        }
    }
}
