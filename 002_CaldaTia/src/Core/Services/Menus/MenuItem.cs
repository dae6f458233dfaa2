/*
 * A menu entry's display text and the action it runs.
 */
using System;

namespace CaldaTia.Core.Services.Menus
{
    public class MenuItem
    {
        public string Label { get; set; }
        public Action Action { get; set; }
    }
}
