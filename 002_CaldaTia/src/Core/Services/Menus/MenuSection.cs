/*
 * A labelled group of menu items shown together.
 */
using System.Collections.Generic;

namespace CaldaTia.Core.Services.Menus
{
    public class MenuSection
    {
        public string Label { get; set; }
        public List<MenuItem> Items { get; set; }
    }
}
