using System;
using ReactiveUI;
using StudentEngage.Models.Dtos.MicroServices.StudentSupport;

namespace CaldaTia.Core.ViewModels.Dto.Support
{
    /// <summary>
    /// A file attached to an FAQ answer: its id, name and type, from which it can be fetched.
    /// </summary>
    public class AttachmentDtoViewModel : ReactiveObject
    {
        public Guid Id { get; }

        public string FileName { get; }

        public string MimeType { get; }

        public AttachmentDtoViewModel(AttachmentDto a)
        {
            Id = a.Id;
            FileName = a.FileName;
            MimeType = a.MimeType;
        }
    }
}
