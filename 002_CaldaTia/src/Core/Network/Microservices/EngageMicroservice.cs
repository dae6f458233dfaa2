/*
 * Engage client that points the shared base request path at the Engage URL setting and fetches
 * quick links and an instrumentation key.
 */
using StudentEngage.Models.Dtos.General;
using CaldaTia.Core.Environment;
using System.Net.Http;

namespace CaldaTia.Core.Network.Microservices;

public class EngageMicroservice : EdgeBaseService
{
	protected override SettingKey MicroserviceKey => SettingKey.EngageMicroserviceUrl;

	public async Task<StudentEngage.Models.Dtos.General.ExternalLinkDTO[]> GetQuickLinksAsync()
	{
		return await ExecuteRequestAsync<StudentEngage.Models.Dtos.General.ExternalLinkDTO[]>($"/api/profile/quicklinks", HttpMethod.Get);
	}

	/// <summary>
	/// The body is parsed as JSON, so the key must arrive as a JSON string.
	/// </summary>
	public async Task<string> GetAppInsightsInstrumentationKey()
	{
		return await ExecuteRequestAsync<string>($"/api/appinsights/instrumentationkey", HttpMethod.Get);
	}
}
