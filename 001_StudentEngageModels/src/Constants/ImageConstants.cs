/*
 * Image MIME prefix and the recognised image file extensions.
 */
using System.Collections.Generic;

namespace StudentEngage.Models.Constants
{
    public class ImageConstants
    {
        public const string MimePrefix = "image/";
        public const string ImageFileTypes = ".jpeg;.jpg;.png;.gif;.bmp;.tiff;.heic;.heif";
        /// <summary>
        /// Built once from ImageFileTypes, lower-cased and split on ';', giving entries such as
        /// ".jpg", so lookups must use that dotted lower-case form.
        /// </summary>
        public static List<string> ImageFileTypeList = new List<string>(ImageFileTypes.ToLowerInvariant().Split(';'));
    }
}
