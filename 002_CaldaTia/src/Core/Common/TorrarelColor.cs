/*
 * Holds four integer properties, A, R, G and B, each freely settable.
 */
namespace CaldaTia.Core.Common
{
    public class TorrarelColor
    {
        public int A { get; set; }

        public int R { get; set; }

        public int G { get; set; }

        public int B { get; set; }
    }
}
