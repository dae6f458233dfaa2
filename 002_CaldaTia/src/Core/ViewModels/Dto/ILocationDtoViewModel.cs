/*
 * Read-only location data for display: campus, description, five address lines, room and post
 * code, with latitude and longitude both nullable.
 */
namespace CaldaTia.Core.ViewModels.Dto;

public interface ILocationDtoViewModel
{
    string SmsStudyLocationId { get; }
    string CampusName { get; }
    string Description { get; }
    string AddressLine1 { get; }
    string AddressLine2 { get; }
    string AddressLine3 { get; }
    string AddressLine4 { get; }
    string AddressLine5 { get; }
    string Room { get; }
    string PostCode { get; }
    double? Latitude { get; }
    double? Longitude { get; }
}
