/*
 * Declares the parameter objects passed between screens during navigation. Each class implements
 * INavigationParameter with a Key property that returns a fixed string, plus settable properties
 * carrying the data the target screen needs. None of the classes has behaviour of its own. Regions
 * group them by feature area.
 */
using System;
using System.Collections.ObjectModel;
using CaldaTia.Core.Interfaces;
using CaldaTia.Core.ViewModels;
using CaldaTia.Core.ViewModels.Dto;
using CaldaTia.Core.ViewModels.Groups;
using CaldaTia.Core.ViewModels.Home;
using CaldaTia.Core.ViewModels.Main;
using CaldaTia.Core.ViewModels.Pages;
using CaldaTia.Core.ViewModels.Profile;
using StudentEngage.Models;

namespace CaldaTia.Core.NavigationParameters
{
	#region Groups
	/// <summary>
	/// Key returns the same literal on every read; the literal matches the class name here and in
	/// most classes below.
	/// </summary>
	public class GroupsNavigationParameter : INavigationParameter
	{
		public string Key => "GroupsNavigationParameter";
		public GroupsTab SelectedTab { get; set; }
	}
	
	/// <summary>
	/// Carries a group id, the view state to open in, and a flag set when navigation starts from
	/// the main feed.
	/// </summary>
	public class GroupFeedNavigationParameter : INavigationParameter
	{
		public string Key => "GroupFeedNavigationParameter";
		public int GroupId { get; set; }
		public GroupDetailViewState GroupViewState { get; set; }
		public bool FromMainFeed { get; set; }
	}

	public class GroupMenuNavigationParameter : INavigationParameter
	{
		public string Key => "GroupMenuNavigationParameter";
		public int GroupId { get; set; }
		public bool IsAdmin { get; set; }
	}
	
	public class GroupSettingsNavigationParameter : INavigationParameter
	{
		public string Key => "GroupSettingsNavigationParameter";
		/// <summary>
		/// Nullable, unlike the GroupId of the neighbouring group parameters, so this parameter can
		/// be sent with no group id at all.
		/// </summary>
		public int? GroupId { get; set; }
	}

	public class UpdateGroupNavigationParameter : INavigationParameter
	{
		public string Key => "UpdateGroupNavigationParameter";
		public int GroupId { get; set; }
		public string Information { get; set; }
	}
	#endregion
	
	#region Instant Message
	/// <summary>
	/// Declares no members, so its key and properties all come from ChatThreadParameter.
	/// </summary>
	public class InstantMessageThreadParticipantsParameter : ChatThreadParameter
	{
	}

	#endregion
	
	#region Login
	/// <summary>
	/// The optional prefill values for the login form travel as plain string properties alongside
	/// the institution id.
	/// </summary>
	public class LoginNavigationParameter : INavigationParameter
	{
		public string Key => "LoginNavigationParameter";
		public int InstitutionId { get; set; }
		public string UserNamePrefill { get; set; }
		public string PasswordPrefill { get; set; }
	}
	
	public class LoginOpenIdNavigationParameter : INavigationParameter
	{
		public string Key => "LoginOpenIdNavigationParameter";
		public int InstitutionId { get; set; }
	}
	#endregion

	#region MainScreen
	/// <summary>
	/// Carries only the view state for the main screen.
	/// </summary>
	public class MainScreenNavigationParameter : INavigationParameter
	{
		public string Key => "MainScreenNavigationParameter";
		public MainScreenViewState ViewState { get; set; }
	}
	#endregion

	#region Pages
	/// <summary>
	/// Same shape as GroupFeedNavigationParameter, with an id, a view state and a main feed flag,
	/// but for pages.
	/// </summary>
	public class PageDetailsNavigationParameter : INavigationParameter
	{
		public string Key => "PageDetailsNavigationParameter";
		public int PageId { get; set; }
		public PageDetailViewState PageDetailViewState { get; set; }
		public bool FromMainFeed { get; set; }
	}

	public class UpdatePageNavigationParameter : INavigationParameter
	{
		public string Key => "UpdatePageNavigationParameter";
		public int PageId { get; set; }
	}

	public class PagesNavigationParameter : INavigationParameter
	{
		public string Key => "PagesNavigationParameter";
		public PagesTab SelectedTab { get; set; }
		public bool UserOwnsPages { get; set; }
	}

	public class PageMoreNavigationParameter : INavigationParameter
	{
		public string Key => "PageMoreNavigationParameter";
		public int PageId { get; set; }
		public string PageName { get; set; }
	}

	public class PagePostPublishNavigationParameter : INavigationParameter
	{
		public string Key => "PagePostPublishNavigationParameter";
		public int PageId { get; set; }
	}
	#endregion
	
	#region Policy
	public class PolicyDetailNavigationParameter : INavigationParameter
	{
		public string Key => "PolicyDetailNavigationParameter";
		public PolicyType PolicyType { get; set; }
	}
	#endregion

	#region Posts
	/// <summary>
	/// Post id with a PostType, the same pair that PostNavigationParameter carries along with its
	/// read-only and no-commenting flags.
	/// </summary>
	public class LikesNavigationParameter : INavigationParameter
	{
		public string Key => "LikesNavigationParameter";
		public int PostId { get; set; }
		public PostType PostType { get; set; }
	}
	
	public class PostNavigationParameter : INavigationParameter
	{
		public string Key => "PostNavigationParameter";
		public int Id { get; set; }
		public PostType PostType { get; set; }
		public bool IsReadOnly { get; set; }
		public bool PreventCommenting { get; set; }
	}
	#endregion

	#region Profile
	public class ProfileNavigationParameter : INavigationParameter
	{
		/// <summary>
		/// The key string differs from the class name, so any lookup by key must use this literal
		/// rather than the type name.
		/// </summary>
		public string Key => "ProfileViewModelNavigationParameter";
		public int ProfileId { get; set; }
		public string DisplayName { get; set; }
		public string ImageUrl { get; set; }
		public ProfileViewState ProfileViewState { get; set; }
		public bool FromMainFeed { get; set; }
	}
	#endregion
	
	#region Registration
	/// <summary>
	/// Institution id only, like LoginOpenIdNavigationParameter.
	/// </summary>
	public class RegistrationNavigationParameter : INavigationParameter
	{
		public string Key => "RegistrationNavigationParameter";
		public int InstitutionId { get; set; }
	}
	#endregion

	#region Report
	public class ReportNavigationParameter : INavigationParameter
	{
		public string Key => "ReportNavigationParameter";
		public int ReportId { get; set; }
		public AbuseReportType ReportType { get; set; }
		public string ReportedProfileDisplayName { get; set; }
	}
	#endregion

	#region Search
	public class SearchGroupMembersNavigationParameter : INavigationParameter
	{
		public string Key => "SearchGroupMembersNavigationParameter";
		public int GroupId { get; set; }
		public MemberSearchType SearchType { get; set; }
		/// <summary>
		/// A reference-type property, so the sender and the receiving screen share the same
		/// collection instance, and changes made on one side are visible on the other.
		/// </summary>
		public ObservableCollection<int> SelectedIds { get; set; }
	}

	public class SearchNavigationParameter : INavigationParameter
	{
		public string Key => "SearchNavigationParameter";
		public SearchType SearchType { get; set; }
	}
	#endregion

	#region Settings
	public class SettingsNavigationParameter : INavigationParameter
	{
		public string Key => "SettingsNavigationParameter";
		/// <summary>
		/// A plain int, unlike the enum-typed view states elsewhere in this file.
		/// </summary>
		public int SettingsViewState { get; set; }
	}
	#endregion

	#region Set Password
	public class SetPasswordNavigationParameter : INavigationParameter
	{
		public string Key => "SetPasswordNavigationParameter";
		/// <summary>
		/// Carries the same PremisesId, Username and Password trio as
		/// TermsAndConditionNavigationParameter.
		/// </summary>
		public int PremisesId { get; set; }
		public string Username { get; set; }
		public string Password { get; set; }
	}
	#endregion
	
	#region Support
	public class SupportNavigationParameter : INavigationParameter
	{
		public string Key => "SupportNavigationParameter";
		public bool IsFaqsOnly { get; set; }
		/// <summary>
		/// Nullable, so the parameter can be sent with no enquiry id.
		/// </summary>
		public int? EnquiryID { get; set; }
		public string EdgeViewName { get; set; }
	}
	
	public class SelectEnquiryCategoryNavigationParameter : INavigationParameter
	{
		public string Key => "SelectEnquiryCategoryNavigationParameter";
		/// <summary>
		/// A Guid, unlike the integer ids in the other parameters.
		/// </summary>
		public Guid EnquiryCategoryId { get; set; }
		public string Label { get; set; }
	}
	#endregion
	
	#region Terms and conditions
	public class TermsAndConditionNavigationParameter : INavigationParameter
	{
		public string Key => "TermsAndConditionNavigationParameter";
		public int PremisesId { get; set; }
		public string OAuthToken { get; set; }
		public string Username { get; set; }
		public string Password { get; set; }
		/// <summary>
		/// A flag sent alongside the credential fields; its effect is decided by the receiving
		/// screen.
		/// </summary>
		public bool ConfirmTsandcsIdWhileLoggedIn { get; set; }
	}
	#endregion

	#region ThingsToDo
	public class ThingToDoDetailsNavigationParameter : INavigationParameter
	{
		public string Key => "ThingToDoDetailsNavigationParameter";
		public int ThingToDoId { get; set; }
	}
	#endregion

	#region Timetable
	public class TimetableNavigationParameter : INavigationParameter
	{
		public string Key => "TimetableNavigationParameter";
		/// <summary>
		/// Carries a whole view-model entry rather than an id, so the target receives that same
		/// object instance.
		/// </summary>
		public TimeTableDtoViewModel TimetableEntry { get; set; }
	}
	#endregion
	
	#region UserTaskBoard
	public class UserTaskBoardNavigationParameter : INavigationParameter
	{
		public string Key => "UserTaskBoardNavigationParameter";
		public int TaskBoardId { get; set; }
		/// <summary>
		/// The board type is sent with the board id, while the two task parameters below carry only
		/// a task id.
		/// </summary>
		public TaskBoardType Type { get; set; }
	}

	public class UserTaskMembersNavigationParameter : INavigationParameter
	{
		public string Key => "UserTaskMembersNavigationParameter";
		public int TaskId { get; set; }
	}

	public class UserTaskEditMenuNavigationParameter : INavigationParameter
	{
		public string Key => "UserTaskEditMenuNavigationParameter";
		public int TaskId { get; set; }
	}
	#endregion
}
