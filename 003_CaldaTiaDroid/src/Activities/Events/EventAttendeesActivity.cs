using Android.App;
using Android.Content.PM;
using AndroidX.RecyclerView.Widget;
using CaldaTia.Core.NavigationParameters;
using CaldaTia.Core.ViewModels.Dto.Groups;
using CaldaTia.Core.ViewModels.Events;
using CaldaTia.Droid.Activities.Base;
using CaldaTia.Droid.Activities.Main;
using CaldaTia.Droid.Infrastructure.Listeners;
using CaldaTia.Droid.ViewHolders.Groups;
using StudentEngage.Models.Dtos.Profile;

namespace CaldaTia.Droid.Activities.Events
{
    /// <summary>Who is attending an event; a row opens the person's profile.</summary>
    [Activity(Label = "Attendees", ScreenOrientation = ScreenOrientation.Portrait)]
    public class EventAttendeesActivity : PagedListAppCompatActivityBase<EventAttendeesViewModel, UserProfileSummaryDtoViewModel, UserProfileSummaryDTO>
    {
        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            ViewModel = new EventAttendeesViewModel { NavigationParameter = GetNavigationParameter<EventAttendeesListNavigationParameter>() };
            OnCreateWithActionBar(savedInstanceState, Resource.Layout.activity_basic_list);

            var list = FindViewById<RecyclerView>(Resource.Id.list);
            list.SetLayoutManager(new LinearLayoutManager(this));
            list.SetAdapter(new TabListAdapter<UserProfileSummaryDtoViewModel>(ViewModel.Items, Resource.Layout.group_members_item,
                view => new GroupMembersViewHolder(view)));
            list.AddOnScrollListener(new RecyclerViewLoadMoreScrollListener(this));
        }
    }
}
