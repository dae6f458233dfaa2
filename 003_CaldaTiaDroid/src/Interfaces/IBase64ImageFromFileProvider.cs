/*
 * Declares a contract that maps a sequence of attachments to a sequence of Base64ImageFromFile
 * results.
 */
using System.Collections.Generic;
using StudentEngage.Models.Property_Classes;
using CaldaTia.Core.Attachments;

namespace CaldaTia.Droid.Interfaces
{
    public interface IBase64ImageFromFileProvider
    {
        IEnumerable<Base64ImageFromFile> Provide(IEnumerable<Attachments> imagePaths);
    }
}
