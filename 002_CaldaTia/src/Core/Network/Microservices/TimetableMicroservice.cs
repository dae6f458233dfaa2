/*
 * Timetable client that requests entries between two dates and registers the user for timetable
 * notifications, both through the base request path.
 */
using CaldaTia.Core.Environment;
using StudentEngage.Models.Dtos.Timetable;

namespace CaldaTia.Core.Network.Microservices;

public class TimetableMicroservice : EdgeBaseService
{
    protected override SettingKey MicroserviceKey => SettingKey.TimetableMicroServiceUrl;

	public async Task<TimetablesDTO> GetTimetableAsync(DateTime startDate, DateTime endDate, bool includeCurrentOccurring)
    {
        var from = startDate.AsUrlParameter();
        var to = endDate.AsUrlParameter();

        // The bool prints as "True" or "False" in the query string.
        var path = $"/api/timetable?fromTime={from}&toTime={to}&includeCurrentOccurring={includeCurrentOccurring}";

        return await ExecuteRequestAsync<TimetablesDTO>(path, HttpMethod.Get);
    }

	/// <summary>
	/// Sends a PUT with no body; the outcome is only tracked, not returned.
	/// </summary>
	public async Task RegisterForTimetableNotificationsAsync()
	{
		await ExecuteRequestWithNoResultAsync("/api/timetable/registeruser", HttpMethod.Put);
	}
}
