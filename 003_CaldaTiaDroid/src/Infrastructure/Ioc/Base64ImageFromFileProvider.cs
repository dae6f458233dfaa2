using System.Collections.Generic;
using System.IO;
using StudentEngage.Models;
using StudentEngage.Models.Property_Classes;
using CaldaTia.Core.Attachments;
using CaldaTia.Droid.Infrastructure.Utilities;
using CaldaTia.Droid.Interfaces;

namespace CaldaTia.Droid.Infrastructure.Ioc
{
    /// <summary>
    /// Reads each attachment's file into Base64; documents (picked with request code 10003) are
    /// sent as files, everything else as images. Files that cannot be read are left out.
    /// </summary>
    public class Base64ImageFromFileProvider : IBase64ImageFromFileProvider
    {
        private const int DocumentAttachmentType = (int)ImagePickerHelper.RequestCodes.AddFiles;

        public IEnumerable<Base64ImageFromFile> Provide(IEnumerable<Attachments> imagePaths)
        {
            var result = new List<Base64ImageFromFile>();
            if (imagePaths == null)
                return result;

            foreach (var attachment in imagePaths)
            {
                var content = ImagePickerHelper.FilePathToBase64Image(attachment?.FilePath);
                if (content == null)
                    continue;

                result.Add(new Base64ImageFromFile
                {
                    ImageFile = content,
                    ImagePath = attachment.FilePath,
                    FileName = Path.GetFileName(attachment.FilePath),
                    InstantMessageAttachmentType = attachment.AttachmentType == DocumentAttachmentType ? AttachmentType.File : AttachmentType.Image
                });
            }

            return result;
        }
    }
}
