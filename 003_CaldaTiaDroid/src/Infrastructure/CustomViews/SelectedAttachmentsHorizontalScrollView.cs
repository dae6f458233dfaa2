/*
 * Keeps a list of file paths and redraws a horizontal row of item columns from it after every
 * change. Setup stores the list and the removal callback, rebuilds the row and scrolls to its
 * right end. Each remove tap deletes that path from the stored list, reports its index to the
 * callback and rebuilds, so the remaining items get fresh indices.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using CaldaTia.Localization.Resources;

namespace CaldaTia.Droid.Infrastructure.CustomViews
{
    /// <summary>
    /// A horizontal strip of the attachments picked so far: a thumbnail for each image, the file
    /// name for any other file, each with a remove button that reports its index.
    /// </summary>
    public class SelectedAttachmentsHorizontalScrollView : HorizontalScrollView
    {
        /// <summary>
        /// The extension is lower-cased and includes the dot before this lookup, so "photo.JPG"
        /// counts as an image; any other extension gets a file-name label.
        /// </summary>
        private static readonly string[] ImageExtensions = { ".jpg", ".jpeg", ".png", ".gif", ".bmp", ".webp", ".heic" };

        private readonly LinearLayout _items;
        private List<string> _filePaths = new List<string>();
        private Action<int> _removeAttachment;

        public SelectedAttachmentsHorizontalScrollView(Context context) : this(context, null)
        {
        }

        public SelectedAttachmentsHorizontalScrollView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            _items = new LinearLayout(context) { Orientation = Orientation.Horizontal };
            AddView(_items);
        }

        /// <summary>
        /// Rebuilds the strip from all paths; the newest file (and its attachment type, 10003 for
        /// a document) is the one just added.
        /// </summary>
        public void SetupFileHorizontalScrollView(List<string> filePaths, string newFilePath, int attachmentType, Action<int> removeAttachment)
        {
            // A null list becomes an empty one, so the strip ends up hidden.
            _filePaths = filePaths ?? new List<string>();
            _removeAttachment = removeAttachment;
            Rebuild();
            // Scrolls to the right end, where the item for the last path sits.
            FullScroll(FocusSearchDirection.Right);
        }

        private void Rebuild()
        {
            // Clears every item first, so the row reflects only the current list.
            _items.RemoveAllViews();
            for (var i = 0; i < _filePaths.Count; i++)
            {
                // Copies the loop variable so each click handler keeps its own index instead of
                // sharing the loop's final value.
                var index = i;
                var path = _filePaths[i];
                var item = new LinearLayout(Context) { Orientation = Orientation.Vertical };

                if (IsImage(path))
                {
                    var image = new ImageView(Context) { ContentDescription = Path.GetFileName(path) };
                    image.SetImageURI(Android.Net.Uri.FromFile(new Java.IO.File(path)));
                    item.AddView(image);
                }
                else
                {
                    item.AddView(new TextView(Context) { Text = Path.GetFileName(path) });
                }

                var remove = new TextView(Context) { Text = AppResources.Remove, ContentDescription = AppResources.Remove + " " + Path.GetFileName(path) };
                remove.Click += (sender, e) =>
                {
                    // Removes the path from the same list object that was passed in, then reports
                    // the index and redraws; after index 1 of three is removed, the old index 2
                    // becomes 1.
                    _filePaths.RemoveAt(index);
                    _removeAttachment?.Invoke(index);
                    Rebuild();
                };
                item.AddView(remove);
                _items.AddView(item);
            }

            // The whole strip hides when no paths are left, either after the last removal or when
            // none were passed.
            Visibility = _filePaths.Count > 0 ? ViewStates.Visible : ViewStates.Gone;
        }

        private static bool IsImage(string path)
        {
            // A path with no extension gives an empty string, which matches no entry.
            var extension = Path.GetExtension(path ?? string.Empty).ToLowerInvariant();
            return Array.IndexOf(ImageExtensions, extension) >= 0;
        }
    }
}
