/*
 * Read-only view model that copies a support need's ID and description from its DTO once, at
 * construction, without later refresh.
 */
using ReactiveUI;

namespace StudentEngage.Models.Applications
{
    public class SupportNeedRequirementDtoViewModel : ReactiveObject
    {
        public string SmsSupportNeedsId { get; }

        public string Description { get; }

        public SupportNeedRequirementDtoViewModel(SupportNeedRequirementDTO s)
        {
            SmsSupportNeedsId = s.SmsSupportNeedsId;
            Description = s.Description;
        }
    }
}
