namespace CaldaTia.Core.Serialization;

/// <summary>
/// Builds an object from its string form.
/// </summary>
public interface IFromStringDeserializer : IDeserializer<string>
{
}
