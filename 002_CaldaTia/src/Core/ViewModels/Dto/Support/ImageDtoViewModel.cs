using System;
using ReactiveUI;
using StudentEngage.Models.Dtos.MicroServices.StudentSupport;

namespace CaldaTia.Core.ViewModels.Dto.Support
{
    /// <summary>
    /// An image attached to an FAQ answer; Base64 holds its content once fetched.
    /// </summary>
    public class ImageDtoViewModel : ReactiveObject
    {
        public Guid Id { get; }

        public string FileName { get; }

        public string Base64 { get; }

        /// <summary>The image as a data URL (its MIME type and Base64 content), for image views.</summary>
        public string Url { get; }

        public ImageDtoViewModel(AttachmentDto a)
        {
            Id = a.Id;
            FileName = a.FileName;
            Base64 = a.Base64;
            Url = a.Base64 == null ? null : $"data:{a.MimeType ?? "image/*"};base64,{a.Base64}";
        }
    }
}
