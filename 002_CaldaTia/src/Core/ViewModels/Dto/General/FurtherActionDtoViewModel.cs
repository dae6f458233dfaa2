/*
 * Copies a FurtherActionDTO's id, action type, description, raised and completed dates and status
 * into get-only properties in the constructor, so the view model does not change after it is
 * built.
 */
using System;
using ReactiveUI;
using StudentEngage.Models.Dtos.Applications;

namespace CaldaTia.Core.ViewModels.Dto.General
{
    /// <summary>
    /// A further action the applicant is asked to take, read-only.
    /// </summary>
    public class FurtherActionDtoViewModel : ReactiveObject
    {
        public string SmsActionId { get; }

        public string ActionType { get; }

        public string Description { get; }

        public DateTime? RaisedDateTime { get; }

        /// <summary>
        /// Null when the DTO carries no completion date; nothing here fills one in.
        /// </summary>
        public DateTime? CompletedDateTime { get; }

        public string Status { get; }

        public FurtherActionDtoViewModel(FurtherActionDTO a)
        {
            SmsActionId = a.SmsActionId;
            ActionType = a.ActionType;
            Description = a.Description;
            RaisedDateTime = a.RaisedDateTime;
            CompletedDateTime = a.CompletedDateTime;
            Status = a.Status;
        }
    }
}
