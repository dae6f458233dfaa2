/*
 * Page as listed to admins, with archive flag and code; PageAdmins is held as one string.
 */
using System;

namespace StudentEngage.Models.Dtos.AdminPages
{
    public class AdminPageDTO
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Image { get; set; }
        public DateTime CreatedOn { get; set; }
        public bool Archived { get; set; }
        public string PageAdmins { get; set; }
        public string PageCode { get; set; }
    }
}
