using System.Collections.Generic;
using System.Linq;
using System.Reactive;
using System.Threading.Tasks;
using ReactiveUI;
using StudentEngage.Models.Dtos.Profile;
using CaldaTia.Core.Environment;
using CaldaTia.Core.NavigationParameters;
using CaldaTia.Core.ViewModels.Base;
using CaldaTia.Localization.Resources;
using CaldaTia.Shared.UserSelection;

namespace CaldaTia.Core.ViewModels.Pages
{
    /// <summary>
    /// Screen for choosing a page's admins, with a back button and the users zero-state text: the
    /// users suggested for a search, those chosen among them (Selection), and Done, which hands the
    /// chosen admin ids back to the page's settings.
    /// </summary>
    public class AddPageAdminsViewModel : ViewModelBase
    {
        #region Constructors

        public AddPageAdminsViewModel() 
        {
            TopLeftButtonState = TopLeftButtonState.Back;
            ToolBarTitle = AppResources.PageAdmins;           
            DoneCommand = ReactiveCommand.Create(() => NavigationService.SetResultAndFinish(AppPage.AddPageAdmin,
                new AddPageAdminNavigationParameter { AdminIds = AdminIds.ToList() }));
        }

        #endregion

        #region Properties

        public override string EmptyViewTitle => AppResources.ZeroState_Users;

        /// <summary>The chosen admins' ids, those the page had included (the user among them).</summary>
        public List<int> AdminIds { get; private set; } = new List<int>();

        /// <summary>The chosen admins among the users suggested so far.</summary>
        public UserSelectionBuilder Selection { get; } = new UserSelectionBuilder();

        public UserSelectionSuggester Suggester { get; } = IocCommon.UserSelectionSuggester();

        public ReactiveCommand<Unit, Unit> DoneCommand { get; }

        #endregion

        #region API

        public void ReadNavigationParameter(INavigationParameterStore store)
        {
            AdminIds = store.Get<AddPageAdminNavigationParameter>()?.AdminIds?.ToList() ?? new List<int>();
        }

        /// <summary>Suggests the users matching the term; the admins among them count as chosen.</summary>
        public async Task Suggest(string term)
        {
            await Suggester.Suggest(term);
            foreach (var user in Suggester.SuggestedUsers.Where(u => AdminIds.Contains(u.Id)))
                Selection.AddUser(user);
        }

        public bool IsChosen(UserProfileSummaryDTO user) => AdminIds.Contains(user.Id);

        public void ToggleUser(UserProfileSummaryDTO user)
        {
            if (IsChosen(user))
            {
                AdminIds.Remove(user.Id);
                Selection.RemoveUser(user);
            }
            else
            {
                AdminIds.Add(user.Id);
                Selection.AddUser(user);
            }
        }

        #endregion
    }
}
