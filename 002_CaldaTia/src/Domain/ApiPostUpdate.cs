/*
 * Post payload stored by SQLite; its auto-increment ID is assigned on insert, and it holds the
 * content, the timeline owner ID and attached images.
 */
using System.Collections.Generic;
using ZalvoVik.Domain.MobileApp.Posts;
using SQLite;

namespace CaldaTia.Domain
{
    public class ApiPostUpdate : IApiPostUpdate
    {
        [PrimaryKey, AutoIncrement] public int ID { get; set; }
        public string Content { get; set; }

        public int TimelineOwnerID { get; set; }

        public IEnumerable<AttachedImage> AttachedImages { get; set; }
    }
}
