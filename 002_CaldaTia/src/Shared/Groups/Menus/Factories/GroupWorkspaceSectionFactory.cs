/*
 * Builds the workspace section of a group menu, second by Sequence, and always returns a section.
 * The task board item comes first and is added only when the injected IFeatureToggles reports
 * TaskBoards on. Files and images follow unconditionally, so the section holds two or three items.
 * Actions are method groups bound to the IGroupMenu given to this call.
 */
using CaldaTia.Core.Helper;
using CaldaTia.Core.Interfaces;
using CaldaTia.Core.Services.Menus;
using CaldaTia.Localization.Resources;

namespace CaldaTia.Shared.Groups.Menus.Factories;

public class GroupWorkspaceSectionFactory : IGroupMenuSectionFactory
{
    private readonly IFeatureToggles _featureToggles;

    public int Sequence => 2;

    public GroupWorkspaceSectionFactory(IFeatureToggles featureToggles)
    {
        _featureToggles = featureToggles;
    }

    public MenuSection CreateSection(IGroupMenu groupMenu)
    {
        var section = new MenuSection
        {
            Label = GroupWorkspaceSectionLabel,
            Items = new List<MenuItem>()
        };

        // The toggle is read on every CreateSection call, so a changed toggle shows on the next
        // menu build.
        if (_featureToggles.TaskBoards)
        {
            section.Items.Add(new MenuItem
            {
                Label = TaskBoardsLabel,
                Action = groupMenu.GoToTaskBoard
            });
        }
        
        // These are appended after the optional task board item, so files always precede images
        // whether or not the toggle is on.
        section.Items.AddRange(new[]
        {
            new MenuItem
            {
                Label = GroupFilesLabel,
                Action = groupMenu.GoToGroupFiles
            },
            new MenuItem
            {
                Label = GroupImagesLabel,
                Action = groupMenu.GoToGroupImages
            }
        });

        return section;
    }

    public string GroupWorkspaceSectionLabel = AppResources.GroupWorkspace;
    public string TaskBoardsLabel = AppResources.task_board;
    public string GroupFilesLabel = AppResources.GroupFiles;
    public string GroupImagesLabel = AppResources.GroupImages;
}
