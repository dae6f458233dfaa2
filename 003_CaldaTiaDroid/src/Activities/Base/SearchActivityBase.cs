using System.Collections.Generic;
using System.Threading.Tasks;
using Android.OS;
using Android.Widget;
using StudentEngage.Models;
using StudentEngage.Models.Dtos.Groups;
using CaldaTia.Core.Domain;
using CaldaTia.Core.Environment;
using CaldaTia.Core.ViewModels.Base;

namespace CaldaTia.Droid.Activities.Base
{
    /// <summary>
    /// A screen with a search box (SearchEditText) over the groups the user can see: the
    /// keyboard's search / done key runs Search(), and GetItems fetches the groups whose names
    /// start with the typed text.
    /// </summary>
    public abstract class SearchActivityBase<TViewModel> : AppCompatActivityBase<TViewModel>
        where TViewModel : ViewModelBase
    {
        public EditText SearchEditText => FindViewById(Resource.Id.SearchEditText) as EditText;

        /// <summary>Runs the search for the current text of SearchEditText.</summary>
        public abstract void Search();

        /// <summary>Sets the layout (wiring its views) and hooks the search box up to Search().</summary>
        protected void OnCreate(Bundle bundle, int layoutResId)
        {
            base.OnCreate(bundle);
            SetContentAndWireUp(layoutResId);

            var searchEditText = SearchEditText;
            if (searchEditText != null)
            {
                searchEditText.EditorAction += (s, e) =>
                {
                    Search();
                    e.Handled = true;
                };
            }
        }

        /// <summary>
        /// One page of the groups matching the search text: the user's own (member, admin),
        /// invitations and suggestions.
        /// </summary>
        protected async Task<List<ApiGroupDTO>> GetItems(PagedQuery query)
        {
            return await AppEnvironment.Current.TorrarelApi.GetGroups(query, SearchEditText?.Text ?? string.Empty,
                GroupMembershipStatus.Member, GroupMembershipStatus.Admin, GroupMembershipStatus.Invited, GroupMembershipStatus.Suggested);
        }
    }
}
