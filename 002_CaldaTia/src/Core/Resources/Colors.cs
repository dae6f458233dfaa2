/*
 * Supplies the app's colors as "#rrggbb" strings. Fixed colors are constants. Primary,
 * SecondaryColorStart, SecondaryColorEnd and Tertiary are computed on each read from the three
 * theme colors in the shared settings. The theme, status bar and legacy properties simply return
 * Primary. ThemeEndColor is the exception: as a static field, it keeps the Primary value read once
 * when the type's static fields are initialised.
 */
using System;
using System.Drawing;

namespace CaldaTia.Core.Resources
{
    public class Colors
    {
        /// <summary>
        /// Settings are read again on every access, so computed colors follow the configured theme
        /// at the moment they are read.
        /// </summary>
        private static Settings.ColorSettings ColorSettings => IocCommon.Settings.ColorSettings;
        /// <summary>
        /// Constant values are compiled into the code that uses them and do not depend on settings.
        /// </summary>
        public const string OnlineIndicatorColor = "#27C106";
        public const string OfflineIndicatorColor = "#DCDCDC";
        public const string OnlineIndicatorBorderColor = "#FFFFFF";
        public const string SegmentedControlBackgroundColor = "#222222";
        public const string PrimaryLightText = "#9b9b9b";
        public const string Accent = "#3a3a3a";
        public const string PrimaryDark = "#FFFFFF";
        public const string PrimaryLightTextV2 = "#7f7f7f";
        public const string PrimaryDarkText = "#3a3a3a";
        public const string PrimaryDarkTextV2 = "#4a4a4a";
        public const string WhiteText = "#FFFFFF";
        public const string BlackText = "#000000";
        public const string ShadowColor = "#333333";
        public const string WhiteBackground = "#FFFFFF";
        public const string DarkBackground = "#F4F4F4";
        public const string DarkBackgroundV2 = "#F9F9F9";
        public const string SeparatorColor = "#DCDCDC";
        public const string ReceivedMessageBackgroundColor = "#ebebeb";
        public const string MessagePlaceHolderColor = "#c7c7cd";
        public const string NewMessageBorderColor = "#c7c7cc";
        public const string ProfileButtonNormalColor = "#57c5f4";
        public const string ProfileButtonDisabledColor = "#2992DF";
        public const string SwitchBackgroundColor = "#DCDCDC";
        public const string ImageDarkGrayTintColor = "#8e8e93";
        public const string EmptyViewBackGroundColor = "#FAFAFA";
        public const string MainBackgroundColor = "#EDF1F7";
        public const string AttachedFileBackgroundColor = "#FAFAFA";
        public const string FileBorderColor = "#ebebeb";
        public const string White = "#FFFFFF";
        public const string SoftGrey = "#F4F4F4";
        public const string LineGrey = "#EBEBEB";
        public const string TextGrey = "#9B9B9B";
        public const string DarkGrey = "#3A3A3A";

        public static string Primary
        {
            get
            {
                // Copies the configured color, alpha included, into a System.Drawing.Color only to
                // use its ToArgb packing.
                var rgb = Color.FromArgb(ColorSettings.TorrarelColor1.A, ColorSettings.TorrarelColor1.R, ColorSettings.TorrarelColor1.G, ColorSettings.TorrarelColor1.B);
                // Masking with 0xffffff drops alpha and keeps the 24 RGB bits, and x6 pads to six
                // lowercase hex digits. For example, R=0x12, G=0xAB, B=0x05 gives "12ab05", so the
                // getter returns "#12ab05".
                string primaryColor = String.Format("{0:x6}", rgb.ToArgb() & 0xffffff);
                return '#' + primaryColor;
            }
        }



        public static string ThemeStartColor
        {
            get { return Primary; }
        }

        public static string ThemeCenterColor
        {
            get { return Primary; }
        }

        /// <summary>
        /// Set once from Primary, so later settings changes do not reach it. It also needs
        /// ColorSettings to be available when the type's static fields are initialised.
        /// </summary>
        public static string ThemeEndColor = Primary;

        public static string StatusBarColor
        {
            get { return Primary; }
        }

        public static string TorrarelColor1
        {
            get { return Primary; }
        }

        public static string SecondaryColorStart
        {
            get
            {
                // Same packing as Primary, applied to the second configured color.
                var rgb = Color.FromArgb(ColorSettings.TorrarelColor2.A, ColorSettings.TorrarelColor2.R, ColorSettings.TorrarelColor2.G, ColorSettings.TorrarelColor2.B);
                string secondaryColorStart = String.Format("{0:x6}", rgb.ToArgb() & 0xffffff);
                return '#' + secondaryColorStart;
            }
        }



        /// <summary>
        /// Same value as SecondaryColorStart; both come from TorrarelColor2.
        /// </summary>
        public static string SecondaryColorEnd
        {
            get
            {
                var rgb = Color.FromArgb(ColorSettings.TorrarelColor2.A, ColorSettings.TorrarelColor2.R, ColorSettings.TorrarelColor2.G, ColorSettings.TorrarelColor2.B);
                string secondaryColorEnd = String.Format("{0:x6}", rgb.ToArgb() & 0xffffff);
                return '#' + secondaryColorEnd;
            }
        }



        public static string Tertiary
        {
            get
            {
                // Same packing as Primary, applied to the third configured color.
                var rgb = Color.FromArgb(ColorSettings.TorrarelColor3.A, ColorSettings.TorrarelColor3.R, ColorSettings.TorrarelColor3.G, ColorSettings.TorrarelColor3.B);
                string tertiary = String.Format("{0:x6}", rgb.ToArgb() & 0xffffff);
                return '#' + tertiary;
            }
        }


        #region Added for compatibility to Legacy
        /// <summary>
        /// Each of these legacy names returns Primary, so they always match the main theme color.
        /// </summary>
        public static string PrimaryColorStart
        {
            get { return Primary; }
        }

        public static string PrimaryColorMiddle
        {
            get { return Primary; }
        }

        public static string PrimaryColorEnd
        {
            get { return Primary; }
        }

        public static string LoaderColor
        {
            get { return Primary; }
        }
        #endregion
    }
}
