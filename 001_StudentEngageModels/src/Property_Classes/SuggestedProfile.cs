namespace StudentEngage.Models.Property_Classes
{
    /// <summary>
    /// A person suggested to connect with: the MobileApi type (name, picture, user type, mutual
    /// connections) plus whether they are a member of staff.
    /// </summary>
    public class SuggestedProfile : MobileApi.SuggestedProfile
    {
        public bool StaffMember { get; set; }
    }
}
