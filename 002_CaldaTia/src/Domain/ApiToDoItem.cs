/*
 * Full to-do item record with descriptive, contact and location text fields; unlike the
 * SQLite-stored records, it declares no primary key.
 */
using System;
using Newtonsoft.Json;
using ZalvoVik.Domain.MobileApp.ToDoItems;

namespace CaldaTia.Domain
{
    public class ApiToDoItem : IEquatable<ApiToDoItem>
    {
        public int ID { get; set; }

        public string ImageURL { get; set; }

        public string Name { get; set; }

        public string Details { get; set; }

        public string AdditionalInformation { get; set; }

        public string Telephone { get; set; }

        public string Website { get; set; }

        public string Location { get; set; }

        public string Address { get; set; }

        /// <summary>
        /// Equality compares only ID, ignoring every text field; other must not be null, since
        /// other.ID is read directly.
        /// </summary>
        public bool Equals(ApiToDoItem other)
        {
            return ID == other.ID;
        }
    }
}
