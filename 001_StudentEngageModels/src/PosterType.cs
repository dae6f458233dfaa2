namespace StudentEngage.Models
{
    /// <summary>
    /// Profile is 0, so it is the default.
    /// </summary>
    public enum PosterType
    {
        Profile,
        Page
    }
}
