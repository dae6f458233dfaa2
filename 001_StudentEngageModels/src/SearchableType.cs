using System;

namespace StudentEngage.Models
{
    /// <summary>
    /// Flags. All is 63. The values match LuceneSearchableType one for one.
    /// </summary>
    [Flags]
    public enum SearchableType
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
        User = Profile,
        CampusGroup = Group,
        DiscoverPageArticles = UserPage,
        ToDo = ToDoItem
    }
}
