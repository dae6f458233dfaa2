/*
 * Holds only None, whose value 0 is also the enum's default.
 */
namespace CaldaTia.Core
{
	public enum AppWebPage
	{
		None
	}
}
