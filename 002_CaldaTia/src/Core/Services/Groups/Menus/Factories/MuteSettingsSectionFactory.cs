/*
 * Builds the group menu section for mute settings. It holds a single item whose action asks the
 * group menu to open the mute settings editor. GroupMenuSectionsProvider orders it by Sequence.
 */
using System.Collections.Generic;
using CaldaTia.Core.Interfaces;
using CaldaTia.Core.Services.Menus;
using CaldaTia.Localization.Resources;

namespace CaldaTia.Core.Services.Groups.Menus.Factories
{
    public class MuteSettingsSectionFactory : IGroupMenuSectionFactory
    {
        /// <summary>
        /// Decides placement: sections are sorted ascending by this value.
        /// </summary>
        public int Sequence => 5;

        /// <summary>
        /// These labels are public fields, so callers may override the localized defaults.
        /// </summary>
        public string MuteSettingsSectionLabel = AppResources.Mute;
        public string EditMuteSettingsLabel = AppResources.EditMuteSettings;

        public MenuSection CreateSection(IGroupMenu groupMenu)
        {
            return new MenuSection
            {
                Label = MuteSettingsSectionLabel,
                Items = new List<MenuItem>
                {
                    new()
                    {
                        Label = EditMuteSettingsLabel,
                        Action = () => groupMenu.GoToEditMuteSettings()
                    }
                }
            };
        }
    }
}
