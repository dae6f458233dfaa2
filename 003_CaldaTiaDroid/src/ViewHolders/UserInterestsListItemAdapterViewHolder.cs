/*
 * Holds one interest row's text view; as a Java object it can be stored as a view tag.
 */
using Android.Widget;

namespace CaldaTia.Droid.ViewHolders
{
    public class UserInterestsListItemAdapterViewHolder : Java.Lang.Object
    {
        public TextView Interest { get; set; }
    }
}
