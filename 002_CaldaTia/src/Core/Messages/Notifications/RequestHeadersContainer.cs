/*
 * Holds header name-value pairs with case-insensitive names; setting an existing name, in any
 * casing, replaces its value instead of adding a duplicate.
 */
using System;
using System.Collections.Generic;

namespace CaldaTia.Core.Messages.Notifications
{
    public class RequestHeadersContainer
    {
        private readonly Dictionary<string, string> _keyValuesCollection = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);


        public IEnumerable<KeyValuePair<string, string>> KeyValues => _keyValuesCollection;

        public void AddValue(string key, string value)
        {
            _keyValuesCollection[key] = value;
        }
    }
}
