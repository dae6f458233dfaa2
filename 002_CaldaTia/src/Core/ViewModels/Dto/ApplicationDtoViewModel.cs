/*
 * Turns an application DTO into display data. Scalar fields are copied once, and each nested list
 * is mapped into an observable collection of child view models. Course is the first mapped course,
 * Packages the courses flagged as packages, and SectionedEvents a grouped view of Events that is
 * built lazily on first read. Date strings and the combined status text are computed on each read.
 */
using System;
using System.Linq;
using CaldaTia.Core.Extensions;
using CaldaTia.Core.ViewModels.Base;
using CaldaTia.Core.ViewModels.Dto.General;
using System.Collections.ObjectModel;
using StudentEngage.Models.Dtos.Applications;
using CaldaTia.Core.Helper;

namespace CaldaTia.Core.ViewModels.Dto
{
    public class ApplicationDtoViewModel : MappedViewModel<ApplicationDtoViewModel, ApplicationDTO>
    {
        #region Public Properties

        public string SmsApplicationId { get; }
        public DateTime? RaisedDateTime { get; }
        public string Status { get; }

        public DateTime? EntryPointDate { get; }
        public string ApplyRoute { get; }
        public string ApplicantCategory { get; }
        public string AttendanceMode { get; }
        public string Outcome { get; }

        /// <summary>
        /// Null when the DTO has no courses, because Courses is then empty.
        /// </summary>
        public CourseDtoViewModel Course => Courses?.FirstOrDefault();

        public bool IsPackagesVisible { get; }

        public ExternalLinkDtoViewModel Link { get; }

        public ObservableCollection<CourseDtoViewModel> Courses { get; set; }

        public ReadOnlyObservableCollection<CourseDtoViewModel> Packages { get; set; }

        public ObservableCollection<OfferDtoViewModel> Offers { get; set; }
        public ObservableCollection<EventDtoViewModel> Events { get; set; }
        public ObservableCollection<FurtherActionDtoViewModel> FurtherActions { get; set; }

        public string RaisedDateTimeDisplay => RaisedDateTime.ToDateString();

        public string EntryPointDateDisplay => EntryPointDate.ToDateString();

        /// <summary>
        /// Cache for SectionedEvents; it stays null until the property is first read.
        /// </summary>
        public ReadOnlyObservableCollection<EventDtoViewModel> _sectionedEvents;
        public ReadOnlyObservableCollection<EventDtoViewModel> SectionedEvents
        {
            get
            {
                // Built only once, from whatever Events holds at first read. Each group header is
                // a new EventDtoViewModel made from the event's start date, or from
                // DateTime.MinValue when StartTime is null. Ordering uses DateTimeHelper.Compare
                // on StartTime.
                if (_sectionedEvents is null)
                {
                    _sectionedEvents = new ReadOnlyObservableCollection<EventDtoViewModel>(Events)
                        .ToSectionedList(x => new EventDtoViewModel(x.StartTime?.Date ?? DateTime.MinValue),
                            x => x.StartTime,
                            (x, y) => DateTimeHelper.Compare(x.StartTime, y.StartTime));
                }

                return _sectionedEvents;
            }
        }

        /// <summary>
        /// For example, Status "Submitted" and Outcome "Offer" give "Submitted / Offer", and an
        /// empty or null Outcome gives just "Submitted".
        /// </summary>
        public string ApplicationStatusAndResponse => $"{Status}{(!string.IsNullOrEmpty(Outcome) ? $" / {Outcome}" : string.Empty)}";

        #endregion

        public ApplicationDtoViewModel(ApplicationDTO a)
        {
            SmsApplicationId = a.SmsApplicationId;
            RaisedDateTime = a.RaisedDateTime;
            Status = a.Status;
            EntryPointDate = a.EntryPointDate;
            ApplyRoute = a.ApplyRoute;
            ApplicantCategory = a.ApplicantCategory;
            AttendanceMode = a.AttendanceMode;
            Outcome = a.Outcome;
            Link = ExternalLinkDtoViewModel.Create(a.Link);

            // Each collection starts empty and is replaced only when its DTO list is present, so
            // Courses, Offers, Events and FurtherActions are never null after construction.
            Courses = new ObservableCollection<CourseDtoViewModel>();
            if (a.Course is not null)
            {
                Courses = new ObservableCollection<CourseDtoViewModel>(a.Course.Select(x => new CourseDtoViewModel(x)));
                // A snapshot of the package courses taken here; Packages stays null when the DTO
                // has no course list.
                Packages = new ReadOnlyObservableCollection<CourseDtoViewModel>(new ObservableCollection<CourseDtoViewModel>(Courses.Where(x => x.IsPackage)));
            }

            Offers = new ObservableCollection<OfferDtoViewModel>();
            if (a.Offer is not null)
            {
                Offers = new ObservableCollection<OfferDtoViewModel>(a.Offer.Select(x => new OfferDtoViewModel(x)));
            }

            Events = new ObservableCollection<EventDtoViewModel>();
            if (a.Events is not null)
            {
                Events = new ObservableCollection<EventDtoViewModel>(a.Events.Select(x => new EventDtoViewModel(x)));
            }

            FurtherActions = new ObservableCollection<FurtherActionDtoViewModel>();
            if (a.FurtherActions is not null)
            {
                FurtherActions = new ObservableCollection<FurtherActionDtoViewModel>(a.FurtherActions.Select(x => new FurtherActionDtoViewModel(x)));
            }

            // A null Packages makes the comparison false, so the flag is false when there is no
            // course list and also when no course is a package.
            IsPackagesVisible = Packages?.Count > 0;
        }
    }
}
