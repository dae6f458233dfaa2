/*
 * Callbacks a chat thread list uses to load images, either by a named shape or by a Picasso
 * transformation. It also opens images, files, enquiry attachments or a chat line's details. Only
 * the attachment call is asynchronous.
 */
using Android.Widget;
using StudentEngage.Models.Dtos.Chats;
using System.Threading.Tasks;

namespace CaldaTia.Droid.Infrastructure.Interfaces
{
    public interface IChatThreadList
    {
        void LoadImage(ImageView imageView, string imageUrl, ImageShape imageShape);
        void LoadImage(ImageView imageView, string imageUrl, Square.Picasso.ITransformation transformation);
        void GoToViewImage(string imageUrl);
        void GoToViewEngageFile(string fileUrl, string fileName);
        Task GoToViewEnquiryAttachmentAsync(string conversationId, string fileName);
        void GotoChatLineDetails(ChatLineDto chatLine);
    }
}
