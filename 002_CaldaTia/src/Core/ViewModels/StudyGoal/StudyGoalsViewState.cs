namespace CaldaTia.Core.ViewModels.StudyGoal;

/// <summary>
/// Default None comes before the first load; Loading while a load runs.
/// </summary>
public enum StudyGoalsViewState { None, LoadingError, ShowStudyGoalsList, Loading }
