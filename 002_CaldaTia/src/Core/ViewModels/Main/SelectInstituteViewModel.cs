using System;
using System.Collections.Generic;
using System.Reactive;
using System.Threading.Tasks;
using StudentEngage.Models.Dtos.Institutions;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using CaldaTia.Core.Services.Authentication;
using CaldaTia.Core.ViewModels.Base;

namespace CaldaTia.Core.ViewModels.Main
{
    /// <summary>
    /// The institution picker (AppPage.SelectInstitute), opened from LoadInstitutionsViewModel when
    /// the app has several institutions: lists the institutions loaded there (fetching them again
    /// only if none are cached) and goes on to the chosen institution's sign-in.
    /// </summary>
    public class SelectInstituteViewModel : ViewModelBase
    {
        [Reactive] public List<InstitutionDTO> Institutions { get; set; }

        public ReactiveCommand<Unit, Unit> LoadInstitutionsCommand { get; }

        public ReactiveCommand<InstitutionDTO, Unit> SelectInstitutionCommand { get; }

        public SelectInstituteViewModel()
        {
            TopLeftButtonState = TopLeftButtonState.Back;
            Institutions = new List<InstitutionDTO>();

            LoadInstitutionsCommand = ReactiveCommand.CreateFromTask(LoadInstitutions);
            SelectInstitutionCommand = ReactiveCommand.Create<InstitutionDTO>(SelectInstitution);

            LoadInstitutionsCommand.IsExecuting.Subscribe(x => IsBusy = x);
        }

        private async Task LoadInstitutions()
        {
            await Environment.SetPremisesandSubDomainAsync();
            Institutions = Environment.Premises ?? new List<InstitutionDTO>();
        }

        /// <summary>
        /// The chosen institution's subdomain is stored as the one-institution case stores it, so
        /// the session (and a sign-in after logout) belongs to that institution.
        /// </summary>
        private void SelectInstitution(InstitutionDTO institution)
        {
            if (institution == null)
            {
                return;
            }

            Environment.StoreLocationSubdomain(institution.Subdomain);
            LoginNavigationHandler.Handle(institution);
        }
    }
}
