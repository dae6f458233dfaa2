/*
 * Read-only helpdesk category view model that copies the call centre ID and name, plus the
 * category ID and name, from its DTO once.
 */
using ReactiveUI;
using StudentEngage.Models.General;
using CaldaTia.Core.ViewModels.Base;

namespace StudentEngage.Models.Helpdesk
{
    public class CategoryDtoViewModel : ReactiveObject
    {
        public string CallCentreID { get; }

        public string CallCentreName { get; }

        public string CategoryID { get; }

        public string Category { get; }

        /// <summary>
        /// c must not be null; HelpdeskEnquiryDtoViewModel passes its enquiry's category straight
        /// in.
        /// </summary>
        public CategoryDtoViewModel(CategoryDTO c)
        {
            CallCentreID = c.CallCentreID;
            CallCentreName = c.CallCentreName;
            CategoryID = c.CategoryID;
            Category = c.Category;
        }
    }
}
