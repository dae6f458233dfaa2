/*
 * Internal study goals whose link is an ExternalLinkResourceDTO; AsStudyGoalsDTO gives the public
 * form.
 */
using Newtonsoft.Json.Serialization;
using StudentEngage.Models.Dtos.General;

namespace StudentEngage.Models.Dtos.StudyGoals
{
    public class StudyGoalsInternalDTO
    {
        #region Properties
        public StudyGoalDTO[] StudyGoals { get; set; }
        public ExternalLinkResourceDTO Link { get; set; }
        #endregion

        #region Methods
        /// <summary>
        /// The goals array is shared as it is. A null Link stays null through ?., and any other
        /// link is converted with AsExternalLink.
        /// </summary>
        public StudyGoalsDTO AsStudyGoalsDTO()
        {
            return new StudyGoalsDTO()
            {
                StudyGoals = StudyGoals,
                Link = Link?.AsExternalLink()
            };
        }
        #endregion

    }
}
