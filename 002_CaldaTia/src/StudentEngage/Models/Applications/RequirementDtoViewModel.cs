/*
 * Read-only view model that copies a requirement's ID and description from its DTO once, at
 * construction.
 */
using ReactiveUI;

namespace StudentEngage.Models.Applications
{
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
}
