using Android.OS;
using AndroidX.RecyclerView.Widget;
using StudentEngage.Models.Dtos.Profile;
using CaldaTia.Core.ViewModels.Base;
using CaldaTia.Core.ViewModels.Dto.Groups;
using CaldaTia.Droid.Activities.Main;
using CaldaTia.Droid.Infrastructure.Listeners;
using CaldaTia.Droid.ViewHolders.Groups;

namespace CaldaTia.Droid.Activities.Base
{
    /// <summary>
    /// A paged list of people (an event's attendees, a page's followers): each row a
    /// GroupMembersViewHolder, which opens the person's profile; the next page comes on scrolling.
    /// </summary>
    public abstract class UserListActivityBase<TViewModel> : PagedListAppCompatActivityBase<TViewModel, UserProfileSummaryDtoViewModel, UserProfileSummaryDTO>
        where TViewModel : PagedListViewModelBase<UserProfileSummaryDtoViewModel, UserProfileSummaryDTO>
    {
        /// <summary>Sets up the screen for the view model set beforehand.</summary>
        protected void OnCreateUserList(Bundle savedInstanceState)
        {
            OnCreateWithActionBar(savedInstanceState, Resource.Layout.activity_basic_list);

            var list = FindViewById<RecyclerView>(Resource.Id.list);
            list.SetLayoutManager(new LinearLayoutManager(this));
            list.SetAdapter(new TabListAdapter<UserProfileSummaryDtoViewModel>(ViewModel.Items, Resource.Layout.group_members_item,
                view => new GroupMembersViewHolder(view)));
            list.AddOnScrollListener(new RecyclerViewLoadMoreScrollListener(this));
        }
    }
}
