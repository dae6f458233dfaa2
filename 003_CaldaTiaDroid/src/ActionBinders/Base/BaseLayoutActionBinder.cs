/*
 * Two binder bases: one binds against an Activity and finds typed child views by id through it,
 * and the other binds against an inflated View. Each finder only passes its type to FindViewById,
 * so the result is null when no child has that id.
 */
using Android.App;
using Android.Views;
using Android.Widget;

namespace CaldaTia.Droid.ActionBinders.Base
{
    internal abstract class BaseLayoutActionBinder : BaseActionBinder
    {
        /// <summary>
        /// Subclasses look up their views in the given activity here and attach actions to them.
        /// </summary>
        public abstract void Bind(Activity activity);

        protected TextView FindTextView(Activity activity, int viewId)
        {
            return activity.FindViewById<TextView>(viewId);
        }

        protected ImageView FindImageView(Activity activity, int viewId)
        {
            return activity.FindViewById<ImageView>(viewId);
        }

        protected Button FindButton(Activity activity, int viewId)
        {
            return activity.FindViewById<Button>(viewId);
        }

        protected EditText FindEditText(Activity activity, int viewId)
        {
            return activity.FindViewById<EditText>(viewId);
        }

        protected RelativeLayout FindRelativeLayoutView(Activity activity, int viewId)
        {
            return activity.FindViewById<RelativeLayout>(viewId);
        }

        protected LinearLayout FindLinearLayoutView(Activity activity, int viewId)
        {
            return activity.FindViewById<LinearLayout>(viewId);
        }

        protected CheckBox FindCheckBoxView(Activity activity, int viewId)
        {
            return activity.FindViewById<CheckBox>(viewId);
        }
    }

    public abstract class BaseViewActionBinder : BaseActionBinder
    {
        public abstract void Bind(View view);

        /// <summary>
        /// The view-based finders also return null when the view itself is null, instead of
        /// throwing.
        /// </summary>
        protected ImageView? FindImageView(View view, int viewId)
        {
            return view?.FindViewById<ImageView>(viewId);
        }

        protected LinearLayout? FindLinearLayout(View view, int viewId)
        {
            return view?.FindViewById<LinearLayout>(viewId);
        }
    }
}
