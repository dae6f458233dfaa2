using System.Globalization;
using System.Linq;
using ReactiveUI;
using StudentEngage.Models.Dtos.Prospectus;
using CaldaTia.Core.Common;
using CaldaTia.Core.ViewModels.Dto.General;

namespace CaldaTia.Core.ViewModels.Dto
{
    /// <summary>
    /// A course of an application. The records system sends the preference number and the package
    /// flag as strings; they are parsed once here.
    /// </summary>
    public class CourseDtoViewModel : ReactiveObject
    {
        public string SmsCourseId { get; }
        public string CourseCode { get; }
        public string Name { get; }
        public string Description { get; }
        public string Topic { get; }
        public string StartPeriod { get; }
        public string Duration { get; }
        public string QualificationName { get; }
        public string Requirements { get; }

        /// <summary>
        /// Null when the preference number is missing or not a number.
        /// </summary>
        public int? PreferenceNumber { get; }

        /// <summary>
        /// True for "true" (any case) or a non-zero number.
        /// </summary>
        public bool IsPackage { get; }

        public ExternalLinkDtoViewModel CourseDetailsLink { get; }

        public ILocationDtoViewModel Location { get; }

        /// <summary>
        /// Null when the course has no fee list.
        /// </summary>
        public DynamicList<FeesDtoViewModel, FeesDTO> Fees { get; }

        /// <summary>
        /// The sum of all fees in the current culture's currency; empty without fees.
        /// </summary>
        public string TotalFee { get; }

        public CourseDtoViewModel(CourseDTO c)
        {
            SmsCourseId = c.SmsCourseId;
            CourseCode = c.SmsCourseCode;
            Name = c.Name;
            Description = c.Description;
            Topic = c.Topic;
            StartPeriod = c.StartPeriod;
            Duration = c.Duration;
            QualificationName = c.QualificationName;
            Requirements = c.Requirements;

            PreferenceNumber = int.TryParse(c.PreferenceNumber, NumberStyles.Integer, CultureInfo.InvariantCulture, out var preference)
                ? preference
                : (int?)null;
            IsPackage = bool.TryParse(c.IsPackage, out var isPackage)
                ? isPackage
                : int.TryParse(c.IsPackage, NumberStyles.Integer, CultureInfo.InvariantCulture, out var packageNumber) && packageNumber != 0;

            CourseDetailsLink = ExternalLinkDtoViewModel.Create(c.CourseDetailsLink);
            Location = LocationDtoViewModel.Create(c.Location);

            if (c.Fees is not null)
            {
                Fees = new DynamicList<FeesDtoViewModel, FeesDTO>(x => new FeesDtoViewModel(x));
                Fees.ResetAndAddRange(c.Fees.Cast<FeesDTO>().ToList());
                TotalFee = c.Fees.Sum(x => x.Value).ToString("C", CultureInfo.CurrentCulture);
            }
            else
            {
                TotalFee = string.Empty;
            }
        }
    }
}
