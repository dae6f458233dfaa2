/*
 * Shows a list of image URLs full screen, one per page of a ViewPager, starting at a given index.
 * The URLs and the index come from the intent's navigation parameter. The nested adapter builds an
 * image view for each page the pager asks for and removes it when the pager releases it.
 */
using System.Collections.Generic;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.ViewPager.Widget;
using CaldaTia.Core.NavigationParameters;
using CaldaTia.Droid.Infrastructure;
using CaldaTia.Droid.Infrastructure.Extensions;

namespace CaldaTia.Droid.Activities.Viewers
{
    /// <summary>
    /// The full-screen image gallery (NavigationService.ShowFullScreenImageGallery): one image a
    /// page, opened at the image tapped; back closes it.
    /// </summary>
    [Activity(Label = "Gallery")]
    public class FullScreenGalleryActivity : AppCompatActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_full_screen_gallery);

            var parameter = new NavigationParameterStore(Intent).Get<FullScreenGalleryNavigationParameter>();
            var pager = FindViewById<ViewPager>(Resource.Id.GalleryPager);
            // With no parameter in the intent, the gallery gets an empty list rather than failing.
            pager.Adapter = new ImagesAdapter(parameter?.ImageUrls ?? new List<string>());
            // A missing index starts at 0; false jumps there without the scroll animation.
            pager.SetCurrentItem(parameter?.StartImageIndex ?? 0, false);
        }

        private sealed class ImagesAdapter : PagerAdapter
        {
            private readonly List<string> _urls;

            public ImagesAdapter(List<string> urls)
            {
                _urls = urls;
            }

            public override int Count => _urls.Count;

            /// <summary>
            /// Each page's key object is its own image view, as InstantiateItem returns it, so a
            /// view matches only itself.
            /// </summary>
            public override bool IsViewFromObject(View view, Java.Lang.Object @object) => view == @object;

            public override Java.Lang.Object InstantiateItem(ViewGroup container, int position)
            {
                var imageView = new ImageView(container.Context);
                imageView.LoadFullWidthInheritImage(_urls[position]);
                container.AddView(imageView);
                return imageView;
            }

            public override void DestroyItem(ViewGroup container, int position, Java.Lang.Object @object)
            {
                container.RemoveView((View)@object);
            }
        }
    }
}
