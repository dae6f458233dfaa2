namespace StudentEngage.Models
{
    /// <summary>
    /// No [Flags] attribute, although All is 63. Printing a combined value shows a number rather
    /// than names.
    /// </summary>
    public enum LuceneSearchableType
    {
        Profile = 1,
        Group = 2,
        UserPage = 4,
        Event = 8,
        Benefit = 16,
        ToDoItem = 32,

        All = Profile | Group | UserPage | Event | Benefit | ToDoItem,
        /// <summary>
        /// Names the search screen uses for the values above.
        /// </summary>
        Everything = All,
        User = Profile,
        Page = UserPage,
        StudentBenefitPost = Benefit,
        TodoPost = ToDoItem
    }
}
