using System;
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using AndroidX.Core.Content;
using Google.Android.Material.BottomNavigation;
using CaldaTia.Core.ViewModels.Profile;
using CaldaTia.Droid.Infrastructure.Utilities;
using CaldaTia.Localization.Resources;

namespace CaldaTia.Droid.Infrastructure.Extensions
{
    public static class ViewExtensions
    {
        /// <summary>
        /// Density-independent pixels to pixels on the current screen.
        /// </summary>
        public static int ConvertDpToPx(int dp)
        {
            return Utils.ConvertDpToPixel(dp, Android.App.Application.Context);
        }

        /// <summary>
        /// Visible when true, gone (taking no space) when false. A null view is ignored.
        /// </summary>
        public static void SetVisibility(this View view, bool visible)
        {
            if (view != null)
                view.Visibility = visible ? ViewStates.Visible : ViewStates.Gone;
        }

        /// <summary>
        /// Visible when true, invisible (still taking its space) when false.
        /// </summary>
        public static void SetVisibleOrInvisible(this View view, bool visible)
        {
            if (view != null)
                view.Visibility = visible ? ViewStates.Visible : ViewStates.Invisible;
        }

        /// <summary>
        /// Visible when true, gone when false (for binding a flag to a view's Visibility).
        /// </summary>
        public static ViewStates ToVisibility(this bool visible)
        {
            return visible ? ViewStates.Visible : ViewStates.Gone;
        }

        /// <summary>
        /// Visible when true, invisible (keeping its space) when false.
        /// </summary>
        public static ViewStates ToVisibleOrInvisible(this bool visible)
        {
            return visible ? ViewStates.Visible : ViewStates.Invisible;
        }

        /// <summary>
        /// Gone when true, visible when false (for "hide" flags).
        /// </summary>
        public static ViewStates ToInvertedVisibility(this bool hide)
        {
            return hide ? ViewStates.Gone : ViewStates.Visible;
        }

        public static ImportantForAccessibility ToImportantForAccessibility(this bool important)
        {
            return important ? ImportantForAccessibility.Yes : ImportantForAccessibility.NoHideDescendants;
        }

        /// <summary>
        /// Runs the action on every tap; each call adds another handler.
        /// </summary>
        public static void OnClick(this View view, Action action)
        {
            if (view != null)
                view.Click += (sender, e) => action?.Invoke();
        }

        /// <summary>
        /// Fills an (empty) empty-state container with an image, a title and a description; called
        /// again, it updates those views. A missing description or image is left out.
        /// </summary>
        public static void CustomizeEmptyView(this View emptyView, string title, string description, int imageResource)
        {
            if (emptyView is not ViewGroup container)
                return;

            if (container.ChildCount < 3)
            {
                container.RemoveAllViews();
                container.AddView(new ImageView(container.Context));
                container.AddView(new TextView(container.Context));
                container.AddView(new TextView(container.Context));
            }

            var image = (ImageView)container.GetChildAt(0);
            var titleView = (TextView)container.GetChildAt(1);
            var descriptionView = (TextView)container.GetChildAt(2);

            if (imageResource != 0)
                image.SetImageResource(imageResource);
            image.SetVisibility(imageResource != 0);
            titleView.Text = title ?? string.Empty;
            titleView.SetVisibility(!string.IsNullOrEmpty(title));
            descriptionView.Text = description ?? string.Empty;
            descriptionView.SetVisibility(!string.IsNullOrEmpty(description));
        }

        /// <summary>
        /// Sizes a list that sits inside a scrolling page to the height of all its rows, so it
        /// shows them all instead of scrolling itself.
        /// </summary>
        public static void AdjustHeightToChildren(this ListView listView)
        {
            if (listView?.Adapter == null || listView.LayoutParameters == null)
                return;
            Utils.SetListViewHeightBasedOnChildren(listView);
            listView.RequestLayout();
        }

        public static void SetWebViewClearBackground(this WebView webView)
        {
            webView?.SetBackgroundColor(Color.Transparent);
        }

        public static void SetProgressBarColor(this ProgressBar progressBar, Context context, int colorResource)
        {
            if (progressBar == null)
                return;
            var color = ContextCompat.GetColor(context, colorResource);
            progressBar.IndeterminateTintList = Android.Content.Res.ColorStateList.ValueOf(color);
            progressBar.ProgressTintList = Android.Content.Res.ColorStateList.ValueOf(color);
        }

        /// <summary>
        /// Shows every item's label at all times, so the items do not shift when one is selected.
        /// </summary>
        public static void DisableShiftMode(this BottomNavigationView bottomNavigationView, Context context)
        {
            if (bottomNavigationView == null)
                return;
            bottomNavigationView.LabelVisibilityMode = LabelVisibilityMode.LabelVisibilityLabeled;
            bottomNavigationView.ItemHorizontalTranslationEnabled = false;
        }

        /// <summary>
        /// The floating button's look for a state: hidden, or showing the add or message icon.
        /// </summary>
        public static void SetButtonState(this ImageButton button, FloatingActionButtonState state)
        {
            if (button == null)
                return;
            switch (state)
            {
                case FloatingActionButtonState.Hidden:
                    button.Visibility = ViewStates.Gone;
                    break;
                case FloatingActionButtonState.Add:
                    button.SetImageResource(Resource.Drawable.ic_person_add_white);
                    button.ContentDescription = AppResources.Create;
                    button.Visibility = ViewStates.Visible;
                    break;
                case FloatingActionButtonState.Message:
                    button.SetImageResource(Resource.Drawable.ic_messages);
                    button.ContentDescription = AppResources.SendMessage;
                    button.Visibility = ViewStates.Visible;
                    break;
            }
        }

        public static ImageButton SetSearchIcon(this ImageButton button) => SetToolbarIcon(button, Resource.Drawable.ic_toolbar_search, AppResources.Search);

        public static ImageButton SetDeleteIcon(this ImageButton button) => SetToolbarIcon(button, Resource.Drawable.ic_toolbar_delete, AppResources.DeleteMessage);

        public static ImageButton SetMoreIcon(this ImageButton button) => SetToolbarIcon(button, Resource.Drawable.ic_toolbar_more, "More options");

        public static ImageButton SetSupportIcon(this ImageButton button) => SetToolbarIcon(button, Resource.Drawable.ic_support, AppResources.SupportHub);

        private static ImageButton SetToolbarIcon(ImageButton button, int drawable, string description)
        {
            if (button != null)
            {
                button.SetImageResource(drawable);
                button.ContentDescription = description;
            }
            return button;
        }

        /// <summary>
        /// Makes a toolbar text button the screen's "Done" button.
        /// </summary>
        public static Button GetDoneMenuButton(this Button button)
        {
            if (button != null)
            {
                button.Text = "Done";
                button.ContentDescription = "Done";
            }
            return button;
        }
    }
}
