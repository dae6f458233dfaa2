/*
 * Analytics front end. InitialiseAsync takes the app version and optional core metadata, and
 * AddCoreMetaDataItem adds more pairs. User details are added asynchronously or removed, and
 * events and exceptions are tracked with optional string metadata.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace CaldaTia.Core.Services.AnalyticsService;

public interface IAnalyticsService
{
    Task InitialiseAsync(string versionNumber, Dictionary< string, string> coreMetaData = null);
    void SetSessionId();
    Task AddUserInformationAsync();
    void RemoveUserInformation();
    void AddCoreMetaDataItem(string key, string value);
    void TrackEvent(string eventName, Dictionary<string, string> eventMetadata = null);
    void TrackException(System.Exception exception, IDictionary<string, string> exceptionMetaData = null);
}
