/*
 * Describes an item whose integer ID can be both read and set.
 */
namespace CaldaTia.Interfaces
{
    public interface IApiItem
    {
        int ID { get; set; }
    }
}
