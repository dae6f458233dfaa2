/*
 * Shows one FAQ entry and lets the user rate it. LoadCommand fetches the entry for
 * NavigationParameter's Id, and each result goes to MapDto, which fills the header, content,
 * attachments and the rating and comment flags. Like and Dislike record UserRating and open the
 * feedback area only when the entry allows comments. SubmitFeedbackAsync sends that rating with
 * FeedbackComment, then hides the rating controls and shows the thank-you text.
 * NavigationParameter must be set before LoadCommand runs.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System.Reactive;
using System.Threading.Tasks;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using StudentEngage.Models.Dtos;
using StudentEngage.Models.Dtos.MicroServices.StudentSupport;
using CaldaTia.Core.Environment;
using CaldaTia.Core.ViewModels.Base;
using CaldaTia.Core.ViewModels.Dto.Support;
using CaldaTia.Localization.Resources;

namespace CaldaTia.Core.ViewModels.Support;

public class FAQDetailViewModel : LoadableViewModelBase<FaqDetailDto>
{
    [Reactive]
    public NavigationParameters.FAQDetailNavigationParameter NavigationParameter { get; set; }
    
    [Reactive]
    public string Header { get; private set; }
    
    [Reactive]
    public string Content { get; private set; }
    
    [Reactive]
    public ReadOnlyObservableCollection<ImageDtoViewModel> Images { get; private set; }
    
    [Reactive]
    public ReadOnlyObservableCollection<AttachmentDtoViewModel> Attachments { get; private set; }
    
    [Reactive]
    public bool FeedBackVisible { get; private set; }
    
    [Reactive]
    public bool ThankyouTextVisible { get; private set; }
    
    [Reactive]
    public bool AreImagesVisible { get; private set; }
    
    [Reactive]
    public bool AreAttachmentsVisible { get; private set; }
    
    [Reactive]
    public bool AllowRating { get; private set; }
    
    [Reactive]
    public bool AllowComments { get; private set; }
    
    [Reactive]
    public bool IsContentVisible { get; private set; }
    
    [Reactive]
    public ReactiveCommand<Unit, Unit> LikeCommand { get; set; }
    
    [Reactive]
    public ReactiveCommand<Unit, Unit> DislikeCommand { get; set; }
    
    [Reactive]
    public ReactiveCommand<Unit, Unit> SubmitFeedbackCommand { get; set; }
    
    [Reactive]
    public ReactiveCommand<Unit, Unit> NavigateToLogEnquiryCommand { get; set; }
    
    [Reactive]
    public string FeedbackComment { get; set; }
    
    [Reactive]
    public bool? UserRating { get; private set; }
    
    public FAQDetailViewModel()
    {
        // Sets the search type, toolbar title and back-button state before any command is built.
        Setup();

        DislikeCommand = ReactiveCommand.Create(DislikeButtonClicked);
        LikeCommand = ReactiveCommand.Create(LikeButtonClicked);
        SubmitFeedbackCommand = ReactiveCommand.CreateFromTask(SubmitFeedbackAsync);
        NavigateToLogEnquiryCommand = CreateNavigationCommand(AppPage.LogEnquiry);

        LoadCommand = ReactiveCommand.CreateFromTask(LoadARecordAsync);
        // A ReactiveCommand emits each result it produces, so the displayed fields are mapped
        // again every time LoadCommand completes.
        LoadCommand?.Subscribe(MapDto);
    }

    private void Setup()
    {
        SearchType = SearchType.All;
        ToolBarTitle = AppResources.FAQ;
        TopLeftButtonState = TopLeftButtonState.Back;
    }
    
    private void DislikeButtonClicked()
    {
        // The rating is recorded whether or not comments are allowed, and pressing Like after
        // Dislike simply overwrites UserRating.
        FeedBackVisible = AllowComments;
        UserRating = false;
    }

    private void LikeButtonClicked()
    {
        FeedBackVisible = AllowComments;
        UserRating = true;
    }

    private async Task<FaqDetailDto> LoadARecordAsync()
    {
        // The Data part of the navigation parameter is asserted non-null, and the FAQ id is sent
        // as a string.
        return await AppEnvironment.Current.StudentSupportMicroservice.GetAFaqAsync(NavigationParameter.Data!.Id.ToString());
    }

    private async Task SubmitFeedbackAsync()
    {
        // Like or Dislike must have run first, because Positive reads UserRating's Value directly.
        var faqNewFeedbackDto = new FaqNewFeedbackDto
        {
            Positive =  UserRating!.Value,
            Comments = FeedbackComment
        };

        await AppEnvironment.Current.StudentSupportMicroservice.CreateNewFeedbackAsync(NavigationParameter.Data.Id.ToString(), faqNewFeedbackDto);
        // These updates run only after the service call returns, so a throwing call leaves the
        // rating controls as they were.
        FeedBackVisible = false;
        AllowRating = false;
        ThankyouTextVisible = true;
    }

    private void MapDto(FaqDetailDto dto)
    {
        Header = dto.Title;
        Content = dto.Content;
        AreImagesVisible = Images?.Count > 0;
        // A null attachment list becomes an empty collection, so Attachments is never null after
        // mapping and an entry with no attachments reports AreAttachmentsVisible as false.
        Attachments = new ReadOnlyObservableCollection<AttachmentDtoViewModel>(new ObservableCollection<AttachmentDtoViewModel>(
            dto.FaqAttachments?.Select(x => new AttachmentDtoViewModel(x)) ?? Enumerable.Empty<AttachmentDtoViewModel>()));
        AreAttachmentsVisible = Attachments?.Count > 0;
        // Any non-null Content counts as visible, whatever its length.
        IsContentVisible = Content != null;
        AllowRating = dto.AllowRating;
        AllowComments = dto.AllowComments;
    }
}
