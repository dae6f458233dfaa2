/*
 * Lays out a ViewPager above a counter text view in a vertical column. The counter is recomputed
 * both when the pager selects a page and when the caller sets the photo count. The count comes
 * only from SetNumberOfPhotos, never from the adapter, so callers set both.
 */
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.ViewPager.Widget;
using CaldaTia.Localization.Resources;

namespace CaldaTia.Droid.Infrastructure.CustomViews
{
    /// <summary>
    /// A swipeable strip of images with a counter ("1/3") that shows only when there is more than
    /// one image.
    /// </summary>
    public class ImageViewPager : LinearLayout
    {
        private readonly ViewPager _viewPager;
        private readonly TextView _counter;
        private int _numberOfPhotos;

        public ImageViewPager(Context context) : this(context, null)
        {
        }

        public ImageViewPager(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Orientation = Orientation.Vertical;
            _viewPager = new ViewPager(context);
            _counter = new TextView(context) { Visibility = ViewStates.Gone };
            AddView(_viewPager);
            AddView(_counter);
            _viewPager.PageSelected += (sender, e) => UpdateCounter();
        }

        public PagerAdapter Adapter
        {
            get => _viewPager.Adapter;
            set => _viewPager.Adapter = value;
        }

        /// <summary>
        /// Call after setting or changing the adapter; a count of 0 or 1 hides the counter.
        /// </summary>
        public void SetNumberOfPhotos(int numberOfPhotos)
        {
            _numberOfPhotos = numberOfPhotos;
            UpdateCounter();
        }

        private void UpdateCounter()
        {
            _counter.Visibility = _numberOfPhotos > 1 ? ViewStates.Visible : ViewStates.Gone;
            // CurrentItem is zero-based, so the second of three pages reads "2/3".
            _counter.Text = (_viewPager.CurrentItem + 1) + "/" + _numberOfPhotos;
        }
    }
}
