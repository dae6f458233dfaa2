/*
 * Read-only copy of the category ID and message text of a new helpdesk enquiry DTO.
 */
using ReactiveUI;

namespace StudentEngage.Models.Helpdesk
{
    public class EnquiryCreationDtoViewModel : ReactiveObject
    {
        public string CategoryID { get; }

        public string Message { get; }

        public EnquiryCreationDtoViewModel(EnquiryCreationDTO e)
        {
            CategoryID = e.CategoryID;
            Message = e.Message;
        }
    }
}
