/*
 * Values are explicit from 0 to 6, so reordering members keeps their numbers.
 */
namespace CaldaTia.Core
{
    public enum SearchType
    {
        All = 0,
        Users = 1,
        Groups = 2,
        Pages = 3,
        Events = 4,
        Benefit = 5,
        Todo = 6,
    }
}
