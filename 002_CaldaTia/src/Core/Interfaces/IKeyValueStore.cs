/*
 * Key-value store contract. Backup saves any object under a token, and Restore reads it back
 * typed, optionally with a default. RemoveKey returns a bool.
 */
using System;

namespace CaldaTia.Core.Interfaces
{
    public interface IKeyValueStore
    {
        void Backup(string token, Object value);

        T Restore<T>(string token);

        T Restore<T>(string token, T defaultValue);

        bool ContainsKey(string token);

        bool RemoveKey(string token);
    }
}
