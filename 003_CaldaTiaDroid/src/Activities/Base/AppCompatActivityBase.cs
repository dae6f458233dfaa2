using System;
using System.Reactive.Linq;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using CaldaTia.Droid.Infrastructure.Ioc;
using CaldaTia.Droid.Infrastructure.Interfaces;
using Android.Webkit;
using ReactiveUI;
using ReactiveUI.AndroidX;
using CaldaTia.Core;
using CaldaTia.Core.Environment;
using CaldaTia.Core.Extensions;
using CaldaTia.Core.Settings;
using CaldaTia.Core.ViewModels.Base;
using CaldaTia.Droid.Infrastructure.Extensions;
using Toolbar = AndroidX.AppCompat.Widget.Toolbar;

namespace CaldaTia.Droid.Activities.Base
{
    /// <summary>
    /// Base of the app's screens: a reactive activity over a view model, with the shared toolbar
    /// (Toolbar, ToolbarTitle, ToolbarRightContainer) of the activity layouts, whose title is the
    /// screen's Title (the view model's ToolBarTitle when it has one). The toolbar's left icon goes
    /// back; back asks the view model first (ViewModelBase.GoBack).
    /// </summary>
    public abstract class AppCompatActivityBase<TViewModel> : ReactiveAppCompatActivity<TViewModel>, IFileDownloadRequest
        where TViewModel : ViewModelBase
    {
        private View _toolBarRightButton1;
        private View _toolBarRightButton2;

        protected AppEnvironment Environment => AppEnvironment.Current;

        /// <summary>The institution's colours (the app settings' ColorSettings).</summary>
        protected ColorSettings ColorSettings => IocCommon.Settings?.ColorSettings;

        protected Toolbar Toolbar => FindViewById(Resource.Id.Toolbar) as Toolbar;

        public TextView ToolbarTitle => FindViewById(Resource.Id.ToolbarTitle) as TextView;

        public ViewGroup ToolbarRightContainer => FindViewById(Resource.Id.ToolbarRightContainer) as ViewGroup;

        public ProgressBar ProgressBar => FindViewById(Resource.Id.ProgressBar) as ProgressBar;

        /// <summary>First button on the right of the toolbar (bound by the screens to a command).</summary>
        [IgnoreResource]
        public View ToolBarRightButton1
        {
            get => _toolBarRightButton1;
            set => this.RaiseAndSetIfChanged(ref _toolBarRightButton1, value);
        }

        /// <summary>Second button on the right of the toolbar.</summary>
        [IgnoreResource]
        public View ToolBarRightButton2
        {
            get => _toolBarRightButton2;
            set => this.RaiseAndSetIfChanged(ref _toolBarRightButton2, value);
        }

        /// <summary>Whether the toolbar title follows the view model's ToolBarTitle (the main screen sets its own).</summary>
        protected virtual bool ToolbarTitleFollowsViewModel => true;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            if (ToolbarTitleFollowsViewModel)
            {
                this.WhenAnyValue(x => x.ViewModel.ToolBarTitle)
                    .Where(title => !string.IsNullOrEmpty(title))
                    .Subscribe(title => Title = title);
            }
        }

        /// <summary>
        /// Sets the layout, wires the toolbar and fills the view properties of the screen whose
        /// names match view ids (WireUpControls).
        /// </summary>
        protected void SetContentAndWireUp(int layoutResId)
        {
            SetContentView(layoutResId);
            SetUpToolbar();
            this.WireUpControls();
        }

        protected virtual void SetUpToolbar()
        {
            var toolbar = Toolbar;
            if (toolbar == null)
                return;

            SetBackButtonToToolbarLeft();
            toolbar.NavigationClick -= OnToolbarNavigationClick;
            toolbar.NavigationClick += OnToolbarNavigationClick;

            if (ToolbarTitle != null)
                ToolbarTitle.Text = Title;
        }

        protected virtual void OnToolbarNavigationClick(object sender, Toolbar.NavigationClickEventArgs e) => OnBackPressed();

        public virtual void SetBackButtonToToolbarLeft()
        {
            var toolbar = Toolbar;
            if (toolbar == null)
                return;

            toolbar.SetNavigationIcon(Resource.Drawable.ic_toolbar_back);
        }

        /// <summary>The title of the screen is shown in the toolbar's title view.</summary>
        protected override void OnTitleChanged(Java.Lang.ICharSequence title, Color color)
        {
            base.OnTitleChanged(title, color);
            var toolbarTitle = ToolbarTitle;
            if (toolbarTitle != null)
                toolbarTitle.Text = title?.ToString();
        }

        /// <summary>Adds an icon button at the right of the toolbar and returns it.</summary>
        public ImageButton AddRightToolBarButton()
        {
            var button = new ImageButton(this);
            ToolbarRightContainer?.AddView(button);
            return button;
        }

        /// <summary>Adds a text button at the right of the toolbar and returns it.</summary>
        public Button AddRightToolBarTextButton()
        {
            var button = new Button(this);
            ToolbarRightContainer?.AddView(button);
            return button;
        }

        /// <summary>
        /// Adds the search icon at the right of the toolbar; it runs the view model's search
        /// command (search scoped by the view model's SearchType).
        /// </summary>
        public void AddSearchIconToToolbarWithAction()
        {
            var button = AddRightToolBarButton().SetSearchIcon();
            button.Click += (s, e) => ViewModel?.NavigateToSearchCommand?.ExecuteCommand();
        }

        /// <summary>
        /// The result of the camera / photo / storage permission request made by the image
        /// pickers: handed on as any permission result (to the fragments that asked).
        /// </summary>
        protected void OnCameraMediaPermissionRequest(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults)
        {
            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
        }

        private WebView _feedWebView;

        /// <summary>
        /// For the screens that show posts (their IFeedActivity): FeedListItem inflates its parts
        /// here, a post's file is downloaded and opens in the app that views it, and the post's web
        /// content pauses with the screen.
        /// </summary>
        public View Inflate(int resource) => LayoutInflater.Inflate(resource, null, false);

        public void GoToViewFile(string fileUrl, string fileName)
        {
            if (!string.IsNullOrEmpty(fileUrl))
                IocContainer.FileDownloadManager(this).DownloadFile(fileUrl, fileName);
        }

        public void AssignWebView(WebView webView) => _feedWebView = webView;

        protected override void OnPause()
        {
            base.OnPause();
            _feedWebView?.OnPause();
        }

        /// <summary>
        /// Opens a map location (MapLocationHelper's "latitude, longitude") in the phone's maps app,
        /// labelled with the address.
        /// </summary>
        protected void OpenMap(string mapLocation, string address)
        {
            if (string.IsNullOrWhiteSpace(mapLocation))
                return;

            var position = mapLocation.Replace(" ", string.Empty);
            _ = Environment.NavigationService.OpenExternalContentAsync(
                "geo:" + position + "?q=" + System.Uri.EscapeDataString(string.IsNullOrWhiteSpace(address) ? position : address));
        }

        /// <summary>
        /// Back asks the view model first: it may close something of its own (a search, a tab);
        /// only when it allows it does the screen close.
        /// </summary>
        public override async void OnBackPressed()
        {
            if (ViewModel == null || await ViewModel.GoBack())
                base.OnBackPressed();
        }
    }
}
