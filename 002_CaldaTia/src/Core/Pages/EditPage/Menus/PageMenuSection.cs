/*
 * Groups page menu items under one text label, to be shown as one section.
 */
using System;
using System.Collections.Generic;

namespace CaldaTia.Core.Pages.EditPage.Menus
{
    public class PageMenuSection
    {
        public String Label { get; set; }
        public List<PageMenuItem> Items { get; set; }
    }
}
