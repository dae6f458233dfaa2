/*
 * Shows one to-do preview with its name and details, a full-width image loaded whenever a non-null
 * image URL arrives, and a fixed localized details caption.
 */
using System;
using System.Reactive.Linq;
using Android.Content;
using Android.Views;
using Android.Widget;
using Newtonsoft.Json.Linq;
using CaldaTia.Core.ViewModels;
using CaldaTia.Core.ViewModels.Dto;
using CaldaTia.Droid.Infrastructure.Extensions;
using CaldaTia.Droid.Infrastructure;
using CaldaTia.Droid.Views.Base;
using CaldaTia.Localization.Resources;
using ReactiveUI;

namespace CaldaTia.Droid.Views
{
    public class ThingToDoListViewItem : BaseReactiveViewHost<ApiToDoItemPreviewViewModel>
    {
        public ImageView ThingToDoImage { get; set; }
        public TextView Name { get; set; }
        public TextView Description { get; set; }
        public TextView DetailsTextView { get; set; }

        public ThingToDoListViewItem(Context ctx, ApiToDoItemPreviewViewModel vm, ViewGroup parent) : base(ctx, 
            Resource.Layout.view_thing_todo_list_item_wj, 
            parent)
        {
            this.ViewModel = vm;

            this.OneWayBind(ViewModel, x => x.Name, x => x.Name.Text);
            // The view model's Details go into the text view named Description, while
            // DetailsTextView only ever holds the caption set below.
            this.OneWayBind(ViewModel, x => x.Details, x => x.Description.Text);
            // Null URLs are filtered out, so the image loader is only called with a URL, and it
            // runs again each time the URL changes.
            this.WhenAnyValue(x => x.ViewModel.ImageURL).Where(x => x != null).Subscribe(x =>
            {
                this.ThingToDoImage.LoadFullWidthInheritImage(x);
            });
            this.DetailsTextView.SetText(AppResources.DetailsCaps);
        }
    }
}
