/*
 * Named views; None is first and so the default value.
 */
namespace CaldaTia.Shared;

public enum EdgeViewNames
{
    None, 
    Benefits,
    Groups,
    Pages,
    Events,
    ThingsToDo,
    Enquiries,
    Applications,
    SupportHub
}
