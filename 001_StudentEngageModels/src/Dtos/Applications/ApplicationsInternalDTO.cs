/*
 * Internal list of applications, converted element by element into ApplicationsDTO.
 */
namespace StudentEngage.Models.Dtos.Applications
{
    public class ApplicationsInternalDTO
    {
        public ApplicationInternalDTO[] Applications { get; set; }

        public ApplicationsDTO AsApplicationsDTO()
        {
            var item = new ApplicationsDTO();

            // Null Applications gives a result with null Applications; otherwise a same-length,
            // index-aligned array in which each source element must be non-null.
            if (this.Applications != null)
            {
                item.Applications = new ApplicationDTO[this.Applications.Length];
                for (var i = 0; i < this.Applications.Length; i++)
                {
                    item.Applications[i] = this.Applications[i].AsApplicationDTO();
                }
            }
            return item;
        }
    }
}
