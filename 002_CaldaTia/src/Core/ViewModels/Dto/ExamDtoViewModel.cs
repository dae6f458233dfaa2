using System;
using System.Collections.ObjectModel;
using System.Linq;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using StudentEngage.Models.Dtos.Exams;
using CaldaTia.Droid.ViewModels.Dto.StudyRoute;
using CaldaTia.Localization.Resources;

namespace CaldaTia.Core.ViewModels.Dto
{
    /// <summary>
    /// One exam of the student. An exam counts as finished once it has a grade or an achieved
    /// date; its favourite flag is kept per SmsExamsId.
    /// </summary>
    public class ExamDtoViewModel : ReactiveObject, IFavoritable
    {
        public string SmsExamsId { get; }
        public string Id => SmsExamsId;
        public string ExamName { get; }
        public string ExamCode { get; }
        public string ExamType { get; }
        public StudentEngage.Models.Exams.ExamCourseDTO Course { get; }
        public ILocationDtoViewModel Location { get; }
        public string Seat { get; }
        public DateTime? DateTime { get; }
        public DateTime? StartTime { get; }
        public DateTime? EndTime { get; }
        public string Grade { get; }
        public DateTime? DateTimeAchieved { get; }

        /// <summary>The support needs arranged for the exam.</summary>
        public ObservableCollection<SupportNeedRequirementDtoViewModel> Requirements { get; }

        [Reactive] public bool IsFavorite { get; set; }

        public bool IsFinished => !string.IsNullOrEmpty(Grade) || DateTimeAchieved.HasValue;

        /// <summary>
        /// 100 once finished, otherwise 0.
        /// </summary>
        public int Progress => IsFinished ? 100 : 0;

        /// <summary>
        /// The grade when there is one, otherwise Pending.
        /// </summary>
        public string StatusText => !string.IsNullOrEmpty(Grade) ? Grade : AppResources.Pending;

        /// <summary>
        /// "09:00 - 11:00"; one time alone when only one is known, empty when neither is.
        /// </summary>
        public string StartToEndTimeString
        {
            get
            {
                var start = StartTime?.ToString("HH:mm");
                var end = EndTime?.ToString("HH:mm");
                if (start != null && end != null)
                {
                    return $"{start} - {end}";
                }

                return start ?? end ?? string.Empty;
            }
        }

        public ExamDtoViewModel(ExamDTO e)
        {
            SmsExamsId = e.SmsExamsId;
            ExamName = e.ExamName;
            ExamCode = e.ExamCode;
            ExamType = e.ExamType;
            Course = e.Course;
            Seat = e.Location?.Seat;
            Location = LocationDtoViewModel.Create(e.Location, e.Location?.Room);
            DateTime = e.DateTime;
            StartTime = e.StartTime;
            EndTime = e.EndTime;
            Grade = e.Grade;
            DateTimeAchieved = e.DateTimeAchieved;
            Requirements = new ObservableCollection<SupportNeedRequirementDtoViewModel>((e.SupportNeedsRequirements ?? new StudentEngage.Models.Applications.SupportNeedRequirementDTO[0])
                .Select(s => new SupportNeedRequirementDtoViewModel(new StudentEngage.Models.Dtos.Applications.SupportNeedRequirementDTO { SmsSupportNeedsId = s.SmsSupportNeedsId, Description = s.Description })));
        }
    }
}
