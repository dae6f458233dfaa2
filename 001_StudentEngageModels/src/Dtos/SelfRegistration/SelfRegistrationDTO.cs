/*
 * Self-registration data for one institution, exposed as ISelfRegistrationData: name, email,
 * password and a description.
 */
using StudentEngage.Models.Interfaces;

namespace StudentEngage.Models.Dtos.SelfRegistration
{
    public class SelfRegistrationDTO : ISelfRegistrationData
    {
        #region Property Methods
        public int InstitutionId { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string Email { get; set; }

        public string Password { get; set; }

        public string Description { get; set; }
        /// <summary>
        /// DescriptionEnabled is a separate flag kept beside Description.
        /// </summary>
        public bool DescriptionEnabled { get; set;}
        #endregion
    }
}
