/*
 * One field on a self-registration form: its name, label, entered value and an optional character
 * limit.
 */
namespace StudentEngage.Models.Dtos.SelfRegistration
{
    public class RegistrationFieldDTO
    {
        #region Property Methods
        public string Name { get; set; }
        public string DisplayLabel { get; set; }
        public string Value { get; set; }
        public int? CharacterLimit { get; set; }
        #endregion
    }
}
