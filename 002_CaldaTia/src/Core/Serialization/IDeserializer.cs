/*
 * Converts a value of type T into any caller-chosen type Q.
 */
namespace CaldaTia.Core.Serialization;

public interface IDeserializer<T>
{
    Q Deserialize<Q>(T qToDeserialize);
}
