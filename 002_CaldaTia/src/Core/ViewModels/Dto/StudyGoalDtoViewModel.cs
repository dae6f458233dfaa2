using System;
using ReactiveUI;
using StudentEngage.Models;
using StudentEngage.Models.Dtos.StudyGoals;
using CaldaTia.Droid.ViewModels.Dto;
using CaldaTia.Localization.Resources;

namespace CaldaTia.Core.ViewModels.Dto
{
    /// <summary>
    /// One study goal. A goal is done once it has a completion date; the date shown is the
    /// completion date for a done goal and the date it is to be met by otherwise.
    /// </summary>
    public class StudyGoalDtoViewModel : ReactiveObject
    {
        public int SmsTaskId { get; }
        public string Name { get; }
        public string SmsCourseId { get; }
        public string CourseName { get; }
        public string Description { get; }
        public StaffDTO Staff { get; }
        public DateTime? ToBeMetByDateTime { get; }
        public DateTime? CompletedDateTime { get; }

        public bool IsCompleted => CompletedDateTime.HasValue;

        public StudyGoalsType Type => IsCompleted ? StudyGoalsType.Done : StudyGoalsType.Pending;

        public DateTime? DisplayDateTime => IsCompleted ? CompletedDateTime : ToBeMetByDateTime;

        /// <summary>
        /// The goal's state: "Done", or Pending while open.
        /// </summary>
        public string StatusDisplayString => IsCompleted ? StudyGoalsType.Done.ToString() : AppResources.Pending;

        /// <summary>
        /// The caption of the shown date: "Done" for the completion date, Due for the target date.
        /// </summary>
        public string CompletionStatusDisplayString => IsCompleted ? StudyGoalsType.Done.ToString() : AppResources.Due;

        public StudyGoalDtoViewModel(StudyGoalDTO g)
        {
            SmsTaskId = g.SmsTaskId;
            Name = g.Name;
            SmsCourseId = g.SmsCourseId;
            CourseName = g.CourseName;
            Description = g.Description;
            Staff = g.Staff;
            ToBeMetByDateTime = g.ParsedToBeMetByDateTime;
            CompletedDateTime = g.ParsedCompletedDateTime;
        }
    }
}
