/*
 * Converts any object into the serialized form T.
 */
using System;

namespace CaldaTia.Core.Serialization;

public interface ISerializer<T>
{
    T Serialize(Object objectToSerialize);
}
