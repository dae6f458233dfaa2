/*
 * Lists things to do in a paged list: each ApiToDoItemPreviewViewModel is drawn as a
 * ThingToDoListViewItem, and a tap puts the tapped item into SelectedToDoItem.
 */
using Android.App;
using Android.Content.PM;
using CaldaTia.Core.ViewModels.Dto;
using CaldaTia.Core.ViewModels.ThingsToDo;
using CaldaTia.Droid.Activities.Base;
using CaldaTia.Droid.Adapters;
using CaldaTia.Droid.Views;
using StudentEngage.Models.Dtos.ToDoItems;

namespace CaldaTia.Droid.Activities.Events
{
    /// <summary>Things to do; a tap opens the thing to do.</summary>
    [Activity(Label = "Things to do", ScreenOrientation = ScreenOrientation.Portrait)]
    public class ThingsToDoActivity : PagedListAppCompatActivityBase<ThingsToDoViewModel, ApiToDoItemPreviewViewModel, ApiToDoItemPreviewDTO>
    {
        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            ViewModel = new ThingsToDoViewModel();
            OnCreateList(savedInstanceState,
                new ElevatedItemsListAdapter<ApiToDoItemPreviewViewModel>(ViewModel.Items, (x, p) => new ThingToDoListViewItem(this, x, p)),
                position =>
                {
                    // Null goes in before the item, so the second assignment counts as a change
                    // even when that row is already selected.
                    ViewModel.SelectedToDoItem = null;
                    ViewModel.SelectedToDoItem = ViewModel.Items[position];
                });
        }
    }
}
