/*
 * Study goal states; Pending is first and so the default value.
 */
namespace CaldaTia.Droid.ViewModels.Dto;

public enum StudyGoalsType { Pending, Done }
