/*
 * A filled self-registration form for one institution: its fields plus the chosen password.
 */
using System.Collections.Generic;

namespace StudentEngage.Models.Dtos.SelfRegistration
{
    public class RegistrationFormDTO
    {
        #region Property Methods
        public int InstitutionId { get; set; }
        public IEnumerable<RegistrationFieldDTO> Fields { get; set; }
        public string Password { get; set; }
        #endregion
    }
}
