/*
 * Builds short display strings by joining counts, names and flags with localized resource text,
 * and trims raw text for display and accessibility. Every method is a standalone static function
 * with no shared state. The count helpers choose a singular or plural resource by comparing the
 * count with 1.
 */
using CaldaTia.Localization.Resources;
using System.Linq;
using System;
using System.Text.RegularExpressions;

namespace CaldaTia
{
    public static class StringHelper
    {
        public static string GetWithLineBreak(string s)
        {
            // Null, empty and whitespace-only input comes back unchanged, so a lone newline is
            // never returned.
            if (!string.IsNullOrWhiteSpace(s))
            {
                return s + "\n";
            }
            return s;
        }
        public static string GetNonEmpty(params string[] s)
        {
            // Returns null when every argument is null or empty; a whitespace-only string counts
            // as non-empty here.
            return s.FirstOrDefault(x => !string.IsNullOrEmpty(x));
        }
        public static string MembersString(int members)
        {
            return members == 1 ? members.ToString() + AppResources.Member : members.ToString() + AppResources.Members;
        }

        public static string CommentsString(int comments)
        {
            // Negative counts fail all three checks and fall through to the empty string.
            if (comments == 0)
                return AppResources.ZeroComments;
            if (comments == 1)
                return AppResources.OneComment;
            if(comments > 1)
                return comments.ToString() + AppResources.CommentsWithSpace;
            return string.Empty;
        }

        public static string GetMutualConnectionsString(int mutualConnections)
        {
            // Any count other than 1, including 0, takes the numbered plural form.
            return mutualConnections == 1 ? AppResources.MutualConnectionString : mutualConnections.ToString() + AppResources.MutualConnectionWithSpace;
        }
        public static string GetPostedOnTimeline(string timelineOwnerName)
        {
            return AppResources.PostedOnText + timelineOwnerName + AppResources.TimelineString;
        }

        public static string LikeString(bool isLiked)
        {
            if (!isLiked)
                return AppResources.LikeWithSpace;
            return AppResources.Liked;
        }

        public static string GetSimplePlural(int count, string what)
        {
            // For example, count 3 gives "3" + what + the plural suffix resource, while 0 gives no
            // text at all.
            switch (count)
            {
                case 0: return string.Empty;
                case 1: return count.ToString() + what;
                default: return count.ToString() + what + AppResources.PluralString;
            }
        }
        public static string MutualConnectionsString(int mutualConnections)
        {
            return mutualConnections == 1 ? mutualConnections.ToString() + AppResources.MutualConnectionWithSpaces : mutualConnections.ToString() + AppResources.MutualConnectionWithSpace;
        }

        public static string Cleanup(string s)
        {
            // The lazy match removes each tag on its own, so "<b>Hi</b>" becomes "Hi".
            s = Regex.Replace(s, "<.*?>", string.Empty);
            return s.Replace("::HTML::", "");
        }

        public static string GetAccessibilitySentence(string accessibilityString)
        {
            if (accessibilityString == null)
                return null;
            // Keeps text up to and including the first '.', '!' or '?', so "Done. Next" becomes
            // "Done."; text with none of these marks is returned whole.
            if(accessibilityString.IndexOfAny(new char[] { '.', '!', '?' } )!= -1)
                accessibilityString = accessibilityString.Substring(0, accessibilityString.IndexOfAny(new char[] { '.', '!', '?' }) + 1);
            return accessibilityString;
        }
        
    }


}
