/*
 * Stores settings in a persistent SQLite file and typed cache entries in a separate cache file,
 * with paths chosen per platform. Cache reads try an in-memory dictionary first, then the file,
 * and keep whatever they find in memory, including null. Cache writes update memory at once and
 * write the file on a background task. All file access and the wipe in DeleteDatabase share one
 * lock, and a generation counter lets the wipe drop writes queued before it.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Microsoft.Maui.Devices;
using SQLite;
using StudentEngage.Models.Dtos.General;
using StudentEngage.Models.Dtos.Institutions;
using CaldaTia.Core.Common;
using CaldaTia.Core.Environment;
using CaldaTia.Core.Helper;
using Galdaria.Common.Portable.Profiling;
using CaldaTia.Core.ViewModels.Dto.UserPermissionsAndInteractions;

namespace CaldaTia.Core.Environment
{
    public static class DataAccess
    {
        public static string DbPathPersistant;
        public static string DbPathCache;

        static DataAccess()
        {
            // On iOS both files sit in the Library folder beside Documents, with the cache under
            // Library/Caches; on other platforms both go in the user profile folder.
            if (DeviceInfo.Platform == DevicePlatform.iOS)
            {
                var documentsPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments);
                DbPathPersistant = Path.Combine(documentsPath, "..", "Library", "main.db3");
                DbPathCache = Path.Combine(documentsPath, "..", "Library", "Caches", "cache.db3");
            }
            else
            {
                DbPathPersistant =
                    Path.Combine(
                        System.Environment.GetFolderPath(System.Environment.SpecialFolder.UserProfile),
                        "main.db3");
                DbPathCache =
                    Path.Combine(
                        System.Environment.GetFolderPath(System.Environment.SpecialFolder.UserProfile),
                        "cache.db3");
            }
        }

        /// <summary>
        /// Maps a type to its key for the overloads that take no key. Only these three types are
        /// listed; any other type makes GetCacheKey throw KeyNotFoundException to the caller.
        /// </summary>
        private static readonly Dictionary<Type, string> CacheKeys = new Dictionary<Type, string>
        {
            {typeof(List<InstitutionDTO>), "ApiPremises"},
            {typeof(UserEdgeRoleDto), "UserEdgeRoleDto"},
            {typeof(AvailabilityDTO), "AvailabilityDTO"}
        };

        private static readonly object Locker = new object();

        /// <summary>
        /// Raised by DeleteDatabase. PutInCache checks its captured copy against this value before
        /// writing.
        /// </summary>
        private static int _cacheGeneration;

        /// <summary>
        /// A key that is present with a null value counts as a cached miss.
        /// </summary>
        private static readonly
            IDictionary<string, object> InMemoryCache = new ConcurrentDictionary<string, object>();

        /// <summary>
        /// Raises the generation and clears memory before deleting the files, so queued writes are
        /// dropped and memory cannot serve old values. Other failures are logged and swallowed.
        /// </summary>
        public static void DeleteDatabase()
        {
            lock (Locker)
            try
            {
                _cacheGeneration++;
                InMemoryCache.Clear();
                var cacheExists = File.Exists(DbPathCache);
                var persistantExists = File.Exists(DbPathPersistant);
                File.Delete(DbPathCache);
                File.Delete(DbPathPersistant);
                cacheExists = File.Exists(DbPathCache);
                persistantExists = File.Exists(DbPathPersistant);
            }
            catch (Exception ex)
            {
                Dbg.BreakAndLog(ex);
            }
        }

        public static void SetSetting(Setting setting)
        {
            lock (Locker)
                using (var conn = new SQLiteConnection(DbPathPersistant))
                {
                    // Creates the table on a fresh file. InsertOrReplace then overwrites any row
                    // that has the same key.
                    conn.CreateTable<Setting>();
                    conn.InsertOrReplace(setting);
                }
        }

        public static Setting GetSetting(string key)
        {
            lock (Locker)
                using (var conn = new SQLiteConnection(DbPathPersistant))
                {
                    conn.CreateTable<Setting>();
                    var setting = conn.Find<Setting>(key);
                    // For the owner profile and owner user role keys, a miss is retried under the
                    // name without the ID suffix; otherwise a miss returns null.
                    if (setting == null)
                    {
                        if (key == SettingKey.OwnerProfileID.ToString())
                        {
                            setting = conn.Find<Setting>("OwnerProfile");
                        }
                        else if (key == SettingKey.OwnerUserRoleID.ToString())
                        {
                            setting = conn.Find<Setting>("OwnerUserRole");
                        }
                        else if (key == SettingKey.OwnerTsandcsId.ToString())
                        {
                            setting = conn.Find<Setting>("OwnerTsandcsId");
                        }
                    }

                    return setting;
                }
        }


        private static string GetCacheKey<T>()
        {
            return CacheKeys[typeof(T)] ?? "";
        }

        public static T ReadCache<T>() where T : class
        {
            return ReadCache<T>(GetCacheKey<T>());
        }

        /// <summary>
        /// On failure the error is reported, the key is pinned to null in memory so later reads
        /// skip the file, and null is returned.
        /// </summary>
        public static T ReadCache<T>(String key) where T : class
        {
            try
            {
                return ReadCacheWithThrow<T>(key);
            }
            catch (Exception ex)
            {
                Dictionary<string, string> pairs = new()
                {
                    {"ReadCacheWithThrow.Key", key}
                };

                AppEnvironment.Current.AnalyticsService.TrackException(ex, pairs);
                InMemoryCache[key] = null;
                return default(T);
            }
        }

        public static T ReadCacheWithThrow<T>(string key) where T : class
        {
            if (InMemoryCache.ContainsKey(key))
            {
                return (T)InMemoryCache[key];
            }

            T value;
            lock (Locker)
            {
                using (var tester = new PerformanceTester("ReadCache " + key))
                    using (var conn = new SQLiteConnection(DbPathCache, true))
                    {
                        conn.CreateTable<CacheItem>();
                        // A missing row yields null. That null is still stored in memory below, so
                        // later reads of the key return null without opening the file until the
                        // key is written or the database is deleted.
                        value = conn.Find<CacheItem>(key)?.GetValue<T>();
                    }
            }

            InMemoryCache[key] = value;
            return value;
        }

        public static void PutInCache<T>(T value)
        {
            PutInCache(GetCacheKey<T>(), value);
        }

        public static void PutInCache<T>(String key, T value)
        {
            // Memory is updated synchronously so reads right after see the new value. The disk
            // write runs later on a background task under the same lock, unless a wipe came first.
            InMemoryCache[key] = value;
            // Example: the write captures generation 3. If DeleteDatabase runs before the task
            // takes the lock, the counter becomes 4 and the write is skipped.
            var generation = _cacheGeneration;
            Task.Run((() =>
            {
                lock (Locker)
                    if (generation == _cacheGeneration)
                    using (var tester = new PerformanceTester("PutInCache " + key))
                        using (var conn = new SQLiteConnection(DbPathCache, true))
                        {
                            conn.CreateTable<CacheItem>();
                            var item = new CacheItem(key, value);
                            conn.InsertOrReplace(item);
                        }
            }));
        }
    }
}
