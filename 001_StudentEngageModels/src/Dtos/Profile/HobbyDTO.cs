/*
 * Holds one hobby entry with a selection flag, used in the hobby list and in a profile's Hobbies.
 */
namespace StudentEngage.Models.Dtos.Profile
{
    public class HobbyDTO
    {
        public int Id { get; set; }

        public string Title { get; set; }

        public bool IsSelected { get; set; }
    }
}
