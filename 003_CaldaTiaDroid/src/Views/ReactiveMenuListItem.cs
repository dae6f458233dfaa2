/*
 * Shows one menu entry with a title, an icon chosen by resource name and a fixed chevron, and runs
 * the item's command when the row is tapped.
 */
using System;
using Android.Content;
using Android.Views;
using Android.Widget;
using Plugin.CurrentActivity;
using CaldaTia.Core.Common;
using CaldaTia.Droid.Infrastructure.Extensions;
using ReactiveUI;

namespace CaldaTia.Droid.Views
{
    public class ReactiveMenuListItem : ReactiveViewHost<ReactiveMenuItem>
    {
        public ImageView ItemIconImageView { get; set; }
        public TextView ItemTitleTextView { get; set; }
        public ImageView ItemActionImageView { get; set; }

        /// <summary>
        /// The Context comes from the current activity rather than a parameter, so building this
        /// row needs an activity to be current.
        /// </summary>
        public ReactiveMenuListItem(ReactiveMenuItem viewModel, ViewGroup parent) : base(CrossCurrentActivity.Current.Activity, Resource.Layout.reactive_menu_list_item, parent,false,true)
        {
            this.ViewModel = viewModel;

            // Fills title, icon and chevron from the current view model on subscribe, and again if
            // the ViewModel property is given another item.
            this.WhenAnyValue(x => x.ViewModel)
                .Subscribe(x =>
                {
                    this.ItemTitleTextView.Text = x.DisplayText;
                    this.ItemIconImageView.SetImageResourceFromName(x.Icon);
                    this.ItemActionImageView.SetImageResource(Resource.Drawable.ic_chevron_right);

                });

            // Binds the item's Command to a tap on the whole row view.
            this.BindCommand(this.ViewModel, x => x.Command, x => x.View);
        }
    }
}
