using System.Collections.Generic;
using StudentEngage.Models.Attributes;
using StudentEngage.Models.Base_Classes;

namespace StudentEngage.Models.Dtos.Connections
{
    /// <summary>
    /// One page of a profile's connections with the given statuses.
    /// </summary>
    public class ConnectionsDTO : PagedResponseDTO
    {
        [PagedData]
        public List<MobileApi.ConnectionDto> Connections { get; set; } = new List<MobileApi.ConnectionDto>();
    }
}
