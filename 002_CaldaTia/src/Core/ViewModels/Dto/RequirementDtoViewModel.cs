/*
 * Holds two small read-only views of application event data, a requirement and a support need.
 * Each copies an id and a description from its DTO in the constructor.
 */
using ReactiveUI;
using StudentEngage.Models.Dtos.Applications;

namespace CaldaTia.Core.ViewModels.Dto
{
    /// <summary>
    /// One requirement of an application event.
    /// </summary>
    public class RequirementDtoViewModel : ReactiveObject
    {
        public string SmsRequirementsId { get; }

        public string Description { get; }

        public RequirementDtoViewModel(RequirementDTO r)
        {
            SmsRequirementsId = r.SmsRequirementsId;
            Description = r.Description;
        }
    }

    /// <summary>
    /// One support need of an application event.
    /// </summary>
    public class SupportNeedRequirementDtoViewModel : ReactiveObject
    {
        public string SmsSupportNeedsId { get; }

        public string Description { get; }

        /// <summary>
        /// ExamDtoViewModel builds this from the other SupportNeedRequirementDTO type by copying
        /// its id and description into this namespace's DTO first.
        /// </summary>
        public SupportNeedRequirementDtoViewModel(SupportNeedRequirementDTO s)
        {
            SmsSupportNeedsId = s.SmsSupportNeedsId;
            Description = s.Description;
        }
    }
}
