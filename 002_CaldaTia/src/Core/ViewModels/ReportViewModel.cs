/*
 * Drives a screen that files an abuse report against an account, group, page, shop or a piece of
 * content. ReadNavigationParameter stores the report target and runs the load command, which for
 * post and comment types fetches the reported text and its author's id. The send command then
 * checks the typed reason and posts the report. The author id found while loading is state shared
 * with SendReport, so loading has to finish before sending for a content report to name its author
 * rather than fall back to the report id.
 */
using Splat;

namespace CaldaTia.Core.ViewModels;

using System;
using System.Reactive;
using System.Threading.Tasks;

using CaldaTia.Core.Environment;
using CaldaTia.Core.NavigationParameters;
using CaldaTia.Core.ViewModels.Base;

using ReactiveUI;
using ReactiveUI.Fody.Helpers;

using CaldaTia.Localization.Resources;
using StudentEngage.Models;

public class ReportViewModel : LoadableViewModelBase<Unit>
{
    /// <summary>
    /// Id of the profile being reported; stays 0 until loading finds an author or SendReport fills
    /// it from ReportId.
    /// </summary>
    private int _profileId;
    public ReportNavigationParameter NavigationParameter { get; set; }

    /// <summary>
    /// Reading this before ReadNavigationParameter has run dereferences a null NavigationParameter.
    /// </summary>
    public AbuseReportType ReportType => NavigationParameter.ReportType;
    public ReactiveCommand<Unit, Unit> SendReportCommand { get; }

    [Reactive] public string ReportText { get; set; }
    [Reactive] public string ReportContent { get; set; }
    [Reactive] public bool HasReportContent { get; set; }

    public ReportViewModel()
    {
        TopLeftButtonState = TopLeftButtonState.Back;
        ToolBarTitle = AppResources.Report;
        LoadCommand = CheckedCommand.CreateFromTask(LoadReportText);
        SendReportCommand = CheckedCommand.CreateFromTask(SendReport);
        // Mirrors the send command's running state into IsBusy so the view can show progress while
        // the report goes out.
        this.WhenAnyObservable(x => x.SendReportCommand.IsExecuting).Subscribe(x => IsBusy = x);
    }

    /// <summary>
    /// Other, Shop and ShopPost require a reason; other types take optional detail, matching the
    /// check in SendReport.
    /// </summary>
    public string PlaceHolderText
    {
        get
        {
            switch (ReportType)
            {
                case var _ when ReportType == AbuseReportType.Other:
                case AbuseReportType.Shop:
                case AbuseReportType.ShopPost:
                    return AppResources.ProvideReason;
                default:
                    return AppResources.AdditionalReportInfo;
            }
        }

    }

    private async Task SendReport()
    {
        // Text equal to the placeholder counts as empty, so a field still showing its hint is
        // never sent as the reason.
        var report = ReportText == PlaceHolderText ? string.Empty : ReportText;
        if (ReportType == AbuseReportType.Other 
            || ReportType == AbuseReportType.Shop 
            || ReportType == AbuseReportType.ShopPost)
        {
            if (string.IsNullOrWhiteSpace(report))
            {
                // Nothing is sent and the page stays open so the user can type a reason.
                await LangDialogService.ShowOk(AppResources.Report, AppResources.ProvideReason);
                return;
            }
        }

        // A post's or comment's author was read with its description; anything else reported is
        // its own id.
        if (_profileId == 0)
        {
            _profileId = NavigationParameter.ReportId;
        }
        var reportResult = await TorrarelApi.ReportUser(report, _profileId, ReportType.ToString(),
            NavigationParameter.ReportId);
        // A false result shows no message and leaves the page open.
        if (reportResult)
        {
            var result = await LangDialogService.Show(AppResources.ReportSuccessful,
                AppResources.ReportSubmittedSuccessfully, AppResources.OK);
            // Only a positive answer closes the page; dismissing the dialog another way leaves it
            // open.
            if (result == DialogResult.Positive)
            {
                NavigationService.FinishCurrentAppPage();
            }
        }
    }

    public void ReadNavigationParameter(INavigationParameterStore store)
    {
        NavigationParameter = store.Get<ReportNavigationParameter>();
        // The load reads ReportType from NavigationParameter, so the parameter must be stored
        // before the command runs.
        ExecuteLoadCommand();
    }

    private async Task LoadReportText()
    {
        // Types that name an account, group, page or shop have no content to show; every other
        // type is treated as a post or comment whose text is fetched.
        switch (ReportType)
        {
            case var _ when ReportType == AbuseReportType.Other:
            case var _ when ReportType == AbuseReportType.Shop:
            case var _ when ReportType == AbuseReportType.ShopPost:
            case AbuseReportType.User:
            case AbuseReportType.Group:
            case AbuseReportType.UserPage:
                HasReportContent = false;
                break;
            default:
                HasReportContent = true;
                await ReportPostOrCommentSetup();
                break;

        }


    }

    private async Task ReportPostOrCommentSetup()
    {
        var reportId = NavigationParameter.ReportId;
        StudentEngage.Models.Dtos.AbuseReportDescriptions.AbuseReportingDescriptionDTO abuseReportDTO = null;
        // A type not listed here leaves the DTO null, which closes the page below.
        switch (ReportType)
        {
            case AbuseReportType.GroupPost:
                abuseReportDTO = await TorrarelApi.GetGroupPostReportDescription(reportId);
                break;
            case AbuseReportType.PagePost:
                abuseReportDTO = await TorrarelApi.GetPagePostReportDescription(reportId);
                break;
            case AbuseReportType.Comment:
                abuseReportDTO = await TorrarelApi.GetPagePostCommentReportDescription(reportId);
                break;
            case AbuseReportType.ProfilePost:
                abuseReportDTO = await TorrarelApi.GetProfilePostReportDescription(reportId);
                break;
        }
        if (abuseReportDTO != null)
        {
            ReportContent = abuseReportDTO.Content;
            // Kept so SendReport reports the author of the content rather than the content's own
            // id.
            _profileId = abuseReportDTO.AuthorId;
        }
        else
        {
            // With no description the page closes instead of offering a report with nothing to
            // show.
            NavigationService.FinishCurrentAppPage();
        }
    }

}
