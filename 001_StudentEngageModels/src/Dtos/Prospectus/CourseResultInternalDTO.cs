/*
 * Internal wrapper for a ProspectusInternalDTO; AsCourseResultDTO converts the prospectus and
 * wraps it in the public CourseResultDTO.
 */
namespace StudentEngage.Models.Dtos.Prospectus
{
    public class CourseResultInternalDTO
    {
        #region Properties
        public ProspectusInternalDTO Prospectus { get; set; }
        #endregion

        #region Methods
        public CourseResultDTO AsCourseResultDTO()
        {
            return new CourseResultDTO
            {
                Prospectus = Prospectus.AsProspectusDTO()
            };
        }
        #endregion
    }
}
