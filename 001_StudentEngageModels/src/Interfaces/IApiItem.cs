/*
 * Minimal contract for anything identified by an integer ID.
 */
namespace StudentEngage.Models.Interfaces
{
    public interface IApiItem
    {
        int ID { get; set; }
    }
}
