/*
 * Builds the full group menu by asking each injected section factory for a section. It calls the
 * factories in ascending Sequence order and passes the same group menu to each one.
 */
using System.Collections.Generic;
using System.Linq;
using CaldaTia.Core.Interfaces;
using CaldaTia.Core.Services.Menus;

namespace CaldaTia.Core.Services.Groups.Menus
{
    public class GroupMenuSectionsProvider : IGroupMenuSectionsProvider
    {
        private readonly IEnumerable<IGroupMenuSectionFactory> _groupMenuSectionFactories;

        public GroupMenuSectionsProvider(IEnumerable<IGroupMenuSectionFactory> groupMenuSectionFactories)
        {
            _groupMenuSectionFactories = groupMenuSectionFactories;
        }

        public List<MenuSection> GetSections(IGroupMenu groupMenu)
        {
            var groupMenuSections = new List<MenuSection>();
            // OrderBy is a stable sort, so factories with equal Sequence keep their injected
            // order.
            foreach (var groupMenuSectionFactory in _groupMenuSectionFactories
                         .OrderBy(f => f.Sequence))
            {
                var section = groupMenuSectionFactory.CreateSection(groupMenu);
                // A factory can return null to leave its section out of the menu.
                if (section != null) groupMenuSections.Add(section);
            }

            return groupMenuSections;
        }
    }
}
