/*
 * Copies one enquiry DTO into read-only properties, only in the constructor, with no conversion. A
 * later change to the enquiry on the server, such as a new Status or CanMessage, shows only once a
 * new view model is built from a new DTO.
 */
using System;
using ReactiveUI;
using StudentEngage.Models.Dtos.MicroServices.StudentSupport;

namespace CaldaTia.Core.ViewModels.Dto
{
    /// <summary>
    /// One of the student's own support enquiries, as the enquiry list shows it.
    /// </summary>
    public class SupportEnquiriesDtoViewModel : ReactiveObject
    {
        public Guid EnquiryId { get; }

        public string EnquiryNumber { get; }

        public string EnquiryCategory { get; }

        public string Status { get; }

        public DateTime LastModified { get; }

        public bool CanMessage { get; }

        public SupportEnquiriesDtoViewModel(EnquiryDetailDto e)
        {
            EnquiryId = e.EnquiryId;
            EnquiryNumber = e.EnquiryNumber;
            EnquiryCategory = e.EnquiryCategory;
            Status = e.Status;
            LastModified = e.LastModified;
            CanMessage = e.CanMessage;
        }
    }
}
