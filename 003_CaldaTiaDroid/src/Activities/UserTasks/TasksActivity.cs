/*
 * Shows the tasks screen's zero state and switches between a list and a chart. The empty texts are
 * set once, and IsZeroStateViewVisible and ViewState are bound one way to the views. The switch
 * button runs SwitchTabCommand. The zero-state layout is bound apart from the list and the chart,
 * so it can show alongside whichever of them is visible.
 */
using System;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Widget;
using ReactiveUI;
using CaldaTia.Core;
using CaldaTia.Core.Extensions;
using CaldaTia.Core.ViewModels.Tasks;
using CaldaTia.Droid.Activities.Base;
using CaldaTia.Droid.Infrastructure.Extensions;

namespace CaldaTia.Droid.Activities.UserTasks
{
    /// <summary>My tasks (AppPage.Tasks): the zero state, and the switch between the list and the chart.</summary>
    [Activity(Label = "Tasks", ScreenOrientation = ScreenOrientation.Portrait)]
    public class TasksActivity : AppCompatActivityBase<TasksViewModel>
    {
        public LinearLayout tasks_empty { get; set; }
        public TextView tasks_empty_title { get; set; }
        public TextView tasks_empty_description { get; set; }
        public Button tasks_switch { get; set; }
        public ListView tasks_list { get; set; }
        public LinearLayout tasks_chart { get; set; }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            // Created before base.OnCreate, so the view model exists during the base setup.
            ViewModel = new TasksViewModel();
            base.OnCreate(savedInstanceState);
            SetContentAndWireUp(Resource.Layout.activity_tasks);

            tasks_empty_title.Text = ViewModel.EmptyViewTitle;
            tasks_empty_description.Text = ViewModel.EmptyViewDescription;
            this.OneWayBind(ViewModel, vm => vm.IsZeroStateViewVisible, v => v.tasks_empty.Visibility, v => v.ToVisibility());
            // The button's label is the current state's enum name as ToString gives it, not a
            // localised string.
            this.OneWayBind(ViewModel, vm => vm.ViewState, v => v.tasks_switch.Text, state => state.ToString());
            // Every state except Chart shows the list, and only Chart shows the chart, so these
            // two bindings keep exactly one of the two visible.
            this.OneWayBind(ViewModel, vm => vm.ViewState, v => v.tasks_list.Visibility, state => (state != TasksViewState.Chart).ToVisibility());
            this.OneWayBind(ViewModel, vm => vm.ViewState, v => v.tasks_chart.Visibility, state => (state == TasksViewState.Chart).ToVisibility());
            tasks_switch.Click += (s, e) => ViewModel.SwitchTabCommand.ExecuteCommand();
        }
    }
}
