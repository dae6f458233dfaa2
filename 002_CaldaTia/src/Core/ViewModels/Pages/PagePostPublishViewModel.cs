/*
 * Composes a post for one page. The target PageId comes from the navigation parameter, Body and
 * Images hold the content, and PublishCommand sends them in one API call. ReadNavigationParameter
 * must run before publishing, since PageId otherwise stays 0.
 */
using System.Collections.Generic;
using System.Reactive;
using System.Threading.Tasks;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using StudentEngage.Models.Dtos.Pages.Posts;
using StudentEngage.Models.Property_Classes;
using CaldaTia.Core.Environment;
using CaldaTia.Core.NavigationParameters;
using CaldaTia.Core.ViewModels.Base;
using CaldaTia.Localization.Resources;

namespace CaldaTia.Core.ViewModels.Pages;

public class PagePostPublishViewModel : ViewModelBase
{
    public int PageId { get; set; }

    /// <summary>The post's text.</summary>
    [Reactive]
    public string Body { get; set; }

    /// <summary>The pictures added to the post, as base64 data.</summary>
    public List<Base64ImageFromFile> Images { get; } = new List<Base64ImageFromFile>();

    /// <summary>Sends the post to the page; the screen closes once the server took it.</summary>
    public ReactiveCommand<Unit, Unit> PublishCommand { get; }

    public PagePostPublishViewModel()
    {
        TopLeftButtonState = TopLeftButtonState.Back;
        ToolBarTitle = AppResources.PostTitle;
        PublishCommand = CheckedCommand.CreateFromTask(Publish, null, null);
    }

    public void ReadNavigationParameter(INavigationParameterStore store)
    {
        // The parameter is dereferenced unchecked, so the store must hold one.
        var parameter = store.Get<PagePostPublishNavigationParameter>();
        PageId = parameter.PageId;
    }

    /// <summary>
    /// The screen closes only when the API returns true. On false the user stays on the screen, and
    /// Body and Images are not cleared.
    /// </summary>
    private async Task Publish()
    {
        if (await TorrarelApi.PublishPost(PageId, new NewUserPagePostDTO { Body = Body, Images = Images }))
            NavigationService.FinishCurrentAppPage();
    }
}
