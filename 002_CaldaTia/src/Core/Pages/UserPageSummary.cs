/*
 * Carries a page's numeric id, its name and its image URL.
 */
using ZalvoVik.Domain;

namespace CaldaTia.Core.Pages
{
    public class UserPageSummary
    {
        public int Id { get; set; }

        public string ImageUrl { get; set; }

        public string Name { get; set; }
    }
}
