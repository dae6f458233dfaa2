/*
 * Newtonsoft.Json converter that lets a member typed as IEnumerable<IApiConnection> be read, by
 * deserialising the JSON into a concrete List<ApiConnection>.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using ZalvoVik.Domain.MobileApp.Profiles;

namespace CaldaTia.Domain
{
    public class ApiConnectionConverter : JsonConverter
    {
        public override bool CanConvert(System.Type objectType)
        {
            // Matches only that exact interface type, not list or array declarations.
            return objectType == typeof(IEnumerable<IApiConnection>);
        }

        public override object ReadJson(JsonReader reader, System.Type objectType, object existingValue, JsonSerializer serializer)
        {
            return serializer.Deserialize<List<ApiConnection>>(reader);
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            // The runtime value is a concrete collection, never the interface type itself, so
            // CanConvert rejects it and this call does not re-enter the converter.
            serializer.Serialize(writer, value);
        }
    }
}
