/*
 * Binds the spinner to IsBusy, rebuilds the list from Institutions and forwards taps to
 * SelectInstitutionCommand. The load command runs last in OnCreate, so its result reaches
 * subscriptions that are already in place.
 */
using System;
using System.Linq;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Widget;
using ReactiveUI;
using CaldaTia.Core.Extensions;
using CaldaTia.Core.ViewModels.Main;
using CaldaTia.Droid.Activities.Base;
using CaldaTia.Droid.Infrastructure.Extensions;

namespace CaldaTia.Droid.Activities.SignIn
{
    /// <summary>
    /// The institution picker (AppPage.SelectInstitute): one row per institution; tapping a row
    /// goes on to that institution's sign-in.
    /// </summary>
    [Activity(Label = "Select your institution", ScreenOrientation = ScreenOrientation.Portrait)]
    public class SelectInstituteActivity : AppCompatActivityBase<SelectInstituteViewModel>
    {
        private ListView InstitutionsList => FindViewById<ListView>(Resource.Id.select_institute_list);
        private ProgressBar Progress => FindViewById<ProgressBar>(Resource.Id.select_institute_progress);

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentAndWireUp(Resource.Layout.signin_select_institute);
            ViewModel = new SelectInstituteViewModel();
            SetBindings();
            ViewModel.LoadInstitutionsCommand.ExecuteCommand();
        }

        private void SetBindings()
        {
            this.OneWayBind(ViewModel, vm => vm.IsBusy, v => v.Progress.Visibility, v => v.ToVisibility());
            // Each new Institutions value replaces the adapter with the names in the same order,
            // so a row's position matches its index in Institutions.
            this.WhenAnyValue(v => v.ViewModel.Institutions)
                .Subscribe(institutions => InstitutionsList.Adapter = new ArrayAdapter<string>(this, Android.Resource.Layout.SimpleListItem1, institutions.Select(i => i.Name).ToList()));
            // The institution is read from the view model's current list at click time, using the
            // tapped row's position.
            InstitutionsList.ItemClick += (s, e) => ViewModel.SelectInstitutionCommand.ExecuteCommand(ViewModel.Institutions[e.Position]);
        }
    }
}
