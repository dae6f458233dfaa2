/*
 * Read-only view model that copies four string fields from a further-action DTO once, at
 * construction. Later changes to the DTO are not seen, and the DTO must not be null.
 */
using ReactiveUI;

namespace StudentEngage.Models.Applications
{
    public class FurtherActionDtoViewModel : ReactiveObject
    {
        public string SmsActionId { get; }

        public string ActionType { get; }

        public string Description { get; }

        public string Status { get; }

        public FurtherActionDtoViewModel(FurtherActionDTO a)
        {
            SmsActionId = a.SmsActionId;
            ActionType = a.ActionType;
            Description = a.Description;
            Status = a.Status;
        }
    }
}
