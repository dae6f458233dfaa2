using System;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using StudentEngage.Models.Dtos.MicroServices.StudentSupport;

namespace CaldaTia.Core.ViewModels.Dto
{
    /// <summary>
    /// One enquiry category a new enquiry can be logged under; IsSelected marks the student's pick.
    /// </summary>
    public class LogEnquiryDtoViewModel : ReactiveObject
    {
        public Guid EnquiryCategoryId { get; }

        public string Label { get; }

        [Reactive] public bool IsSelected { get; set; }

        public LogEnquiryDtoViewModel(EnquiryDto e)
        {
            EnquiryCategoryId = e.EnquiryCategoryId;
            Label = e.Label;
        }
    }
}
