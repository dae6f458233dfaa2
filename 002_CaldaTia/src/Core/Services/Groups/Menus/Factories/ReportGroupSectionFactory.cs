/*
 * Builds the group menu section for reporting. The section and its single item both use the
 * localized Report label, and the item's action opens the report-group flow.
 */
using System.Collections.Generic;
using CaldaTia.Core.Interfaces;
using CaldaTia.Core.Services.Menus;
using CaldaTia.Localization.Resources;

namespace CaldaTia.Core.Services.Groups.Menus.Factories
{
    public class ReportGroupSectionFactory : IGroupMenuSectionFactory
    {
        /// <summary>
        /// Sorts after the mute section, whose value is 5.
        /// </summary>
        public int Sequence => 6;

        public MenuSection CreateSection(IGroupMenu groupMenu)
        {
            return new MenuSection
            {
                Label = AppResources.Report,
                Items = new List<MenuItem>
                {
                    new()
                    {
                        Label = AppResources.Report,
                        Action = () => groupMenu.GotoReportGroup()
                    }
                }
            };
        }
    }
}
