/*
 * Premises reference with an integer ID, a name and an image URL.
 */
namespace ZalvoVik.Domain.MobileApp.Premises
{
    public interface IApiPremises
    {
        int ID { get; set; }
        string Name { get; set; }
        string ImageURL { get; set; }
    }
}
