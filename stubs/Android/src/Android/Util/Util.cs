// Stand-in for Android.Util (Mono.Android): IAttributeSet, DisplayMetrics (a fixed xhdpi screen),
// TypedValue, ComplexUnitType, Log (written to standard error).
using System;

namespace Android.Util
{
    public interface IAttributeSet
    {
    }

    public enum DisplayMetricsDensity { Default = 160, Xhigh = 320 }

    public class DisplayMetrics : Java.Lang.Object
    {
        /// <summary>The density every screen here has (xhdpi: 1 dp = 2 px).</summary>
        public const float DefaultDensity = 2f;

        public float Density { get; set; } = DefaultDensity;
        public DisplayMetricsDensity DensityDpi { get; set; } = DisplayMetricsDensity.Xhigh;
        public float ScaledDensity { get; set; } = DefaultDensity;
        public float Xdpi { get; set; } = 320;
    }

    public enum ComplexUnitType { Px = 0, Dip = 1, Sp = 2, Pt = 3, In = 4, Mm = 5 }

    public class TypedValue : Java.Lang.Object
    {
        public static float ApplyDimension(ComplexUnitType unit, float value, DisplayMetrics metrics) => unit switch
        {
            ComplexUnitType.Px => value,
            ComplexUnitType.Dip => value * metrics.Density,
            ComplexUnitType.Sp => value * metrics.ScaledDensity,
            ComplexUnitType.Pt => value * metrics.Xdpi / 72f,
            ComplexUnitType.In => value * metrics.Xdpi,
            ComplexUnitType.Mm => value * metrics.Xdpi / 25.4f,
            _ => value
        };
    }

    public static class Log
    {
        public static int Debug(string tag, string msg) => Write("D", tag, msg);

        /// <summary>Host: whether log lines are written to standard error (default true).</summary>
        public static bool Enabled { get; set; } = true;

        private static int Write(string level, string tag, string msg)
        {
            if (Enabled) Console.Error.WriteLine($"{level}/{tag}: {msg}");
            return 0;
        }
    }
}
