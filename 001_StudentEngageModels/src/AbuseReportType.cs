namespace StudentEngage.Models
{
    /// <summary>
    /// No explicit values, so the order sets the stored numbers. Only add new members at the end.
    /// </summary>
    public enum AbuseReportType
    {
        User,
        ProfilePost,
        GroupPost,
        UserPagePost,
        UserPagePostComment,
        Group,
        UserPage
    }
}
