/*
 * Backs the support hub page. Two commands navigate to the FAQ categories and support enquiries
 * pages. LoadPortalLinksCommand fetches portal links into a DynamicList. IsBusy mirrors whether
 * the load command or a link's navigation command is running. When the list's loaded flag changes,
 * the section title is kept only if links exist.
 */
using System;
using System.Linq;
using StudentEngage.Models.Dtos.Home;
using ReactiveUI;
using CaldaTia.Core.Common;
using CaldaTia.Core.ViewModels.Base;
using CaldaTia.Core.ViewModels.Dto.Home;
using CaldaTia.Core.Environment;
using System.Reactive;
using System.Threading.Tasks;
using StudentEngage.Models.Property_Classes;
using CaldaTia.Core.Extensions;
using System.Reactive.Threading.Tasks;
using ReactiveUI.Fody.Helpers;
using CaldaTia.Localization.Resources;

namespace CaldaTia.Core.ViewModels.Support;

public class SupportViewModel : LoadableViewModelBase<HomeDTO>
{
    public ReactiveCommand<Unit, Unit> NavigateToFaqCategoriesCommand { get; set; }

    public ReactiveCommand<Unit, Unit> NavigateToSupportEnquiriesCommand { get; set; }

    public DynamicList<FeatureLinkDtoViewModel, FeatureLink> PortalLinks;

    public ReactiveCommand<Unit, Unit> LoadPortalLinksCommand { get; set; }

    [Reactive]
    public string PortalLinksTitle { get; set; }

    public SupportViewModel()
    {
        ToolBarTitle = AppResources.SupportHub;
        TopLeftButtonState = TopLeftButtonState.Back;

        PortalLinksTitle = AppResources.PortalLinksCaps;
        LoadPortalLinksCommand = ReactiveCommand.CreateFromTask(LoadPortalLinksAsync);
        // Mirrors the fetch's executing state into IsBusy so a busy indicator follows the load.
        this.WhenAnyObservable(x => x.LoadPortalLinksCommand.IsExecuting).Subscribe(x => IsBusy = x);

        // List items are keyed by Title, and each FeatureLink is wrapped in a
        // FeatureLinkDtoViewModel.
        PortalLinks = new DynamicList<FeatureLinkDtoViewModel, FeatureLink>(x => x.Title, y => new FeatureLinkDtoViewModel(y));

        // An empty list blanks the title so the section header disappears. Each item's navigation
        // command also feeds IsBusy.
        this.WhenAnyValue(x => x.PortalLinks.IsDataLoaded).Subscribe(loaded =>
        {
            PortalLinksTitle = PortalLinks.Items.Count > 0 ? AppResources.PortalLinksCaps : string.Empty;
            foreach (var feature in PortalLinks.Items)
            {
                feature.NavigateToLinkCommand.IsExecuting.Subscribe(x => IsBusy = x);
            }
        });

        NavigateToFaqCategoriesCommand = ReactiveCommand.Create(NavigateToFaqCategories);

        NavigateToSupportEnquiriesCommand = ReactiveCommand.Create(NavigateToSupportEnquiries);
    }

    /// <summary>
    /// Converts each returned link with ToFeatureLink and removes those that convert to null.
    /// PortalLinks is replaced only when more than one link remains; a null response, or zero or
    /// one remaining link, leaves it unchanged. Example: three links with one failing conversion
    /// leave two, which replace the list.
    /// </summary>
    public async Task LoadPortalLinksAsync()
    {
        var links = await AppEnvironment.Current.StudentSupportMicroservice.GetPortalLinksAsync();
        if (links != null)
        {
            var featureLinks = links.Select(x => x.ToFeatureLink()).ToList();
            featureLinks.RemoveAll(f => f == null);
            if (featureLinks.Count > 1)
            {
                featureLinks.GetRange(1, featureLinks.Count - 1);
                PortalLinks.ResetAndAddRange(featureLinks);
            }
        }
    }

    private void NavigateToFaqCategories()
    {
        NavigationService.NavigateTo(AppPage.FAQCategories);
    }

    private void NavigateToSupportEnquiries()
    {
        NavigationService.NavigateTo(AppPage.SupportEnquiries);
    }

    /// <summary>
    /// Finds the link by its position in PortalLinks.Items and runs its navigation command;
    /// itemPosition must be inside the list's range.
    /// </summary>
    public void NavigateToPortalLink(int itemPosition)
    {
        var portalLink = PortalLinks.Items[itemPosition];
        if (PortalLinks != null)
        {
            portalLink.NavigateToLinkCommand.ExecuteCommand();
        }
    }
}
