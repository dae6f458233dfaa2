/*
 * Short event record for lists: id, image, name, and start and end times.
 */
using System;

namespace StudentEngage.Models.Interfaces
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
