/*
 * Stores settings as string key/value rows through DataAccess. SettingsHelper's static methods
 * forward to one StandardSettingsManager, created once in the static constructor, which writes a
 * Setting row per key and reads its Value back. The SettingKey overloads use key.ToString() as the
 * string key.
 */
using Newtonsoft.Json;
using SQLite;
using CaldaTia.Core.Environment;

namespace CaldaTia;

public class Setting
{
    [PrimaryKey]
    public string Key { get; set; }

    public string Value { get; set; }

    /// <summary>
    /// Parses Value as JSON, so it only works for rows whose Value holds JSON text.
    /// </summary>
    public T GetValue<T>() => JsonConvert.DeserializeObject<T>(Value);
}

public static class SettingsHelper
{
    private static readonly ISettingsManager SettingsManager;

    static SettingsHelper()
    {
        SettingsManager = new StandardSettingsManager();
    }

    public static void Set(SettingKey key, string value)
    {
        SettingsManager.Set(key.ToString(), value);
    }

    public static void Set(string key, string value)
    {
        SettingsManager.Set(key, value);
    }

    public static string Get(string key)
    {
        return SettingsManager.Get(key);
    }

    public static string Get(SettingKey key)
    {
        return SettingsManager.Get(key.ToString());
    }
}

internal class StandardSettingsManager : ISettingsManager
{
    public void Set(string key, string value)
    {
        DataAccess.SetSetting(new Setting
        {
            Key = key,
                Value = value
        });
    }

    public string Get(string key)
    {
        // The ?. returns null instead of throwing when GetSetting yields no row object.
        return DataAccess.GetSetting(key)?.Value;
    }
}
