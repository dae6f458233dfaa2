/*
 * Json.NET converter that reads a sequence of comment interfaces from JSON by building concrete
 * comment DTOs.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using StudentEngage.Models.Dtos.Posts;
using StudentEngage.Models.Interfaces;
using System;
using System.Collections.Generic;

namespace StudentEngage.Models.Converters
{
    public class ApiCommentConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType)
        {
            // Matches only the exact declared type IEnumerable<IApiComment>, not lists or arrays
            // of it.
            return objectType == typeof(IEnumerable<IApiComment>);
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            // Interfaces cannot be instantiated, so elements become ApiCommentDTO; any existing
            // value is replaced.
            return serializer.Deserialize<List<ApiCommentDTO>>(reader);
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            // Writing is handed to the serializer unchanged.
            serializer.Serialize(writer, value);
        }
    }
}
