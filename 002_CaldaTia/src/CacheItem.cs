/*
 * Holds one SQLite row whose primary key is Key and whose Value is compact JSON, written by
 * SetValue and read back by GetValue<T>.
 */
using Newtonsoft.Json;
using SQLite;

namespace CaldaTia;

public class CacheItem
{
    public CacheItem()
    {
    }

    public CacheItem(string key, object value)
    {
        Key = key;
        SetValue(value);
    }

    [PrimaryKey]
    [Indexed] public string Key { get; set; }

    public string Value { get; set; }

    public void SetValue<T>(T v) => Value = JsonConvert.SerializeObject(v, Formatting.None);
    public T GetValue<T>() => JsonConvert.DeserializeObject<T>(Value);
}
