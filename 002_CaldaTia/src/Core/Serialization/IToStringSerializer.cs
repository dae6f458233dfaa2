namespace CaldaTia.Core.Serialization;

/// <summary>
/// Turns an object into its string form.
/// </summary>
public interface IToStringSerializer : ISerializer<string>
{
}
