/*
 * Premises record: id, name and image.
 */
namespace StudentEngage.Models.Interfaces
{
    public interface IApiPremises
    {
        int ID { get; set; }
        string Name { get; set; }
        string ImageURL { get; set; }
    }
}
