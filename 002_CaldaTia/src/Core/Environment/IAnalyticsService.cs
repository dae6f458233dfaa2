/*
 * Declares operations to set or clear shared metadata and to track named events with optional
 * metadata.
 */
using System.Collections.Generic;

namespace CaldaTia.Core.Environment
{
    public interface IAnalyticsService
    {
        void AddCoreMetaDataItem(string key, string value);

        void ClearCoreMetaData();

        void TrackEvent(string eventName, Dictionary<string, string> eventMetadata = null);
    }
}
