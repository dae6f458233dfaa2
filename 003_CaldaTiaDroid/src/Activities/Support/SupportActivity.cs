/*
 * Sets up the support hub screen. After the layout is inflated and its views are wired to the
 * properties below, a new SupportViewModel supplies the button texts, the portal-link list and the
 * commands behind the two buttons. The list adapter is handed the view model's PortalLinks.Items.
 * LoadPortalLinksCommand runs last, once the adapter and bindings exist.
 */
using Android.App;
using Android.OS;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using ReactiveUI;
using CaldaTia.Core.Extensions;
using CaldaTia.Core.ViewModels.Dto.Home;
using CaldaTia.Core.ViewModels.Support;
using CaldaTia.Droid.Activities.Base;
using CaldaTia.Droid.Activities.Main;
using CaldaTia.Localization.Resources;

namespace CaldaTia.Droid.Activities.Support
{
    /// <summary>
    /// The support hub: the student support service's portal links, and the way to the FAQs and
    /// to my enquiries.
    /// </summary>
    [Activity(Label = "SupportActivity")]
    public class SupportActivity : AppCompatActivityBase<SupportViewModel>
    {
        /// <summary>
        /// These are used only after SetContentAndWireUp, which is what assigns them here; nothing
        /// else in this class sets them.
        /// </summary>
        public TextView SupportPortalLinksTitle { get; set; }
        public RecyclerView SupportPortalLinksList { get; set; }
        public Button SupportFaqsButton { get; set; }
        public Button SupportEnquiriesButton { get; set; }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentAndWireUp(Resource.Layout.activity_support_hub);
            // The view model is created after the views are wired and before any text, adapter or
            // binding reads from it.
            ViewModel = new SupportViewModel();

            SupportFaqsButton.Text = AppResources.FAQs;
            SupportEnquiriesButton.Text = AppResources.Enquiries;
            var links = ViewModel.PortalLinks.Items;
            SupportPortalLinksList.SetLayoutManager(new LinearLayoutManager(this));
            // Each row is a TextRowHolder given ViewModel.NavigateToPortalLink as its tap handler;
            // the bind callback only sets the row's text to the link's Title.
            SupportPortalLinksList.SetAdapter(new TabListAdapter<FeatureLinkDtoViewModel>(links, Resource.Layout.simple_text_list_tile,
                view => new TextRowHolder(view, ViewModel.NavigateToPortalLink),
                (holder, item, position) => ((TextRowHolder)holder).Text.Text = item.Title));

            this.OneWayBind(ViewModel, v => v.PortalLinksTitle, v => v.SupportPortalLinksTitle.Text);
            this.BindCommand(ViewModel, v => v.NavigateToFaqCategoriesCommand, v => v.SupportFaqsButton);
            this.BindCommand(ViewModel, v => v.NavigateToSupportEnquiriesCommand, v => v.SupportEnquiriesButton);
            // Runs last, so the adapter and bindings already exist when the links arrive.
            ViewModel.LoadPortalLinksCommand.ExecuteCommand();
        }
    }
}
