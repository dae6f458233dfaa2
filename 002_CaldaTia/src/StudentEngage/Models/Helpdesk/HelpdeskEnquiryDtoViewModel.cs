/*
 * Read-only view model of a helpdesk enquiry built from its DTO. Its actions and category are
 * wrapped in their own view models, and it adds derived values for sorting and display.
 */
using System;
using System.Linq;
using ReactiveUI;
using ReactiveUI.Legacy;
using StudentEngage.Models.General;
using CaldaTia;
using CaldaTia.Core.ViewModels.Base;

namespace StudentEngage.Models.Helpdesk
{
    public class HelpdeskEnquiryDtoViewModel : MappedViewModel<HelpdeskEnquiryDtoViewModel, HelpdeskEnquiryDTO>
    {
        public ReactiveList<HelpdeskEnquiryActionDtoViewModel> Actions { get; }

        public string Advisor { get; }

        public CategoryDtoViewModel Category { get; }

        public DateTime? CreatedDateTime { get; }

        public string EnquiryId { get; }

        public DateTime? LastUpdated { get; }

        public string Message { get; }

        public string Status { get; }

        public string Subject { get; }

        /// <summary>
        /// Prefers the last action's date (MinValue if that action had none), then LastUpdated,
        /// then CreatedDateTime, then MinValue. An empty Actions list falls through to LastUpdated.
        /// </summary>
        public DateTime OrderingDate => Actions?.LastOrDefault()?.ActionDate ?? LastUpdated ?? CreatedDateTime ?? DateTime.MinValue;

        public string CreatedDateDisplay => CreatedDateTime.ToDateAtTimeString();

        /// <summary>
        /// Message of the first action not made by the enquirer, or null when no such action
        /// exists.
        /// </summary>
        public string FirstAnswer => Actions?.FirstOrDefault(a => !a.IsEnquirierAction)?.Message;

        /// <summary>
        /// First character of Advisor as text; an empty advisor gives the "\0" character as a
        /// string, and a null advisor gives null.
        /// </summary>
        public string AdvisorInitial => Advisor?.FirstOrDefault().ToString();
 
        /// <summary>
        /// Strips leading zeros: "000123" gives "123" and "000" gives an empty string. EnquiryId
        /// must not be null.
        /// </summary>
        public string IdEnquiry => EnquiryId.TrimStart(char.Parse("0"));

        public HelpdeskEnquiryDtoViewModel(HelpdeskEnquiryDTO e)
        {
            // e.Actions and e.Category are read without checks, so both must be set.
            Actions = new ReactiveList<HelpdeskEnquiryActionDtoViewModel>(e.Actions.Select(a => new HelpdeskEnquiryActionDtoViewModel(a)));
            Advisor = e.Advisor;
            Category = new CategoryDtoViewModel(e.Category);
            CreatedDateTime = e.CreatedDateTime;
            EnquiryId = e.EnquiryId;
            LastUpdated = e.LastUpdated;
            Message = e.Message;
            Status = e.Status;
            Subject = e.Subject;
        }
    }
}
