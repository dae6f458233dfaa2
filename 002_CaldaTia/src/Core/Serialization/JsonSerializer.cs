
/*
 * Offers both serializer interfaces through one object. It delegates to a JSON serializer and a
 * JSON deserializer, each created once and shared through static fields.
 */
namespace CaldaTia.Core.Serialization
{
    public class JsonSerializer : IToStringSerializer, IFromStringDeserializer
    {
        private static readonly StringToJsonDeserializer StringToJsonDeserializer = new StringToJsonDeserializer();
        private static readonly JsonToStringSerializer JsonToStringSerializer = new JsonToStringSerializer();

        public string Serialize(object objectToSerialize)
        {
            return JsonToStringSerializer.Serialize(objectToSerialize);
        }

        public Q Deserialize<Q>(string qToDeserialize)
        {
            return StringToJsonDeserializer.Deserialize<Q>(qToDeserialize);
        }
    }
}
