/*
 * Redraws on every ViewState change. A load error shows the server-error message, the list state
 * adds one goal row per item, and any other state leaves the screen empty.
 */
using System;
using Android.App;
using Android.Content.PM;
using Android.OS;
using ReactiveUI;
using CaldaTia.Core.ViewModels.StudyGoal;
using CaldaTia.Droid.Views;
using CaldaTia.Localization.Resources;

namespace CaldaTia.Droid.Activities.StudentView
{
    /// <summary>My study goals, open ones first.</summary>
    [Activity(Label = "Study goals", ScreenOrientation = ScreenOrientation.Portrait)]
    public class StudyGoalsActivity : StudentViewActivityBase<StudyGoalsViewModel>
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            OnCreate(savedInstanceState, new StudyGoalsViewModel());
            this.WhenAnyValue(x => x.ViewModel.ViewState).Subscribe(state =>
            {
                Clear(state == StudyGoalsViewState.LoadingError ? AppResources.ErrorRetrievingServerData : null);
                // Goal rows get no tap action, and each item view is built with Details passed in.
                if (state == StudyGoalsViewState.ShowStudyGoalsList)
                    foreach (var goal in ViewModel.Items)
                        AddRow(new StudyGoalItemView(goal, this, Details).View);
            });
        }
    }
}
