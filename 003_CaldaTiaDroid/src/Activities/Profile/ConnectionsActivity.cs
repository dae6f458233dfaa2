/*
 * Shows a profile's connections in a list backed directly by the view model's Connections
 * collection. A tap on a row runs OpenProfileCommand for the item at that position. Status tabs
 * are added only when IsCurrentProfileId is true; otherwise the tab strip is hidden. The chosen
 * tab is written to PagerIndex, and the filter text is bound both ways to SearchText. Every
 * OnResume after the first calls Reload.
 */
using System;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using ReactiveUI;
using StudentEngage.Models.Dtos.Profile;
using CaldaTia.Core.ViewModels.Connections;
using CaldaTia.Droid.Activities.Base;
using CaldaTia.Droid.Activities.Main;
using CaldaTia.Droid.Infrastructure;
using CaldaTia.Droid.Infrastructure.CustomViews;
using CaldaTia.Localization.Resources;

namespace CaldaTia.Droid.Activities.Profile
{
    /// <summary>
    /// A profile's connections (ConnectionsViewModel): on the user's own list, tabs by status
    /// (connected, pending, sent); a name filter; a row opens that person's profile.
    /// </summary>
    [Activity(Label = "Connections", ScreenOrientation = ScreenOrientation.Portrait)]
    public class ConnectionsActivity : AppCompatActivityBase<ConnectionsViewModel>
    {
        /// <summary>
        /// Marks that OnResume has run once, so the resume that follows OnCreate does not reload.
        /// </summary>
        private bool _resumedBefore;

        private EditText Filter => FindViewById<EditText>(Resource.Id.connections_filter);

        protected override void OnCreate(Bundle savedInstanceState)
        {
            // The view model is created before base.OnCreate, so it already exists while the base
            // class runs.
            ViewModel = new ConnectionsViewModel();
            base.OnCreate(savedInstanceState);
            SetContentAndWireUp(Resource.Layout.activity_connections);
            ViewModel.ReadNavigationParameter(new NavigationParameterStore(Intent));

            var list = FindViewById<RecyclerView>(Resource.Id.connections_list);
            list.SetLayoutManager(new LinearLayoutManager(this));
            // The tap handler looks up Connections[position] at tap time. Subscribe is needed
            // because a ReactiveCommand's Execute does nothing until it is subscribed.
            list.SetAdapter(new TabListAdapter<ApiConnectionDTO>(ViewModel.Connections, Resource.Layout.simple_text_list_tile,
                view => new TextRowHolder(view, position => ViewModel.OpenProfileCommand.Execute(ViewModel.Connections[position]).Subscribe()),
                (holder, item, position) => ((TextRowHolder)holder).Text.Text = item.DisplayName));

            var tabs = FindViewById<AccessibleTabLayout>(Resource.Id.connections_tabs);
            if (ViewModel.IsCurrentProfileId)
            {
                foreach (var title in new[] { AppResources.Connected, AppResources.connections_pending_title, AppResources.Sent })
                    tabs.AddTab(tabs.NewTab().SetText(title));
                // The saved PagerIndex is selected before the TabSelected handler is attached, so
                // this selection does not write back. The null check skips an index outside 0 to
                // 2.
                tabs.GetTabAt(ViewModel.PagerIndex)?.Select();
                // Tab positions follow the titles above: 0 connected, 1 pending, 2 sent.
                tabs.TabSelected += (s, e) => ViewModel.PagerIndex = e.Tab.Position;
            }
            else
            {
                tabs.Visibility = Android.Views.ViewStates.Gone;
            }

            this.Bind(ViewModel, vm => vm.SearchText, v => v.Filter.Text);
        }

        /// <summary>Coming back (from a profile whose connection changed) shows the list afresh.</summary>
        protected override void OnResume()
        {
            base.OnResume();
            // Trace: opening runs OnCreate then OnResume, which only sets the flag. Returning from
            // a profile resumes again, and that call reloads.
            if (_resumedBefore)
                ViewModel.Reload();
            _resumedBefore = true;
        }
    }
}
