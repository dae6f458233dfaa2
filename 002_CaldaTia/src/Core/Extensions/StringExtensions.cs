/*
 * String helpers for display text: splitting on a delimiter, bolding search terms in HTML
 * (optionally coloured and wrapped in a size-13 paragraph), and parsing hex colours. They also
 * pull substrings and anchor parts out of HTML, turn line breaks into tags, substitute a colon for
 * accessibility and append query parameters. The highlighting methods wrap only the last
 * occurrence of each term.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using CaldaTia.Localization.Resources;
using CaldaTia.Core.Resources;
using System.Text.RegularExpressions;

namespace CaldaTia.Core.Extensions;

public static class StringExtensions
{
    /// <summary>
    /// Null or empty input gives an empty list, and empty segments are kept, so "a;;b" gives "a",
    /// "", "b".
    /// </summary>
    public static List<string> ToListWithDelimiter(this string str, string delimiter = ";")
    {
        if (!string.IsNullOrEmpty(str))
        {
            return str.Split(new[] {delimiter}, StringSplitOptions.None)
                .ToList();

        }
        return new List<string>();
    }

    public static string FormatHtmlString(this string str, string[] strArray)
    {
        if (!string.IsNullOrEmpty(str) && strArray != null && strArray.Length != 0)
        {
            str = str.ToMediumLight13PrimaryCore(strArray);
        }
        // The interpolated {13} renders as 13, and the paragraph wrapper is added even when
        // nothing was highlighted.
        return $" <p style='font-size={13}'>{str}</p>";
    }

    private static string ToMediumLight13PrimaryCore(this string str, string[] strArray)
    {
        if (!string.IsNullOrEmpty(str) && strArray != null && strArray.Length != 0)
        {
            foreach (var item in strArray.Where(o => !string.IsNullOrEmpty(o)))
            {
                // Only the last occurrence is wrapped: the text before it is kept and the tail
                // starting at it is replaced, so highlighting "ab" in "ab ab" bolds just the
                // second one.
                var lastIndexOf = str.LastIndexOf(item);
                if (lastIndexOf < 0)
                {
                    str = str.Replace(item, $"<b><font color={Colors.Primary}>{item}</font></b>");
                }
                else
                {
                    str = str.Substring(0, lastIndexOf) + str.Substring(lastIndexOf).Replace(item, $"<b><font color={Colors.Primary}>{item}</font></b>");
                }
            }
        }

        return str;
    }

    public static string ToMediumLight13Primary(this string str, string[] strArray)
    {
        var formatStr = str.ToMediumLight13PrimaryCore(strArray);
        return $" <p style='font-size={13}'>{formatStr}</p>";
    }

    public static string ToHTML(this string str, string[] strArray)
    {
        // HTML entities are decoded first, so terms are matched against decoded text; for example,
        // &amp; becomes &.
        str = HttpUtility.HtmlDecode(str);

        if (!string.IsNullOrEmpty(str) && strArray != null && strArray.Length != 0)
        {
            foreach (var item in strArray.Where(o => !string.IsNullOrEmpty(o)))
            {
                var lastIndexOf = str.LastIndexOf(item);
                if (lastIndexOf < 0)
                {
                    str = str.Replace(item, "<b>" + item + "</b>");
                }
                else
                {
                    str = str.Substring(0, lastIndexOf) + str.Substring(lastIndexOf).Replace
                        (item, "<b>" + item + "</b>");
                }
            }
        }

        return str;
    }

    public static string ToMediumLight13PrimaryWithFontAndColor(this string str, string[] strArray)
    {
        var formatStr = str.ToMediumLight13PrimaryCore(strArray);
        return
            $" <p style='font-size:13; font-family:OpenSans-Medium'><font color=#7f7f7f>{formatStr}</font></p>";
    }

    public static System.Drawing.Color GetColorFromHex(this string hex)
    {
        // The hex digits are read as a single int, and FromArgb takes the top byte as alpha, so
        // "#FF336699" gives alpha 0xFF, red 0x33, green 0x66 and blue 0x99.
        var colorcode = int.Parse (hex.Replace("#", string.Empty),
            System.Globalization.NumberStyles.AllowHexSpecifier);

        return System.Drawing.Color.FromArgb(colorcode);
    }

    /// <summary>
    /// Returns list of strings between the start string and end string - exclusive
    /// </summary>
    public static List<string> ExtractFromString(this string str, string startString, string endString)
    {
        List<string> matched = new List<string>();

        if (str != null && startString != null && endString != null)
        {
            bool stillCount = false;
            while (!stillCount)
            {
                // Each pass finds the first start marker and the first end marker after it, keeps
                // the text between them and continues after that end. For example, "a[x]b[y]" with
                // "[" and "]" gives "x", then "y", and stops when no pair is left.
                int indexStart = str.IndexOf(startString);
                int indexEnd = indexStart == -1 ? -1 : str.IndexOf(endString, indexStart + startString.Length);

                if (indexStart != -1 && indexEnd != -1)
                {
                    int beginIndex = indexStart + startString.Length;
                    int length = indexEnd - beginIndex;

                    matched.Add(str.Substring(beginIndex, length));
                    str = str.Substring(indexEnd + endString.Length);
                }
                else
                {
                    stillCount = true;
                }
            }
        }
        return matched;
    }

    public static List<KeyValuePair<string, string>> ExtractAnchorTagAttributes(this string str)
    {
        var hrefLinks = ExtractAnchorTagHrefLink(str);
        var innerT_txt = ExtractAnchorTagInnerText(str);
        // Inner texts become keys and href values become values, paired by position; Zip stops at
        // the end of the shorter list.
        return innerT_txt.Zip(hrefLinks, (k, v) => new KeyValuePair<string, string>(k, v)).ToList();

    }

    public static List<string> ExtractAnchorTagHrefLink(this string str)
    {
        // Group 1 captures either a quoted value up to the next quote or an unquoted value up to
        // whitespace.
        return Regex.Matches(str, "href\\s*=\\s*(?:\"(?<1>[^\"]*)\"|(?<1>\\S+))")
            .Cast<Match>().Select(m => m.Groups[1].Value).ToList();
    }

    public static List<string> ExtractAnchorTagInnerText(this string str)
    {
        return Regex.Matches(str, "<a [^>]*>(.*?)</a>")
               .Cast<Match>().Select(m => m.Groups[1].Value).ToList();
    }

    public static string RemoveAnchorTagAndUseInnerText(this string str)
    {
        // The lazy group stops at the first closing tag and, without Singleline, does not span
        // line breaks.
        string pattern = "<a [^>]+>(.*?)<\\/a>";

        string replacement = "$1";

        // Now all "a href =" tags will be removed from the HTML data
        return Regex.Replace(str, pattern, replacement);
     }

    public static string ReplaceNewLineWithHtmlTag(this string target)
    {
        if (string.IsNullOrEmpty(target))
        {
            return "";
        }

        // Each run of consecutive line breaks of any style becomes a single tag, so "a\r\n\r\nb"
        // gives "a<br/>b".
        Regex regex = new Regex(@"(\r\n|\r|\n)+");
        return regex.Replace(target, "<br/>");
    }

    public static string AccessibilityConvertColon(this string input)
    {
        if (string.IsNullOrWhiteSpace(input))
        {
            return input;
        }

        var index = input.IndexOf(":");
        if (index < 0)
        {
            return input;
        }

        // Only the first colon is replaced, so in "Time: 10:30" the colon inside 10:30 stays.
        return input[..index] + AppResources.ListMessageContentsColonSubstitute + input[(index + 1)..];
    }

    public static string AppendResizeParams(this string url, string resizeParams)
    {
        // A '?' after the first character means a query already exists, so "img.png?v=2" gets "&"
        // while "img.png" gets "?".
        var delimiter = url.IndexOf("?") > 0 ? "&" : "?";
        return url + delimiter + resizeParams;
    }
}
