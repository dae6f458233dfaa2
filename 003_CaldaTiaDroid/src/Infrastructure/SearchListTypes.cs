/*
 * Filters for search results, either all results or a single kind.
 */
namespace CaldaTia.Droid.Infrastructure
{
    public enum SearchListTypes
    {
        All, Users, Benefits, Groups, Events, ThingsToDo, Pages
    }
}
