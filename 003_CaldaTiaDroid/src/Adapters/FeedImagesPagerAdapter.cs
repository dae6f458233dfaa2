using System;
using System.Collections.Generic;
using Android.Views;
using Android.Widget;
using AndroidX.ViewPager.Widget;
using CaldaTia.Core.Environment;
using CaldaTia.Droid.Infrastructure;
using CaldaTia.Droid.Infrastructure.Extensions;

namespace CaldaTia.Droid.Adapters
{
    /// <summary>
    /// Pages of a post's (or FAQ's) images. Tapping an image runs OpenImageViewScreenCallBack and
    /// opens the full-screen gallery at that image.
    /// </summary>
    public class FeedImagesPagerAdapter : PagerAdapter
    {
        public List<string> ImageUrLs { get; set; } = new List<string>();

        /// <summary>
        /// Run before the full-screen gallery opens (a feed uses it to skip its refresh on return).
        /// </summary>
        public Action OpenImageViewScreenCallBack { get; set; }

        public override int Count => ImageUrLs?.Count ?? 0;

        public override bool IsViewFromObject(View view, Java.Lang.Object @object)
        {
            return view == @object;
        }

        public override Java.Lang.Object InstantiateItem(ViewGroup container, int position)
        {
            var imageView = new ImageView(container.Context);
            imageView.LoadFullWidthInheritImage(ImageUrLs[position]);
            imageView.Click += (sender, e) =>
            {
                OpenImageViewScreenCallBack?.Invoke();
                AppEnvironment.Current.NavigationService.ShowFullScreenImageGallery(ImageUrLs, position);
            };
            container.AddView(imageView);
            return imageView;
        }

        public override void DestroyItem(ViewGroup container, int position, Java.Lang.Object @object)
        {
            container.RemoveView((View)@object);
        }

        public override int GetItemPosition(Java.Lang.Object @object)
        {
            // Pages are rebuilt whenever the list of images changes.
            return PositionNone;
        }
    }
}
