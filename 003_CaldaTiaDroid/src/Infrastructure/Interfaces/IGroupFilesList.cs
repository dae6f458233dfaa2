/*
 * A group file list that also opens a file by its URL and name.
 */
namespace CaldaTia.Droid.Infrastructure.Interfaces
{
    public interface IGroupFilesList : IGroupFilesListBase
    {
        void GoToViewFile(string fileUrl, string fileName);
    }
}
