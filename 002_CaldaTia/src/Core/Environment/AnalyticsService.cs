/*
 * Sends named analytics events through App Center Analytics, attaching a shared set of core
 * metadata to each one. A single lazily created instance holds that metadata, which
 * AddCoreMetaDataItem and ClearCoreMetaData change. TrackEvent merges the metadata into each event
 * and drops blank event names.
 */
using System;
using System.Collections.Generic;
using Microsoft.AppCenter.Analytics;

namespace CaldaTia.Core.Environment
{
    public sealed class AnalyticsService
    {
        /// <summary>
        /// Lazy&lt;T&gt; in its default thread-safe mode builds one instance on the first read of
        /// Instance, and every later read returns that same object.
        /// </summary>
        private static readonly Lazy<AnalyticsService> instance = new(() =>
        {
            return new AnalyticsService();
        });

        public static AnalyticsService Instance
        {
            get { return instance.Value; }
        }

        //---| Private Fields |-----------------------------------------------//
        private readonly Dictionary<string, string> coreMetadata = new();

        //---| Construct |----------------------------------------------------//
        private AnalyticsService()
        {
        }

        //---| Public Methods |-----------------------------------------------//
        public void AddCoreMetaDataItem(string key, string value)
        {
            // Inserts or overwrites, so the last value wins: adding "user"="a" then "user"="b"
            // leaves "b".
            if (!coreMetadata.ContainsKey(key))
            {
                coreMetadata.Add(key, value);
            }
            else
            {
                coreMetadata[key] = value;
            }
        }

        public void ClearCoreMetaData()
        {
            coreMetadata.Clear();
        }

        public void TrackEvent(string eventName, Dictionary<string, string> eventMetadata = null)
        {
            if (!String.IsNullOrWhiteSpace(eventName))
            {
                if (eventMetadata != null)
                {
                    // Core entries are added into the caller's own dictionary, so it is changed.
                    // Keys it already holds keep their event-specific values.
                    foreach (var key in coreMetadata)
                    {
                        if (!eventMetadata.ContainsKey(key.Key))
                        {
                            eventMetadata.Add(key.Key, key.Value);
                        }
                    }
                    Analytics.TrackEvent(eventName, eventMetadata);
                }
                else
                {
                    // With no event metadata, the core dictionary itself is passed, and null is
                    // passed when it is empty.
                    if (coreMetadata.Count > 0)
                    {
                        Analytics.TrackEvent(eventName, coreMetadata);
                    }
                    else
                    {
                        Analytics.TrackEvent(eventName, null);
                    }
                }
            }
        }
    }
}
