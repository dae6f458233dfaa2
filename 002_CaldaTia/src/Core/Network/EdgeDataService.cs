/*
 * Reads Edge StudentView data. GetEdgeDataTask ensures the settings exist, gets a token and calls
 * the StudentView endpoint. It then decodes the body either as Base64 JSON wrapped in a
 * StudentViewResponse or as plain JSON. GetAvailability uses the plain form to turn the featureset
 * list into feature flags.
 */
using System.Net;
using System.Net.Http.Headers;
using System.Text;
using Newtonsoft.Json;
using StudentEngage.Models.Dtos.General;
using StudentEngage.Models.Dtos.Authentication;
using CaldaTia.Core.Environment;

namespace CaldaTia.Core.Network;

public class EdgeDataService : EdgeBaseService
{
	public async Task<HttpResponseMessage> GetStudentViewData(string accessToken, string infoType, string edgeUrl, string query = "")
	{
		var client = new HttpClient();

		client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

		// Only an exactly empty string skips the Authorization header.
		if (accessToken != "")
		{
			client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", accessToken);
		}

		// query is appended after "?" exactly as given, so any encoding must already be done by
		// the caller.
		if (!string.IsNullOrEmpty(query))
		{
			return await client.GetAsync(edgeUrl + "api/StudentView/" + infoType + "?" + query);
		}

		return await client.GetAsync(edgeUrl + "api/StudentView/" + infoType);
	}

	public async Task<AvailabilityDTO> GetAvailability()
	{
		var availabilityDto = new AvailabilityDTO();
		var availabilityData = new AvailableDataDTO();
		// On any failure GetEdgeDataTask hands back this same instance, so availableData is then
		// the freshly created object.
		var availableData = await GetEdgeDataTask(availabilityData, "featureset", false);
		if (availableData.InfoTypeList != null)
		{
			// Upper-casing makes matching case-insensitive, e.g. "Timetables" sets Timetable;
			// Prospectus is false whatever the list holds.
			var info = availableData.InfoTypeList.Select(t => t.InfoType.ToUpper()).ToList();

			availabilityDto = new AvailabilityDTO
			{
				Applications = info.Contains("APPLICATIONS"),
				Enquiries = info.Contains("ENQUIRIES"),
				Exams = info.Contains("EXAMS"),
				Prospectus = false,
				StudyGoals = info.Contains("STUDYGOALS"),
				StudyRoutes = info.Contains("STUDYROUTES"),
				Timetable = info.Contains("TIMETABLES")
			};
		}

		return availabilityDto;
	}

	/// <summary>
	/// Two-step decode: the outer JSON yields InfoObject, a Base64 string whose UTF-8 bytes are the
	/// JSON of T.
	/// </summary>
	public async Task<T> DecodeStudentViewEdgeResponse<T>(HttpResponseMessage resp)
	{
		var strResponse = await resp.Content.ReadAsStringAsync();
		var svResponse = JsonConvert.DeserializeObject<StudentViewResponse>(strResponse);
		var bytesMessage = Convert.FromBase64String(svResponse.InfoObject);

		var strMessage = Encoding.UTF8.GetString(bytesMessage);

		return JsonConvert.DeserializeObject<T>(strMessage);
	}


	/// <summary>
	/// Reads raw bytes and decodes them as UTF-8 before parsing, with no Base64 step.
	/// </summary>
	public async Task<T> DecodeSimpleEdgeResponse<T>(HttpResponseMessage resp)
	{
		var strResponse = await resp.Content.ReadAsByteArrayAsync();

		var strMessage = Encoding.UTF8.GetString(strResponse);

		return JsonConvert.DeserializeObject<T>(strMessage);
	}

	/// <summary>
	/// dto is both the fallback and the result: it comes back unchanged on a missing token, a
	/// failed status or an exception. A 404 counts as no data and is not tracked.
	/// </summary>
	public async Task<T> GetEdgeDataTask<T>(T dto, string objectName, bool isStudentView = true)
	{
		try
		{
			await CheckEdgeConfigurationAsync();
			var accessToken = await AppEnvironment.Current.AccessTokenService.GetAccessTokenAsync();
			HttpResponseMessage resp;

			if (accessToken == null)
			{
				resp = new HttpResponseMessage(HttpStatusCode.Unauthorized);
			}
			else
			{
				var edgeUrl = SettingsHelper.Get(SettingKey.EdgeApiUrl);
				resp = await GetStudentViewData(accessToken.AccessToken, objectName, edgeUrl);
			}

			if (resp.IsSuccessStatusCode)
			{
				if (isStudentView)
				{
					dto = await DecodeStudentViewEdgeResponse<T>(resp);
				}
				else
				{
					dto = await DecodeSimpleEdgeResponse<T>(resp);
				}
			}
			else
			{
				if (resp.StatusCode != HttpStatusCode.NotFound)
				{
					var message = $"An error has occurred getting Student View Data from Edge: {resp.StatusCode}";
					AppEnvironment.Current.AnalyticsService.TrackException(new HttpRequestException(message));
				}
			}
		}
		catch (Exception ex)
		{
			AppEnvironment.Current.AnalyticsService.TrackException(ex);
		}

		return dto;
	}
}
