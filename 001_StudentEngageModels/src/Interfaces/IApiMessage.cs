/*
 * Message in a thread, with text, images, files and author details. MessageThreadID links it to
 * its thread, and SentDateTimeUTC holds its send time in UTC.
 */
using ZalvoVik.Domain.MobileApp.Posts;
using System;
using System.Collections.Generic;

namespace StudentEngage.Models.Interfaces
{
    public interface IApiMessage
    {
        int ID { get; set; }
        int MessageThreadID { get; set; }
        string Content { get; set; }
        DateTime SentDateTimeUTC { get; set; }
        IEnumerable<string> ImageURLs { get; set; }
        IEnumerable<AttachedFile> AttachedFiles { get; set; }
        int AuthorID { get; set; }
        string ProfileImageURL { get; set; }
        string AuthorDisplayName { get; set; }
    }
}
