/*
 * Binds one group list item to a BasicGroupDtoViewModel. The constructor fills the view
 * properties, then SetBinding ties the title, the description and its spoken form, and the item
 * click to the view model. The title is fixed to one ellipsized line and the description to two.
 * The date row's visibility is set once from the constructor flag, not from the view model.
 */
using System;
using Android.Graphics;
using Android.Text;
using Android.Views;
using Android.Widget;
using DynamicData.Binding;
using ReactiveUI;
using ReactiveUI.AndroidX;
using CaldaTia.Core.ViewModels.Dto.Home;
using CaldaTia.Droid.Infrastructure.Extensions;
using CaldaTia.Localization.Resources;

namespace CaldaTia.Droid.ViewHolders.Groups;

public class BasicGroupViewHolder : ReactiveRecyclerViewViewHolder<BasicGroupDtoViewModel>
{
    private readonly bool _hideDate;

    public TextView GroupTitleTextView { get; set; }
    public TextView GroupInformationTextView { get; set; }
    public LinearLayout SuggestedCardItemLinearLayout { get; set; }

    public LinearLayout DateLinearLayout { get; set; }
    
    public BasicGroupViewHolder(View itemView, bool hideDate) : base(itemView)
    {
        _hideDate = hideDate;
        // Must run before SetBinding, which dereferences DateLinearLayout and the text views that
        // this call fills.
        this.WireUpControls();
        SetBinding();
        
        GroupInformationTextView.Ellipsize = TextUtils.TruncateAt.End;
        GroupInformationTextView.SetLines(2);
        GroupTitleTextView.Ellipsize = TextUtils.TruncateAt.End;
        GroupTitleTextView.SetLines(1);
    }

    private void SetBinding()
    {
        DateLinearLayout.Visibility = _hideDate.ToInvertedVisibility();

        this.OneWayBind<BasicGroupDtoViewModel, BasicGroupViewHolder, string, string>(
            ViewModel,
            vm => vm.Name,
            v => v.GroupTitleTextView.Text);
        
        this.OneWayBind<BasicGroupDtoViewModel, BasicGroupViewHolder, string, string>(
            ViewModel,
            vm => vm.Description,
            v => v.GroupInformationTextView.Text);
        
        // Fires on every change of ViewModel or of its Description, so a recycled holder gets a
        // new spoken description along with the new text.
        this.WhenAnyValue(x => x.ViewModel.Description).Subscribe(x =>
        {
            GroupInformationTextView.ContentDescription = StringHelper.GetAccessibilitySentence(x);
        });
        
        // A click anywhere on the item's root view runs the view model's navigation command.
        this.BindCommand(
            ViewModel,
            vm => vm.NavigateToSuggestedGroupsCommand,
            v => v.View);
    }
}
