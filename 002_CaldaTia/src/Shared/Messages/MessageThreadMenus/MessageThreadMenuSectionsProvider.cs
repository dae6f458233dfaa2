/*
 * Builds the menu for a message thread as a single section.
 */
using StudentEngage.Models;
using System.Collections.Generic;
using CaldaTia.Core.Services.Menus;
using CaldaTia.Localization.Resources;

namespace CaldaTia.Shared.Messages.MessageThreadMenus
{
    public class MessageThreadMenuSectionsProvider
    {
        public List<MenuSection> GetSections(IMessageThreadMenu messageThreadMenu)
        {
            var sections = new List<MenuSection>()
            {
                new MenuSection
                {
                    Label = AppResources.MessageThread,
                    Items = new List<MenuItem>()
                    {
                        new MenuItem
                        {
                            Label = AppResources.message_participants_title,
                            Action = messageThreadMenu.GoToParticipantsList
                        }
                    }
                }
            };

            // For group threads, the title-editing item is appended to the same first section
            // after the participants item, rather than added as a new section.
            if (messageThreadMenu.IsGroupThread)
            {
                sections[0].Items.Add(
                    new MenuItem
                    {
                        Label = AppResources.EditTitle,
                        Action = messageThreadMenu.GoToEditTitle
                    }
                );
            }

            return sections;
        }
    }
}
