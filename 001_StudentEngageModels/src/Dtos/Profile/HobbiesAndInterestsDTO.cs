/*
 * Wraps a list of hobby entries so the list travels as one object.
 */
namespace StudentEngage.Models.Dtos.Profile
{
    using System.Collections.Generic;

    public class HobbiesAndInterestsDTO
    {
        public List<HobbyDTO> HobbiesAndInterests { get; set; }
    }
}
