/*
 * Parses JSON text into the requested type. It uses array parsing only when the very first
 * character is '[', and does no trimming first.
 */
using Newtonsoft.Json.Linq;

namespace CaldaTia.Core.Serialization
{
    public class StringToJsonDeserializer : IFromStringDeserializer
    {
        public Q Deserialize<Q>(string qToDeserialize)
        {
            if (qToDeserialize.StartsWith("["))
            {
                return JArray.Parse(qToDeserialize).ToObject<Q>();
            }

            return JObject.Parse(qToDeserialize).ToObject<Q>();
        }
    }
}
