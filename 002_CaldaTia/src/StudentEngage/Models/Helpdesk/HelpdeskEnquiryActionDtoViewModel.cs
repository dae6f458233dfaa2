/*
 * Read-only view model of one helpdesk enquiry action, with value equality over all five copied
 * fields.
 */
using System;
using ReactiveUI;
using ReactiveUI.Legacy;
using CaldaTia.Core.ViewModels.Base;

namespace StudentEngage.Models.Helpdesk
{
    public class HelpdeskEnquiryActionDtoViewModel : MappedViewModel<HelpdeskEnquiryActionDtoViewModel, HelpdeskEnquiryActionDTO>, IEquatable<HelpdeskEnquiryActionDtoViewModel>
    {
        public string ActionCode { get; }

        public string ActionDescription { get; }

        public string Message { get; }

        public DateTime ActionDate { get; }

        public bool IsEnquirierAction { get; }

        public HelpdeskEnquiryActionDtoViewModel(HelpdeskEnquiryActionDTO a)
        {
            ActionCode = a.ActionCode; 
            ActionDescription = a.ActionDescription;
            Message =a.Message;
            // A missing action date becomes DateTime.MinValue, so the sort in
            // HelpdeskEnquiryDtoViewModel.OrderingDate and the equality check always have a value.
            ActionDate = a.ActionDate ?? DateTime.MinValue;
            IsEnquirierAction =a.IsEnquirierAction;
        }

        /// <summary>
        /// A null other gives false; the cast to object makes the null test a plain reference
        /// check. Otherwise the two are equal only when every field matches, with strings compared
        /// by ordinal value.
        /// </summary>
        public bool Equals(HelpdeskEnquiryActionDtoViewModel other)
        {
            if ((object)other == null) return false;
            return ActionCode == other.ActionCode &&
                   ActionDescription == other.ActionDescription &&
                   Message == other.Message &&
                   ActionDate == other.ActionDate &&
                   IsEnquirierAction == other.IsEnquirierAction;
        }
    }
}
