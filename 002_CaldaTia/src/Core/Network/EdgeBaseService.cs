/*
 * Base for microservice clients. Before each request it makes sure the service URLs are in
 * settings, fetching them from the first premises' OpenID settings when any is blank. It then gets
 * an access token and reads the URL setting the subclass names. One private method builds the
 * client, joins the URL and dispatches on the HTTP verb; the public wrappers turn failures into
 * tracked exceptions. AccessToken and MicroserviceUrl are instance state, overwritten on every
 * request.
 */
using System.Net;
using Newtonsoft.Json;
using StudentEngage.Models.Dtos.Authentication;
using CaldaTia.Core.Environment;
using CaldaTia.Core.Extensions;

namespace CaldaTia.Core.Network;

public abstract class EdgeBaseService
{
	internal EdgeTokenDTO AccessToken { get; set; }
	protected string MicroserviceUrl { get; set; }

	/// <summary>
	/// Subclasses override this to pick the setting that holds their base URL; the base value is
	/// the enum default.
	/// </summary>
	protected virtual SettingKey MicroserviceKey => default;

	public async Task CheckEdgeConfigurationAsync()
	{
		var edgeApi = SettingsHelper.Get(SettingKey.EdgeApiUrl);
		var engageMicroservice = SettingsHelper.Get(SettingKey.EngageMicroserviceUrl);
		var timetableMicroservice = SettingsHelper.Get(SettingKey.TimetableMicroServiceUrl);
		var studentSupportMicroservice = SettingsHelper.Get(SettingKey.StudentSupportMicroserviceUrl);
        var nativeClient = SettingsHelper.Get(SettingKey.NativeClient);

        // If any one of the five settings is blank, all five are refetched and overwritten
        // together.
        if (string.IsNullOrWhiteSpace(edgeApi) ||
			string.IsNullOrWhiteSpace(engageMicroservice) ||
			string.IsNullOrWhiteSpace(timetableMicroservice) ||
			string.IsNullOrWhiteSpace(nativeClient) ||
			string.IsNullOrWhiteSpace(studentSupportMicroservice))
		{
			var defaultInstitution = AppEnvironment.Current.Premises.FirstOrDefault();
			// With no premises, or a null result from the call below, the settings stay as they
			// were.
			if (defaultInstitution != null)
			{
				var openIdSettings = await AppEnvironment.Current.TorrarelApi.GetOpenIdSettings(defaultInstitution.Id);
				if (openIdSettings is not null)
				{
					SettingsHelper.Set(SettingKey.EdgeApiUrl, openIdSettings.EdgeApiUrl);
					SettingsHelper.Set(SettingKey.EngageMicroserviceUrl, openIdSettings.EngageMicroserviceUrl);
					SettingsHelper.Set(SettingKey.TimetableMicroServiceUrl, openIdSettings.TimetableMicroserviceUrl);
					SettingsHelper.Set(SettingKey.StudentSupportMicroserviceUrl, openIdSettings.StudentSupportMicroserviceUrl);
					SettingsHelper.Set(SettingKey.NativeClient, openIdSettings.NativeClient);
				}
			}
		}
	}

	private async Task<bool> CheckEdgeEnvironmentAsync()
	{
		await CheckEdgeConfigurationAsync();

		AccessToken = await AppEnvironment.Current.AccessTokenService.GetAccessTokenAsync();

		// A null token stops the request; the caller turns this into a 401 response.
		if (AccessToken == null)
			return false;

		MicroserviceUrl = SettingsHelper.Get(MicroserviceKey);

		return true;
	}

	/// <summary>
	/// Failures, including a null response, are tracked rather than thrown back to the caller.
	/// </summary>
	public async Task ExecuteRequestWithNoResultAsync(string requestPath, HttpMethod method, HttpContent content = null)
	{
		var response = await ExecuteRequestAsync(requestPath, method, content);

		if (response == null || !response.IsSuccessStatusCode)
		{
			var errorMessage =
				$"Microservice Error: An error has occurred calling {requestPath} with error: {response?.StatusCode} - {response?.ReasonPhrase}";
			AppEnvironment.Current.AnalyticsService.TrackException(new HttpRequestException(errorMessage));
		}
	}

	/// <summary>
	/// Returns the deserialized body on success. On a failing status, a null response or an
	/// exception it tracks the error and returns default(T), which is null for the arrays and DTOs
	/// used here.
	/// </summary>
	public async Task<T> ExecuteRequestAsync<T>(string requestPath, HttpMethod method, HttpContent content = null)
	{
		try
		{
			var response = await ExecuteRequestAsync(requestPath, method, content);

			if (response != null && response.IsSuccessStatusCode)
			{
				return JsonConvert.DeserializeObject<T>(await response.Content.ReadAsStringAsync());
			}

			var errorMessage =
				$"Microservice Error: An error has occurred calling {requestPath} with error: {response?.StatusCode} - {response?.ReasonPhrase}";
			AppEnvironment.Current.AnalyticsService.TrackException(new HttpRequestException(errorMessage));
		}
		catch (Exception ex)
		{
			AppEnvironment.Current.AnalyticsService.TrackException(ex);
		}

		return default(T);
	}

	private async Task<HttpResponseMessage> ExecuteRequestAsync(string requestPath, HttpMethod method, HttpContent content = null)
	{
		HttpResponseMessage response = null;

		try
		{
			// This synthetic 401 reaches the public wrappers as an unsuccessful response.
			if (!await CheckEdgeEnvironmentAsync())
				return new HttpResponseMessage(HttpStatusCode.Unauthorized);

			// A blank URL is reported but does not stop the request; the URL built below is then
			// just requestPath.
			if (string.IsNullOrWhiteSpace(MicroserviceUrl))
			{
				AppEnvironment.Current.AnalyticsService.TrackException(
                    new ArgumentNullException(MicroserviceKey + " is empty"));
			}

			var client = new HttpClient();
			client.AddDefaultRequestHeaders(AccessToken);

			// TrimEnd keeps exactly one slash at the join, e.g. a base ending in "/" plus
			// "/api/links" gives one slash between them.
			var url = MicroserviceUrl?.TrimEnd('/') + requestPath;

			// Only GET, PUT, POST and DELETE are sent, and content is used only by PUT and POST.
			// Any other verb leaves response null, which callers treat as a failure.
			switch (method.Method)
			{
				case "GET":
					response = await client.GetAsync(url);
					break;
				case "PUT":
					response = await client.PutAsync(url, content);
					break;
				case "POST":
					response = await client.PostAsync(url, content);
					break;
				case "DELETE":
					response = await client.DeleteAsync(url);
					break;
			}
		}
		catch (Exception ex)
		{
			AppEnvironment.Current.AnalyticsService.TrackException(ex);
		}

		return response;
	}
}
