using System;
using ReactiveUI;
using StudentEngage.Models.Dtos.Enquiries;

namespace CaldaTia.Core.ViewModels.Dto
{
    /// <summary>
    /// One course enquiry the student made. Link opens the enquiry's page when the records system
    /// gives one.
    /// </summary>
    public class EnquiryDtoViewModel : ReactiveObject
    {
        public string SmsEnquiryId { get; }
        public string Type { get; }
        public DateTime? RaisedDateTime { get; }
        public string Status { get; }
        public string ResponseText { get; }
        public DateTime? ResponseDateTime { get; }
        public string MethodOfContact { get; }
        public string Description { get; }

        /// <summary>
        /// Null when the enquiry has no link.
        /// </summary>
        public StudentEngage.Models.General.ExternalLinkDtoViewModel Link { get; }

        public EnquiryDtoViewModel(EnquiryDTO e)
        {
            SmsEnquiryId = e.SmsEnquiryId;
            Type = e.Type;
            RaisedDateTime = e.RaisedDateTime;
            Status = e.Status;
            ResponseText = e.ResponseText;
            ResponseDateTime = e.ResponseDateTime;
            MethodOfContact = e.MethodOfContact;
            Description = e.Description;
            Link = StudentEngage.Models.General.ExternalLinkDtoViewModel.Create(e.Link);
        }
    }
}
