/*
 * Builds the report screen from ReportViewModel after reading the navigation parameter from the
 * Intent. The hint and the button label are set once. The reported content is bound one way, its
 * visibility follows HasReportContent, the description is bound both ways, and the send button
 * runs SendReportCommand.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Widget;
using ReactiveUI;
using CaldaTia.Core.ViewModels;
using CaldaTia.Droid.Activities.Base;
using CaldaTia.Droid.Infrastructure;
using CaldaTia.Droid.Infrastructure.Extensions;
using CaldaTia.Localization.Resources;

namespace CaldaTia.Droid.Activities.Posts
{
    /// <summary>
    /// Reports a post, comment, person, group or page: what is reported (for posts and comments),
    /// the description typed, and the send button.
    /// </summary>
    [Activity(Label = "Report", ScreenOrientation = ScreenOrientation.Portrait)]
    public class ReportActivity : AppCompatActivityBase<ReportViewModel>
    {
        private TextView ReportContent => FindViewById<TextView>(Resource.Id.report_content);
        private EditText ReportText => FindViewById<EditText>(Resource.Id.report_text);
        private Button ReportSend => FindViewById<Button>(Resource.Id.report_send);

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentAndWireUp(Resource.Layout.activity_report);

            ViewModel = new ReportViewModel();
            ViewModel.ReadNavigationParameter(new NavigationParameterStore(Intent));

            // The hint is read once, after the navigation parameter, so a later change to
            // PlaceHolderText is not shown.
            ReportText.Hint = ViewModel.PlaceHolderText;
            ReportSend.Text = AppResources.Report;
            this.OneWayBind(ViewModel, vm => vm.ReportContent, v => v.ReportContent.Text);
            // When HasReportContent is false, ToVisibility hides the content label, as for people,
            // groups and pages.
            this.OneWayBind(ViewModel, vm => vm.HasReportContent, v => v.ReportContent.Visibility, x => x.ToVisibility());
            // Two-way binding: typed text flows into ReportText, and values set by the view model
            // show in the field.
            this.Bind(ViewModel, vm => vm.ReportText, v => v.ReportText.Text);
            // BindCommand also keeps the button enabled only while the command can execute.
            this.BindCommand(ViewModel, vm => vm.SendReportCommand, v => v.ReportSend);
        }
    }
}
