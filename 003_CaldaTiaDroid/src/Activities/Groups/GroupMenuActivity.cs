/*
 * Shows a group's menu once the group has loaded, and leaves the screen when that group is
 * removed. OnCreate sets up the view model from the intent's navigation parameters, wires the
 * layout, then subscribes. A non-null Group calls ShowSections, which asks the sections provider
 * for this activity's sections, passing the activity as the IGroupMenu whose IsAdmin, GroupName
 * and GoTo members the sections can use. The removal listener is kept until OnDestroy. The load
 * command runs last, after both subscriptions exist.
 */
using System;
using System.Reactive.Linq;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Widget;
using ReactiveUI;
using CaldaTia.Core;
using CaldaTia.Core.Extensions;
using CaldaTia.Core.Interfaces;
using CaldaTia.Core.MessageBusEvents;
using CaldaTia.Core.NavigationParameters;
using CaldaTia.Core.ViewModels.Groups;
using CaldaTia.Droid.Activities.Base;
using CaldaTia.Droid.Infrastructure;

namespace CaldaTia.Droid.Activities.Groups
{
    /// <summary>
    /// The group menu (AppPage.GroupMenu): once the group is loaded, the sections of
    /// GroupMenuSectionsProvider for it (this screen is their IGroupMenu), each entry running its
    /// view model's GoTo*. A deleted group takes the user back to the groups list.
    /// </summary>
    [Activity(Label = "Group menu", ScreenOrientation = ScreenOrientation.Portrait)]
    public class GroupMenuActivity : AppCompatActivityBase<GroupMenuViewModel>, IGroupMenu
    {
        private IDisposable _removedSubscription;

        public LinearLayout group_menu { get; set; }

        /// <summary>
        /// Both read Group, so before it loads IsAdmin is false and GroupName is null.
        /// </summary>
        public bool IsAdmin => ViewModel.Group?.Admin ?? false;

        public string GroupName => ViewModel.Group?.GroupName;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            // The view model and its navigation parameter are in place before base.OnCreate and
            // the layout wiring run.
            ViewModel = new GroupMenuViewModel();
            ViewModel.ReadNavigationParameter(new NavigationParameterStore(Intent));
            base.OnCreate(savedInstanceState);
            SetContentAndWireUp(Resource.Layout.activity_group_menu);

            this.WhenAnyValue(x => x.ViewModel.Group).WhereNotNull().Subscribe(_ => ShowSections());
            // The filter reads ViewModel.GroupId when each event arrives, so only this group's
            // removal reacts. The reaction aborts the current unit of work, then opens the groups
            // list with a fresh parameter.
            _removedSubscription = MessageBus.Current.Listen<MessageBusEvent>()
                .Where(e => e.Type == MessageBusEventType.RemovedGroup && e.Id == ViewModel.GroupId)
                .Subscribe(async _ =>
                {
                    await Environment.NavigationService.AbortUnitOfWork(null, true);
                    Environment.NavigationService.NavigateTo(AppPage.Groups, new GroupsNavigationParameter());
                });
            ViewModel.LoadCommand.ExecuteCommand();
        }

        private void ShowSections()
        {
            // Clearing first means a second Group value rebuilds the sections instead of adding
            // them again below the old ones.
            group_menu.RemoveAllViews();
            foreach (var section in IocCommon.GetGroupMenuSectionsProvider().GetSections(this))
            {
                group_menu.AddView(new TextView(this) { Text = section.Label });
                foreach (var item in section.Items)
                {
                    var entry = new TextView(this) { Text = item.Label };
                    // Each entry's click runs its own item's Action, because the foreach variable
                    // is a new one on each pass.
                    entry.Click += (s, e) => item.Action();
                    group_menu.AddView(entry);
                }
            }
        }

        protected override void OnDestroy()
        {
            // Ends the message-bus listener, so a later removal event cannot navigate for a
            // destroyed activity.
            _removedSubscription?.Dispose();
            base.OnDestroy();
        }

        public void GoToGroupSettings() => ViewModel.GoToGroupSettings();
        public void GoToAddMembers() => ViewModel.GoToAddMembers();
        public void GoToViewMembers() => ViewModel.GoToViewMembers();
        public void GoToRemoveMembers() => ViewModel.GoToRemoveMembers();
        public void GoToAddAdmins() => ViewModel.GoToAddAdmins();
        public void GoToRemoveAdmins() => ViewModel.GoToRemoveAdmins();
        public void GoToEditMuteSettings() => ViewModel.GoToEditMuteSettings();
        public void GoToTaskBoard() => ViewModel.GoToTaskBoard();
        public void GoToGroupFiles() => ViewModel.GoToGroupFiles();
        public void GoToGroupImages() => ViewModel.GoToGroupImages();
        public void ShowDeleteGroupAlert() => ViewModel.ShowDeleteGroupAlert.ExecuteCommand();
        public void GotoReportGroup() => ViewModel.GoToReportGroup();
    }
}
