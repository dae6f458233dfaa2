/*
 * Outer wrapper of a StudentView reply; InfoObject holds Base64-encoded JSON.
 */
namespace CaldaTia.Core.Network;

public class StudentViewResponse
{
	public string PersonGuid { get; set; }
	public string InfoType { get; set; }
	public string InfoObject { get; set; }
}
