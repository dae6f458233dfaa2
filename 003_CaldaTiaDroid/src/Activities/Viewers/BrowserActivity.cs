/*
 * Shows a web page or a local file in a web view. The view model reads the navigation parameter
 * from the intent, then the layout is bound and the chosen address is loaded, and back steps
 * through the page history first.
 */
using Android.App;
using Android.OS;
using Android.Webkit;
using CaldaTia.Core.ViewModels;
using CaldaTia.Droid.Activities.Base;
using CaldaTia.Droid.Infrastructure;
using CaldaTia.Droid.Infrastructure.Utilities;

namespace CaldaTia.Droid.Activities.Viewers
{
    /// <summary>
    /// The in-app browser (NavigationService.OpenInternalContent): the page, or a local file,
    /// in a web view under its title; links load in place.
    /// </summary>
    [Activity(Label = "Browser")]
    public class BrowserActivity : AppCompatActivityBase<BrowserViewModel>
    {
        public WebView BrowserWebView { get; set; }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            ViewModel = new BrowserViewModel();
            ViewModel.ReadNavigationParameter(new NavigationParameterStore(Intent));
            base.OnCreate(savedInstanceState);
            SetContentAndWireUp(Resource.Layout.activity_browser);

            var url = string.IsNullOrEmpty(ViewModel.LocalFilePath) ? ViewModel.SafeUrl : "file://" + ViewModel.LocalFilePath;
            BrowserWebView.Settings.JavaScriptEnabled = true;
            BrowserWebView.Settings.DomStorageEnabled = true;
            BrowserWebView.SetWebViewClient(new WebViewClientHelper(ProgressBar, url));
            BrowserWebView.LoadUrl(url);
        }

        public override void OnBackPressed()
        {
            // Back returns to the previous page while the web view has one, and only then closes
            // the screen.
            if (BrowserWebView.CanGoBack())
                BrowserWebView.GoBack();
            else
                base.OnBackPressed();
        }
    }
}
