/*
 * Loads the student's study goals from the edge data service and shows them in a list keyed by
 * course and task. The load starts in the constructor, after subscriptions that map the load flags
 * to ViewState: loaded data shows the list, and an error shows LoadingError. Goals without a
 * completion date come first, ordered by their due date, followed by completed goals, most recent
 * completion first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Splat;
using StudentEngage.Models.Dtos.StudyGoals;
using CaldaTia.Core.Environment;
using CaldaTia.Core.Extensions;
using CaldaTia.Core.Helper;
using CaldaTia.Core.ViewModels.Base;
using CaldaTia.Core.ViewModels.Dto;
using CaldaTia.Localization.Resources;
using IObservableExtensions = CaldaTia.Core.Extensions.IObservableExtensions;

namespace CaldaTia.Core.ViewModels.StudyGoal
{
    public class StudyGoalsViewModel : LoadableListViewModelBase<StudyGoalDtoViewModel, StudyGoalDTO>
    {
        private StudyGoalsViewState _viewState;

        [Reactive]
        public StudyGoalsViewState ViewState
        {
            get
            {
                return _viewState;
            }

            set
            {
                this.RaiseAndSetIfChanged(ref _viewState, value);
            }
        }

        public StudyGoalsViewModel()
        {
            // The key joins course and task id with a dash, so course 5 with task 12 becomes
            // "5-12".
            SetUpDynamicData(identifier: x => x.SmsCourseId + "-" + x.SmsTaskId, converter: y => new StudyGoalDtoViewModel(y));
            TopLeftButtonState = TopLeftButtonState.Back;

            this.WhenAnyValue(x => x.ViewState)
                .Subscribe((viewState) =>
                {
                    // LoadingError has no case here, so the toolbar keeps whatever title it
                    // already had in that state.
                    switch (viewState)
                    {
                        case StudyGoalsViewState.Loading:
                        case StudyGoalsViewState.ShowStudyGoalsList:
                            ToolBarTitle = AppResources.StudyGoals;
                            break;
                    }
                });

            // Once IsDataLoaded passes the WhereTrue filter, the list state is shown.
            this.WhenAnyValue(x => x.IsDataLoaded)
                .WhereTrue()
                .Subscribe((loaded) =>
                {
                    ViewState = StudyGoalsViewState.ShowStudyGoalsList;
                });

            this.WhenAnyValue(x => x.IsErrored)
                .Where((error) => error is true)
                .Subscribe((error) =>
                {
                    ViewState = StudyGoalsViewState.LoadingError;
                });

            // Called last so the subscriptions above already observe the load's outcome.
            ExecuteLoadCommand();
        }

        protected override async Task<IEnumerable<StudyGoalDTO>> GetItemsAsync(CancellationToken ct)
        {
            try
            {
                var rawDTO = new StudyGoalsDTO();
                var goals = await AppEnvironment.Current.EdgeDataService.GetEdgeDataTask(rawDTO, "studygoals", true);
                // The first key puts open goals (0) before completed ones (1). Open goals then
                // sort ascending by due-date ticks, and a missing due date counts as 0, so those
                // come first. Completed goals use long.MaxValue minus the completion ticks, so a
                // later completion gives a smaller key: a goal completed today sorts before one
                // completed five days ago. A null result or null StudyGoals yields null.
                return goals?.StudyGoals?.OrderBy(x => x.ParsedCompletedDateTime.HasValue ? 1 : 0).ThenBy(x => x.ParsedCompletedDateTime.HasValue ? long.MaxValue - x.ParsedCompletedDateTime.Value.Ticks : x.ParsedToBeMetByDateTime?.Ticks ?? 0).ToList();
            }
            catch (System.Exception e)
            {
                // The error is logged and then rethrown, so the caller still receives the failure.
                this.Log().Error(e);
                throw;
            }
        }

        /// <summary>
        /// Always returns true.
        /// </summary>
        public bool GoBack()
        {
            return true;
        }

        private void DEBUG_AddFakeData(StudyGoalsDTO goals)
        {
            if (goals?.StudyGoals == null)
            {
                return;
            }

            goals.StudyGoals = DebugHelper.CreateCopies(goals.StudyGoals, 3).ToArray();
            for (var i = 0; i < goals.StudyGoals.Count(); i++)
            {
                var goal = goals.StudyGoals[i];
                goal.Name = $"{goal.Name} - [{i}]";
                if (i == 2)
                {
                    goal.Description = string.Empty;
                }

                if (i == 3)
                {
                    goal.CompletedDateTime = System.DateTime.Today.AddDays(-5);
                }

                if (i == 4)
                {
                    goal.CompletedDateTime = null;
                }
            }
        }
    }
}
