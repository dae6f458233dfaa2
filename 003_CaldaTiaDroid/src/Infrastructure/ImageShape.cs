/*
 * Shapes an image can take, optionally circular with a border.
 */
namespace CaldaTia.Droid.Infrastructure
{
    public enum ImageShape
    {
        Circular, Inherit, CircularWithPrimaryBorder, CircularWithSecondaryBorder
    }
}
