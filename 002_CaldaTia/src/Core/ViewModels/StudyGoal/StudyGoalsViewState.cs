namespace CaldaTia.Core.ViewModels.StudyGoal;

/// <summary>
/// Default None comes before the first load.
/// </summary>
public enum StudyGoalsViewState { None, LoadingError, ShowStudyGoalsList}
