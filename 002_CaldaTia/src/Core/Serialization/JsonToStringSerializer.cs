/*
 * Turns any object into JSON text with Newtonsoft's default settings.
 */
using Newtonsoft.Json;

namespace CaldaTia.Core.Serialization
{
    public class JsonToStringSerializer : IToStringSerializer
    {
        public string Serialize(object objectToSerialize)
        {
            return JsonConvert.SerializeObject(objectToSerialize);
        }
    }
}
