using ReactiveUI;
using StudentEngage.Models;

namespace CaldaTia.Core.ViewModels.Dto
{
    /// <summary>
    /// A member of staff (a tutor of a course or class). Used by 003's tutor rows.
    /// </summary>
    public class StaffDtoViewModel : ReactiveObject
    {
        public string SmsStaffId { get; }

        public string Title { get; }

        public string Fullname { get; }

        /// <summary>
        /// The name after its title ("Dr Ann Lee"), or the name alone when there is no title.
        /// </summary>
        public string FullnameWithTitle => string.IsNullOrWhiteSpace(Title) ? Fullname : Title + " " + Fullname;

        public StaffDtoViewModel(StaffDTO s)
        {
            SmsStaffId = s.SmsStaffId;
            Title = s.Title;
            Fullname = s.Fullname;
        }
    }
}
