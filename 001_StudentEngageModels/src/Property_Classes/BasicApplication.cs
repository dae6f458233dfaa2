namespace StudentEngage.Models.Property_Classes
{
    /// <summary>
    /// An application as the home screen lists it (id, course name, status): the MobileApi type
    /// under the namespace the app imports.
    /// </summary>
    public class BasicApplication : MobileApi.BasicApplication
    {
    }
}
