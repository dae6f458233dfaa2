/*
 * Sends usage telemetry through one shared Application Insights client, which stays null until
 * InitialiseAsync finds a configured instrumentation key. Initialisation stamps the client context
 * with the app version, a fresh session id, the signed-in user's id read from the access token,
 * and the caller's global properties. Every other method checks the client first, so calls made
 * before initialisation, or with no key, do nothing.
 */
using CaldaTia.Core.Extensions;
using Microsoft.ApplicationInsights;
using Microsoft.ApplicationInsights.Channel;
using Microsoft.ApplicationInsights.Extensibility;
using StudentEngage.Models.Dtos.Authentication;
using System;
using System.Collections.Generic;
using System.IdentityModel.Tokens.Jwt;
using System.Linq;
using System.Threading.Tasks;
using CaldaTia.Core.Environment;

namespace CaldaTia.Core.Services.AnalyticsService;

public sealed class ApplicationInsightsService : IAnalyticsService
{
    /// <summary>
    /// Lazy creation through the private constructor gives one instance per process, built on first
    /// access to Instance.
    /// </summary>
    private static readonly Lazy<ApplicationInsightsService> instance = new(() => new ApplicationInsightsService());

    private TelemetryClient? telemetryClient;

    public static ApplicationInsightsService Instance => instance.Value;

    private ApplicationInsightsService()
    {
    }

    public async Task InitialiseAsync(string versionNumber, Dictionary<string, string>? coreMetaData)
    {
        // Setup runs once; a later call leaves the existing client and its context unchanged.
        if (telemetryClient is null)
        {
            string? key = AppEnvironment.Current.Settings.InstrumentationKey;

            if (!string.IsNullOrEmpty(key))
            {
                TelemetryConfiguration telemetryConfiguration = new()
                {
                    ConnectionString = $"InstrumentationKey={key}",
                    TelemetryChannel = new InMemoryChannel()
                };

                telemetryClient = new TelemetryClient(telemetryConfiguration);

                telemetryClient.Context.Component.Version = versionNumber;

                SetSessionId();
                // Must follow the assignment of telemetryClient, because AddUserInformationAsync
                // returns early while it is null.
                await AddUserInformationAsync();

                coreMetaData?.ForAll(x => telemetryClient.Context.GlobalProperties.Add(x.Key, x.Value));
            }
        }
    }

    public void SetSessionId()
    {
        if (telemetryClient is not null)
        {
            telemetryClient.Context.Session.Id = Guid.NewGuid().ToString();
        }
    }

    public async Task AddUserInformationAsync()
    {
        // Sets the user id once per login: an id already present is kept, and
        // RemoveUserInformation clears it so a later call can set it again.
        if (telemetryClient is not null && telemetryClient.Context.User.Id is null && AppEnvironment.Current.IsEdgeAuth && AppEnvironment.Current.IsLoggedIn)
        {
            EdgeTokenDTO? accessToken = await AppEnvironment.Current.AccessTokenService.GetAccessTokenAsync();
            if (accessToken?.AccessToken is null)
                return;

            JwtSecurityToken jwtSecurityToken = new JwtSecurityTokenHandler().ReadJwtToken(accessToken.AccessToken);

            // The id is the edgePersonGUID claim's value; First throws if the token lacks that
            // claim.
            telemetryClient.Context.User.Id = jwtSecurityToken.Claims.First(claim => claim.Type == "edgePersonGUID").Value;
        }
    }

    public void RemoveUserInformation()
    {
        if (telemetryClient is not null)
        {
            telemetryClient.Context.User.Id = null;
        }
    }

    public void AddCoreMetaDataItem(string key, string value)
    {
        // Adds the key, or overwrites its value when the key already exists.
        if (telemetryClient is not null && !telemetryClient.Context.GlobalProperties.TryAdd(key, value))
        {
            telemetryClient.Context.GlobalProperties[key] = value;
        }
    }

    public void TrackEvent(string eventName, Dictionary<string, string>? eventMetadata = null)
    {
        // Blank or whitespace-only event names are dropped.
        if (!string.IsNullOrWhiteSpace(eventName))
        {
            telemetryClient?.TrackEvent(eventName: eventName, properties: eventMetadata);
        }
    }

    public void TrackException(Exception exception, IDictionary<string, string>? exceptionMetaData = null)
    {
        telemetryClient?.TrackException(exception, exceptionMetaData);
        // Flushing sends the exception now rather than waiting for the in-memory channel's next
        // batch.
        telemetryClient?.Flush();
    }
}
