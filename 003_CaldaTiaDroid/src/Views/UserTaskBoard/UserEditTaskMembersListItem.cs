/*
 * Two rows share one member layout with initials and display name. The editing row also shows a
 * checkmark or outline icon that follows IsMember. Its taps go to the parent members view model:
 * tapping the initials opens the member's profile, and tapping anywhere else on the row adds or
 * removes the member. The plain row only binds the texts and has no icon or taps.
 */
using System;
using Android.Content;
using Android.Widget;
using Android.Views;
using ReactiveUI;
using CaldaTia.Core.Extensions;
using CaldaTia.Core.ViewModels;
using CaldaTia.Core.ViewModels.Dto;
using CaldaTia.Droid.Infrastructure.Extensions;
using CaldaTia.Localization.Resources;
using CaldaTia.Droid.Views.Base;
using CaldaTia.Droid.Infrastructure;

namespace CaldaTia.Droid.Views.UserTaskBoard
{
    
    public class UserEditTaskMembersListItem : BaseReactiveViewHost<UserTaskMemberDtoViewModel>
    {
        public TextView MembersInitialsTextView { get; set; }
        public TextView MemberNameTextView { get; set; }
        
        public ImageView DecorationImageView { get; set; }

        /// <summary>
        /// The parent view model is taken so the row's taps can run its commands with this row's
        /// member.
        /// </summary>
        public UserEditTaskMembersListItem(Context ctx, UserTaskMembersViewModel parentVm, UserTaskMemberDtoViewModel vm, ViewGroup parent) : base(ctx, 
            Resource.Layout.view_task_user_list_item, 
            parent)
        {
            this.ViewModel = vm;

            this.OneWayBind(ViewModel, x => x.Initials, x => x.MembersInitialsTextView.Text);
            this.OneWayBind(ViewModel, x => x.DisplayName, x => x.MemberNameTextView.Text);
            // IsMember drives both the icon and the primary tint. For example, true gives a tinted
            // checkmark and false gives the untinted grey outline.
            this.WhenAnyValue(v => v.ViewModel.IsMember)
                .Subscribe(isMember =>
                {
                    this.DecorationImageView.SetImageResource(isMember ? Resource.Drawable.checkmark : Resource.Drawable.circle_outline_light_gray);
                    this.DecorationImageView.TintWithPrimaryIf(isMember);
                });


            // Because the initials view has its own click handler, a tap on it runs only the
            // profile command instead of reaching the row's toggle.
            this.MembersInitialsTextView.Click += (object s, EventArgs e) => { parentVm.NavigateToProfileCommand.ExecuteCommand(ViewModel);};

            // The row's click runs AddOrRemoveMemberCommand with this member, and the icon then
            // follows the resulting IsMember value.
            this.View.Click += (object s, EventArgs e) => { parentVm.AddOrRemoveMemberCommand.ExecuteCommand(ViewModel); };
        }
    }

   /// <summary>
   /// This read-only version uses the same layout but only binds initials and name, with no icon
   /// update or click handling.
   /// </summary>
   public class UserTaskMemberListItem : BaseReactiveViewHost<UserTaskMemberDtoViewModel>
    {
        public TextView MembersInitialsTextView { get; set; }
        public TextView MemberNameTextView { get; set; }

        public UserTaskMemberListItem(Context ctx, UserTaskMemberDtoViewModel vm, ViewGroup parent) : base(ctx, 
            Resource.Layout.view_task_user_list_item, 
            parent)
        {
            this.ViewModel = vm;

            this.OneWayBind(ViewModel, x => x.Initials, x => x.MembersInitialsTextView.Text);
            this.OneWayBind(ViewModel, x => x.DisplayName, x => x.MemberNameTextView.Text);
        }
    }
}
