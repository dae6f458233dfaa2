using Android.Views;
using Android.Widget;

namespace CaldaTia.Droid.ViewHolders.Base
{
    /// <summary>
    /// Binds one data item into a row view that the caller owns.
    /// </summary>
    public abstract class BaseViewHolder<T>
    {
        public abstract void Bind(View container, T data);

        protected ImageView FindImageView(View container, int id)
        {
            return container.FindViewById<ImageView>(id);
        }

        protected TextView FindTextView(View container, int id)
        {
            return container.FindViewById<TextView>(id);
        }
    }
}
