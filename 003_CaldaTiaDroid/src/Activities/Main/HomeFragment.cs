using System;
using System.Collections.Specialized;
using System.Linq;
using System.Reactive.Linq;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using AndroidX.SwipeRefreshLayout.Widget;
using ReactiveUI;
using CaldaTia.Core.Extensions;
using CaldaTia.Core.ViewModels.Home;
using CaldaTia.Droid.Infrastructure.Extensions;
using CaldaTia.Droid.ViewHolders;
using CaldaTia.Droid.ViewHolders.Groups;
using CaldaTia.Droid.Views;
using CaldaTia.Localization.Resources;

namespace CaldaTia.Droid.Activities.Main
{
    /// <summary>
    /// The Home page of the main screen: the user's profile card and engagement, the tiles that
    /// open the user's connections, groups, pages, timetable, enquiries, tasks, key dates,
    /// support hub and institution (each shown as HomeViewModel allows), the Edge quick links and
    /// applications, today's classes, the course links and the suggested groups. Pull to refresh
    /// reloads it.
    /// </summary>
    public class HomeFragment : MainTabFragment<HomeViewModel>
    {
        public SwipeRefreshLayout HomeRefreshLayout { get; set; }
        public LinearLayout HomeProfileLayout { get; set; }
        public ImageView HomeProfileImage { get; set; }
        public TextView HomeProfileName { get; set; }
        public TextView HomeEngagementText { get; set; }
        public Button HomeConnectionsButton { get; set; }
        public Button HomeGroupsButton { get; set; }
        public Button HomeFollowingButton { get; set; }
        public Button HomeTimetableButton { get; set; }
        public RecyclerView HomeTimetableList { get; set; }
        public Button HomeEnquiriesButton { get; set; }
        public Button HomeTasksButton { get; set; }
        public Button HomeKeyDatesButton { get; set; }
        public Button HomeSupportHubButton { get; set; }
        public Button HomeMyCollegeButton { get; set; }
        public RecyclerView HomeQuickLinksList { get; set; }
        public RecyclerView HomeApplicationsList { get; set; }
        public LinearLayout HomeCourseLinksLayout { get; set; }
        public LinearLayout HomeSuggestedGroupsLayout { get; set; }
        public TextView HomeSuggestedGroupsTitle { get; set; }
        public RecyclerView HomeSuggestedGroupsList { get; set; }
        public Button HomeSuggestedGroupsButton { get; set; }

        public HomeFragment(HomeViewModel viewModel) : base(viewModel)
        {
        }

        protected override void Refresh() => ViewModel.ExecuteLoadCommand();

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_home, container, false);
            this.WireUpControls(view);

            SetTexts();
            SetLists();
            SetBindings();

            return view;
        }

        private void SetTexts()
        {
            HomeConnectionsButton.Text = AppResources.Connections;
            HomeGroupsButton.Text = AppResources.GroupsTitle;
            HomeFollowingButton.Text = AppResources.Pages;
            HomeTimetableButton.Text = AppResources.TimeTable;
            HomeEnquiriesButton.Text = AppResources.Enquiries;
            HomeTasksButton.Text = AppResources.Tasks;
            HomeKeyDatesButton.Text = AppResources.KeyDates;
            HomeSupportHubButton.Text = AppResources.SupportHub;
            HomeSuggestedGroupsTitle.Text = AppResources.SuggestedGroups;
            HomeSuggestedGroupsButton.Text = AppResources.SeeMore;
        }

        private void SetLists()
        {
            HomeTimetableList.SetLayoutManager(new LinearLayoutManager(Context));
            HomeTimetableList.SetAdapter(new TabListAdapter<Core.ViewModels.Dto.TimeTableDtoViewModel>(
                ViewModel.TimetableEntries.Items,
                Resource.Layout.timetable_recycler_item,
                view => new TimetableRecyclerViewHolder(view),
                (holder, item, position) => ((TimetableRecyclerViewHolder)holder).SetData(ViewModel.NavigateToTimeTableDetails)));

            var quickLinks = ViewModel.QuickLinks.Items;
            HomeQuickLinksList.SetLayoutManager(new LinearLayoutManager(Context));
            HomeQuickLinksList.SetAdapter(new TabListAdapter<Core.ViewModels.Dto.Home.FeatureLinkDtoViewModel>(quickLinks, Resource.Layout.simple_text_list_tile,
                view => new TextRowHolder(view, position => quickLinks[position].NavigateToLinkCommand.ExecuteCommand()),
                (holder, item, position) => ((TextRowHolder)holder).Text.Text = item.Title));

            HomeApplicationsList.SetLayoutManager(new LinearLayoutManager(Context));
            HomeApplicationsList.SetAdapter(new TabListAdapter<Core.ViewModels.Dto.Home.BasicApplicationDtoViewModel>(ViewModel.Applications.Items, Resource.Layout.simple_text_list_tile,
                view => new TextRowHolder(view, null),
                (holder, item, position) => ((TextRowHolder)holder).Text.Text = $"{item.Name}: {item.Status}"));

            HomeSuggestedGroupsList.SetLayoutManager(new LinearLayoutManager(Context));
            HomeSuggestedGroupsList.SetAdapter(new TabListAdapter<Core.ViewModels.Dto.Home.BasicGroupDtoViewModel>(
                ViewModel.SuggestedGroups.Items,
                Resource.Layout.basic_group_item,
                view => new BasicGroupViewHolder(view, true)));

            // The course links are a short fixed menu: one row each, rebuilt when they change.
            var courseLinks = ViewModel.CourseLinks.Items;
            void FillCourseLinks()
            {
                HomeCourseLinksLayout.RemoveAllViews();
                foreach (var link in courseLinks.ToList())
                    HomeCourseLinksLayout.AddView(new ReactiveMenuListItem(link, HomeCourseLinksLayout).View);
            }
            ((INotifyCollectionChanged)courseLinks).CollectionChanged += (s, e) => FillCourseLinks();
            FillCourseLinks();
        }

        private void SetBindings()
        {
            HomeRefreshLayout.Refresh += (s, e) => ViewModel.ExecuteRefreshCommand();
            this.WhenAnyValue(x => x.ViewModel.IsBusy)
                .Subscribe(busy => HomeRefreshLayout.Refreshing = busy);

            this.OneWayBind(ViewModel, vm => vm.ProfileInfo.DisplayName, v => v.HomeProfileName.Text);
            this.WhenAnyValue(x => x.ViewModel.ProfileInfo)
                .Subscribe(profile =>
                {
                    HomeProfileLayout.Visibility = (profile != null).ToVisibility();
                    HomeProfileLayout.ContentDescription = profile?.DisplayName;
                    if (profile != null)
                        HomeProfileImage.LoadMediumCircularImage(profile.ImageUrl, Resource.Drawable.ic_default_user_new);
                });
            this.BindCommand(ViewModel, vm => vm.NavigateToProfileCommand, v => v.HomeProfileLayout);

            this.WhenAnyValue(x => x.ViewModel.Engagement)
                .Subscribe(engagement =>
                {
                    HomeEngagementText.Visibility = (engagement?.IsEngagementVisible == true).ToVisibility();
                    HomeEngagementText.Text = engagement == null ? null :
                        $"{engagement.TotalConnections ?? 0} {AppResources.Connections} · {engagement.TotalGroups ?? 0} {AppResources.GroupsTitle} · {engagement.TotalPages ?? 0} {AppResources.Pages}";
                });

            BindTile(vm => vm.NavigateToConnectionsCommand, v => v.HomeConnectionsButton);
            BindTile(vm => vm.NavigateToGroupsCommand, v => v.HomeGroupsButton);
            BindTile(vm => vm.NavigateToFollowingCommand, v => v.HomeFollowingButton);
            BindTile(vm => vm.NavigateToTimetableCommand, v => v.HomeTimetableButton);
            BindTile(vm => vm.NavigateMyEnquiriesCommand, v => v.HomeEnquiriesButton);
            BindTile(vm => vm.NavigateToTasksCommand, v => v.HomeTasksButton);
            BindTile(vm => vm.NavigateToKeyDatesCommand, v => v.HomeKeyDatesButton);
            BindTile(vm => vm.NavigateToSupportHubCommand, v => v.HomeSupportHubButton);
            BindTile(vm => vm.NavigateToMyCollegeCommand, v => v.HomeMyCollegeButton);
            BindTile(vm => vm.NavigateToSuggestedGroupsCommand, v => v.HomeSuggestedGroupsButton);

            this.OneWayBind(ViewModel, vm => vm.IsFollowingVisible, v => v.HomeFollowingButton.Visibility, x => x.ToVisibility());
            this.OneWayBind(ViewModel, vm => vm.IsTimetableVisible, v => v.HomeTimetableButton.Visibility, x => x.ToVisibility());
            this.OneWayBind(ViewModel, vm => vm.IsTimetableVisible, v => v.HomeTimetableList.Visibility, x => x.ToVisibility());
            this.OneWayBind(ViewModel, vm => vm.IsMyEnquiriesVisible, v => v.HomeEnquiriesButton.Visibility, x => x.ToVisibility());
            this.OneWayBind(ViewModel, vm => vm.IsTasksVisible, v => v.HomeTasksButton.Visibility, x => x.ToVisibility());
            this.OneWayBind(ViewModel, vm => vm.IsKeyDatesVisible, v => v.HomeKeyDatesButton.Visibility, x => x.ToVisibility());
            this.OneWayBind(ViewModel, vm => vm.IsSupportHubVisible, v => v.HomeSupportHubButton.Visibility, x => x.ToVisibility());
            this.OneWayBind(ViewModel, vm => vm.IsMyInstitutionVisible, v => v.HomeMyCollegeButton.Visibility, x => x.ToVisibility());
            this.OneWayBind(ViewModel, vm => vm.IsQuickLinksVisible, v => v.HomeQuickLinksList.Visibility, x => x.ToVisibility());
            this.OneWayBind(ViewModel, vm => vm.IsApplicationsVisible, v => v.HomeApplicationsList.Visibility, x => x.ToVisibility());
            this.OneWayBind(ViewModel, vm => vm.IsCourseLinksVisible, v => v.HomeCourseLinksLayout.Visibility, x => x.ToVisibility());
            this.OneWayBind(ViewModel, vm => vm.IsSuggestedGroupsVisible, v => v.HomeSuggestedGroupsLayout.Visibility, x => x.ToVisibility());

            // The institution's own name heads its tile once the home data is in.
            this.WhenAnyValue(x => x.ViewModel.IsMyInstitutionVisible, x => x.ViewModel.IsBusy, x => x.ViewModel.MyInstitution)
                .Subscribe(_ => HomeMyCollegeButton.Text = HomeViewModel.MyCollegeText);
        }

        private void BindTile(System.Linq.Expressions.Expression<Func<HomeViewModel, ReactiveCommand<System.Reactive.Unit, System.Reactive.Unit>>> command,
            System.Linq.Expressions.Expression<Func<HomeFragment, Button>> button)
        {
            this.BindCommand(ViewModel, command, button);
        }
    }
}
