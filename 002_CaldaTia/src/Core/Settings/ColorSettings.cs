/*
 * Holds the app's colour palette as TorrarelColor values, each with R, G and B channels. Most
 * entries are read/write properties whose values come from outside this class, for example from
 * the settings XML that SettingsFactory deserializes into Settings.ColorSettings. A few entries
 * are get-only and return fixed RGB values in code. XmlSerializer ignores read-only properties, so
 * those fixed values cannot be overridden from the XML.
 */
using CaldaTia.Core.Common;

namespace CaldaTia.Core.Settings
{
    public class ColorSettings
    {
        /// <summary>
        /// Settable entries stay null until something assigns them, for example the matching
        /// element in the deserialized settings file. Any code that reads one should expect null if
        /// the source did not supply that colour.
        /// </summary>
        public TorrarelColor TorrarelColor1 { get; set; }
        public TorrarelColor TorrarelColor2 { get; set; }
        public TorrarelColor TorrarelColor3 { get; set; }
        /// <summary>
        /// Each read of an expression-bodied colour builds a new TorrarelColor. Changing R, G or B
        /// on the returned object does not affect the next read. This entry has the same channels
        /// (255, 255, 255) as White below, but the two are separate properties and can be changed
        /// independently.
        /// </summary>
        public TorrarelColor TopNavSearchbarBackground => new TorrarelColor { R = 255, G = 255, B = 255 };
        public TorrarelColor White => new TorrarelColor { R = 255, G = 255, B = 255 };
        public TorrarelColor Black => new TorrarelColor { R = 0, G = 0, B = 0 };
        public TorrarelColor DarkGreyText => new TorrarelColor { R = 51, G = 51, B = 51 };
        /// <summary>
        /// The fixed greys and tints below work the same way: a new object on each read, with
        /// channels given directly in code rather than from the settings source.
        /// </summary>
        public TorrarelColor ImagelListSeparatorColor => new TorrarelColor { R = 217, G = 225, B = 236 };
        public TorrarelColor DefaultButtonWithoutColor => new TorrarelColor { R = 146, G = 146, B = 146 };
        public TorrarelColor TabNavBarBackground { get; set; }
        public TorrarelColor TableViewBackground { get; set; }
        public TorrarelColor TableViewCellBackground { get; set; }
        public TorrarelColor TableViewCellTint { get; set; }
        public TorrarelColor FeedViewCellBackground { get; set; }
        public TorrarelColor DarkGrayBackGround { get; set; }
        public TorrarelColor RightMessageBubbleCellBackground { get; set; }
        public TorrarelColor LeftMessageBubbleCellBackground { get; set; }
        public TorrarelColor LeftMessageBubbleBackground { get; set; }
        public TorrarelColor RightMessageBubbleText { get; set; }
        public TorrarelColor LeftMessageBubbleText { get; set; }
        public TorrarelColor ButtonImage { get; set; }
        public TorrarelColor PostBorder { get; set; }
        public TorrarelColor CreatePostBackground { get; set; }
        public TorrarelColor CreatePostText { get; set; }
        public TorrarelColor MessagePostButton { get; set; }
        public TorrarelColor TextHighlight { get; set; }
        public TorrarelColor DarkerTextColor { get; set; }
        public TorrarelColor DarkTextColor { get; set; }
        public TorrarelColor LightTextColor { get; set; }
        public TorrarelColor CardViewBorderColor { get; set; }
        public TorrarelColor CardViewBackGroundColor { get; set; }
        public TorrarelColor ViewBackGround { get; set; }
        public TorrarelColor SelectedTabBottomBorderColor { get; set; }
        public TorrarelColor FormViewBackGround { get; set; }
        public TorrarelColor SegmentTabColor { get; set; }
        public TorrarelColor TaskMemberInitialsBackgroundColor { get; set; }
        public TorrarelColor SearchBarBackgroundColor { get; set; }
        public TorrarelColor RadialChartLightBackgroundColor { get; set; }
        public TorrarelColor RadialChartInCompleteIndicatorColor { get; set; }
        public TorrarelColor RadialChartCompleteIndicatorColor { get; set; }
        public TorrarelColor RadialChartDarkBackgroundColor { get; set; }
        public TorrarelColor LayoutStarBackgroundColor { get; set; }
        public TorrarelColor TextBlueColor { get; set; }
        public TorrarelColor ChartStrokeColor { get; set; }
        public TorrarelColor RadialChartWorkingToGradeOrderSeriesAreaColor { get; set; }
        public TorrarelColor RadialChartPredictedGradeOrderSeriesAreaColor { get; set; }
        public TorrarelColor ChartSeriesAColor { get; set; }
        public TorrarelColor ChartSeriesBColor { get; set; }
        public TorrarelColor SupportButtonBackgroundColor { get; set; }
        public TorrarelColor MessageViewBcolor { get; set; }
        public TorrarelColor ReceivedMessageBorderColor { get; set; }
    }
}
