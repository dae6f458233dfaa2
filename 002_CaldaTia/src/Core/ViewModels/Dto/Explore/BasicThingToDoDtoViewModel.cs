/*
 * Holds a read-only display copy of one basic thing to do: id, title, description and image URL,
 * each taken from the given model once in the constructor.
 */
using Newtonsoft.Json;
using StudentEngage.Models.Property_Classes;
using CaldaTia.Core.ViewModels.Base;

namespace CaldaTia.Core.ViewModels.Dto.Explore
{
    public class BasicThingToDoDtoViewModel : MappedViewModel<BasicThingToDoDtoViewModel, BasicThingToDo>
    {
        public int ThingToDoId { get; }

        public string Title { get; }

        public string Description { get; }

        public string ImageUrl { get; }

        public BasicThingToDoDtoViewModel(BasicThingToDo t)
        {
            this.ThingToDoId = t.ThingToDoId;
            this.Title = t.Title;
            this.Description = t.Description;
            this.ImageUrl = t.ImageUrl;
        }
    }
}
