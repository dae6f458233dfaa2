/*
 * Contract for a string-keyed settings store with typed set and get, a presence check and removal.
 */
using System;

namespace CaldaTia.Core.Environment
{
    public interface ISmallSettings
    {
        void Set<T>(string key, T value);

        T Get<T>(string key);

        bool ContainsKey(string key);

        void RemoveKey(string key);
    }
}
