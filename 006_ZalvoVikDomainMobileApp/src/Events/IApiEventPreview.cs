/*
 * Has the same ID, image URL, name and UTC start and end members as IApiEvent, without detail or
 * attendance fields.
 */
using System;

namespace ZalvoVik.Domain.MobileApp.Events
{
    public interface IApiEventPreview
    {
        int ID { get; set; }
        string ImageURL { get; set; }
        string Name { get; set; }
        DateTime StartsAtUtc { get; set; }
        DateTime EndsAtUtc { get; set; }
    }
}
