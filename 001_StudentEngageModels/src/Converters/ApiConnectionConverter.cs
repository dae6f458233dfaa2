/*
 * Json.NET converter that reads a sequence of connection interfaces from JSON by building concrete
 * connection DTOs.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using StudentEngage.Models.Dtos.Profile;
using StudentEngage.Models.Interfaces;
using System;
using System.Collections.Generic;

namespace StudentEngage.Models.Converters
{
    public class ApiConnectionConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType)
        {
            // Matches only the exact declared type IEnumerable<IApiConnection>, not lists or
            // arrays of it.
            return objectType == typeof(IEnumerable<IApiConnection>);
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            // Interfaces cannot be instantiated, so elements become ApiConnectionDTO; any existing
            // value is replaced.
            return serializer.Deserialize<List<ApiConnectionDTO>>(reader);
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            // Writing is handed to the serializer unchanged.
            serializer.Serialize(writer, value);
        }
    }
}
