/*
 * Decides where a user goes from the account tab. A logged-in user is sent Home. Otherwise the
 * premises list is loaded when it is missing. A single premises logs in directly, several show the
 * select-institution button, and none shows the retry button. IsBusy and the two button flags are
 * the state the view binds to.
 */
using System;
using System.Reactive;
using System.Reactive.Linq;
using System.Threading.Tasks;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using CaldaTia.Core.Environment;
using CaldaTia.Core.Services.Authentication;
using CaldaTia.Core.ViewModels.Base;

namespace CaldaTia.Core.ViewModels.Main
{
    public class LoadInstitutionsViewModel : ViewModelBase
    {

        [Reactive] public bool IsSelectInstitutionButtonVisible { get; set; }
        [Reactive] public bool IsRetryConnectionButtonVisible { get; set; }
        [Reactive] public bool IsBusy { get; set; }

        #region Commands

        public ReactiveCommand<Unit, Unit> SelectInstitutionCommand { get; set; }
        public ReactiveCommand<Unit, Unit> LoadPremisesCommand { get; set; }

        #endregion

        #region Constructor

        public LoadInstitutionsViewModel()
        {
            // Opens the institution picker with no navigation parameter.
            SelectInstitutionCommand = CreateNavigationCommand(AppPage.SelectInstitute, null);
            LoadPremisesCommand = ReactiveCommand.CreateFromTask(async () => await LoadPremises());
            IsSelectInstitutionButtonVisible = true;
        }
        #endregion

        #region Methods
        private async Task LoadPremises()
        {
            // This returns before any flag changes, so IsBusy stays false on this path.
            if (Environment.IsLoggedIn)
            {
                NavigationService.NavigateTo(AppPage.Home);
                return;
            }

            IsBusy = true;
            IsSelectInstitutionButtonVisible = false;
            IsRetryConnectionButtonVisible = false;

            try
            {
                // A cached, non-empty premises list is reused without another fetch.
                if (AppEnvironment.Current.Premises == null || AppEnvironment.Current.Premises.Count == 0)
                {
                    await AppEnvironment.Current.SetPremisesandSubDomainAsync();
                }

                // Still empty after the fetch, so only the retry button is shown. The finally
                // block still clears IsBusy on this early return.
                if (AppEnvironment.Current.Premises == null || AppEnvironment.Current.Premises.Count == 0)
                {
                    IsRetryConnectionButtonVisible = true;
                    return;
                }

                IsRetryConnectionButtonVisible = false;
                // With exactly one premises the login handler gets Premises[0]. With three, the
                // user picks one through the select button.
                if (AppEnvironment.Current.Premises?.Count == 1)
                {
                    // Login directly if only 1 premises
                    LoginNavigationHandler.Handle(AppEnvironment.Current.Premises[0]);
                }
                else if (AppEnvironment.Current.Premises.Count > 1)
                {
                    IsSelectInstitutionButtonVisible = true;
                }
            }
            finally
            {
                // IsBusy is reset even when the fetch throws. The exception still propagates to
                // LoadPremisesCommand.
                IsBusy = false;
            }
        }
        #endregion

    }
}
