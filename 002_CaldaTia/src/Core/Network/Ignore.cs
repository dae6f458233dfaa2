/*
 * Empty class with no members or behaviour.
 */
namespace CaldaTia.Core.Network;

public class Ignore
{
}
