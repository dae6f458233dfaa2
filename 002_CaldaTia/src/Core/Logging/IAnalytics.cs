/*
 * Analytics contract. It records named events with optional string attributes or with a single
 * key-value pair. It logs handled and unhandled exceptions with a message, and it can be closed.
 */
using System;
using System.Collections.Generic;

namespace CaldaTia.Core.Logging
{
    public interface IAnalytics
    {
        void Close();

        void AddUnhandledExceptionEvent(Exception ex, string message);

        void AddHandledExceptionEvent(Exception ex, string message);

        void AddEvent(string eventName, Dictionary<string, string> attributes = null);

        void AddEvent(string eventName, string key, string value);
    }
}
