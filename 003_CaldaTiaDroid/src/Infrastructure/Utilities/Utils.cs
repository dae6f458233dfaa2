/*
 * Holds Android helpers shared by screens: converting dp to pixels, greying a title after a name,
 * sizing a ListView to all its rows, labelling search result types, and uploading files. Uploads
 * go through a chain. An image is first resized by ImageUtils, then UploadAttachment posts the
 * file to the API's temp attachment endpoint and returns the stored temp location. The callers
 * wrap that location in AttachedImage or AttachedFile.
 */
using System;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using Android.Content;
using Android.Graphics;
using Android.Media;
using Android.OS;
using Android.Text;
using Android.Text.Style;
using Android.Util;
using Android.Views;
using Android.Widget;
using Microsoft.AppCenter.Crashes;
using Newtonsoft.Json;
using Plugin.CurrentActivity;
using StudentEngage.Models;
using StudentEngage.Models.Property_Classes;
using CaldaTia;
using CaldaTia.Core.Attachments;
using CaldaTia.Core.Environment;
using CaldaTia.Core.Interfaces;
using CaldaTia.Domain;
using CaldaTia.Localization.Resources;
using Environment = Android.OS.Environment;

namespace CaldaTia.Droid.Infrastructure.Utilities
{
    public static class Utils
    {
        private static TorrarelApi TorrarelApi => AppEnvironment.Current.TorrarelApi;
        /// <summary>
        /// Without a context the current activity is used. The density ratio is DensityDpi over the
        /// default density of 160, and the result is truncated: 10 dp at 480 dpi gives 10 * 3.0 =
        /// 30 px, and at 420 dpi 26.25 becomes 26.
        /// </summary>
        public static int ConvertDpToPixel(int dp, Context? context = null)
        {
            context = context ?? CrossCurrentActivity.Current.Activity;
            DisplayMetrics metrics = context.Resources.DisplayMetrics;
            int px = (int)(dp * ((int)metrics.DensityDpi / (float)DisplayMetricsDensity.Default));
            return px;
        }

        /// <summary>
        /// Text is "name (title)" when a title is present. The grey span starts at the name's end
        /// and covers the space, both parentheses and the title, so its length is the title plus
        /// three. Example: "Ann" and "Dr" give "Ann (Dr)", grey from 3 to 8.
        /// </summary>
        public static SpannableString GetSpannableNameAndTitle(string displayName, string title)
        {
            var spannableString = string.IsNullOrWhiteSpace(title)
                ? new SpannableString(displayName)
                : new SpannableString(displayName + " (" + (title ?? string.Empty) + ")");

            var greyColor = new ForegroundColorSpan(Color.DarkGray);
            if (!string.IsNullOrWhiteSpace(title))
            {
                spannableString.SetSpan(greyColor, displayName.Length,
                    displayName.Length + (title.Length) + 3, SpanTypes.ExclusiveExclusive);
            }
            return spannableString;
        }

        public static bool ExternalStorageWritable()
        {
            return Android.OS.Environment.ExternalStorageState == Android.OS.Environment.MediaMounted;
        }

        public static void SetListViewHeightBasedOnChildren(ListView listView)
        {
            // Without an adapter no rows can be built, so the height is left unchanged.
            if (listView.Adapter == null)
            {
                return;
            }

            // Height is the paddings, plus each row measured with unspecified specs via Measure(0,
            // 0), plus one divider between each pair of rows. Three 50 px rows, 2 px dividers and
            // 10 px of padding give 10 + 150 + 4 = 164.
            var totalHeight = listView.PaddingTop + listView.PaddingBottom; //initialise to the top and bottom paddings of the list view
            for (int i = 0; i < listView.Count; i++)
            {
                // Each row is inflated afresh, with no recycled view, only to be measured.
                var listItem = listView.Adapter.GetView(i, null, listView);
                if (listItem.GetType() == typeof(ViewGroup))
                { //if it is a view group, we want to give it a layout from which it can "measure"
                    listItem.LayoutParameters = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
                }
                listItem.Measure(0, 0);
                totalHeight += listItem.MeasuredHeight;
            }

            listView.LayoutParameters.Height = totalHeight + (listView.DividerHeight * (listView.Count - 1));
        }

        /// <summary>
        /// Returns null when the file is absent. Otherwise the attached image holds whatever the
        /// upload returned, which is null if the upload failed.
        /// </summary>
        public static async Task<AttachedImage> TryResizeAndUploadImage(string imagePath)
        {
            Java.IO.File file = new Java.IO.File(imagePath);
            if (!file.Exists())
            {
                return null;
            }

            var resizedImagePath = await ResizeAndUploadImageAttachment(imagePath);

            return new AttachedImage
            {
                Filename = resizedImagePath
            };
        }

        public static async Task<string> ResizeAndUploadImageAttachment(string imagePath)
        {
            var resizedImagePath = await ImageUtils.GetResizedImagePath(imagePath);

            return await UploadAttachment(resizedImagePath);
        }

        /// <summary>
        /// A null attachment yields null without any upload.
        /// </summary>
        public static async Task<AttachedFile> UploadFile(Attachments attachment)
        {
            if (attachment is not null)
            {
                var filename = await UploadAttachment(attachment.FilePath);

                return new AttachedFile
                {
                    Filename = filename
                };
            }
            return null;
        }

        /// <summary>
        /// Only a TorrarelApiClient can upload; any other client gives null. The client is disposed
        /// when this method ends, after the upload has been awaited.
        /// </summary>
        private static async Task<string> UploadAttachment(string resizedImagePath)
        {
            using ITorrarelApiClient client = TorrarelApi.GetWebClient();

            if (client is CaldaTia.Core.TorrarelApiClientCore webClient)
            {
                var url = webClient.TorrarelRoot + "Attachments/UploadToTemp";

                // Task.Run moves the blocking upload onto a pool thread, so the caller's thread is
                // free while it waits.
                try
                {
                    // Note: UploadFile uploads the image in a synchronous way!
                    var response = await Task.Run(() =>
                    {
                        webClient.SetTimeout(90000);
                        return webClient.UploadFile(url, resizedImagePath);
                    });

                    // The response body is read as ASCII text and parsed as JSON. Only a success
                    // result yields the temp location; otherwise the result is null.
                    var encoding = new ASCIIEncoding();

                    var jsonString = encoding.GetString(response);
                    var result = JsonConvert.DeserializeObject<UploadAttachmentResult>(jsonString);

                    return result.success ? result.tempLocation : null;
                }
                catch (Exception ex)
                {
                    // Any failure, including a network or parse error, is logged, shown to the
                    // user as an upload error, and ends in a null return.
                    Crashes.TrackError(ex);

                    await AppEnvironment.Current.LangDialogService.ShowError(AppResources.ImageUploadFailed);

                    Console.WriteLine(ex.ToString());
                }
            }

            return null;
        }
        
        /// <summary>
        /// Search types without a case here get an empty description.
        /// </summary>
        public static string GetSearchTypeContentDescription(SearchableType searchType)
        {
            string typeDescription = string.Empty;
            switch (searchType)
            {
                case SearchableType.User:
                    typeDescription = AppResources.User;
                    break;
                case SearchableType.CampusGroup:
                    typeDescription = AppResources.GroupTitle;
                    break;
                case SearchableType.DiscoverPageArticles:
                    typeDescription = AppResources.Page;
                    break;
                case SearchableType.Event:
                    typeDescription = AppResources.Event;
                    break;
                case SearchableType.Benefit:
                    typeDescription = AppResources.Benefit;
                    break;
                case SearchableType.ToDo:
                    typeDescription = AppResources.ToDoString;
                    break;
            }

            return typeDescription;
        }
    }
}
