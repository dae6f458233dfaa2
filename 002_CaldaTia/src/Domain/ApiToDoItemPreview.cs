/*
 * Short form of a to-do item holding only its ID, image, name and details.
 */
using Newtonsoft.Json;
using ZalvoVik.Domain.MobileApp.ToDoItems;

namespace CaldaTia.Domain
{
    public class ApiToDoItemPreview : IApiToDoItemPreview
    {
        public int ID { get; set; }

        public string ImageURL { get; set; }

        public string Name { get; set; }

        public string Details { get; set; }
    }
}
