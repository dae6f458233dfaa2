/*
 * Three image states; NotExists is 0 and the default value.
 */
namespace CaldaTia
{
    public enum EngageImageStatus
    {
        NotExists,
        SizeIsZero,
        SizeGreaterThanZero
    }
}
