using System;
using Android.OS;
using Android.Views;
using Android.Widget;
using CaldaTia.Core.ViewModels.Base;
using CaldaTia.Core.ViewModels.Dto;
using CaldaTia.Droid.Activities.Base;
using CaldaTia.Droid.Infrastructure.Extensions;
using CaldaTia.Droid.ViewBinders;

namespace CaldaTia.Droid.Activities.StudentView
{
    /// <summary>
    /// A screen of the Edge student's own views (activity_student_view). Its view model switches what
    /// shows through a view state, and the screen draws each state anew: a message, rows and buttons
    /// (a tap hands on the row's item), or a location.
    /// </summary>
    public abstract class StudentViewActivityBase<TViewModel> : AppCompatActivityBase<TViewModel> where TViewModel : ViewModelBase
    {
        protected TextView Message => FindViewById<TextView>(Resource.Id.student_view_message);
        protected LinearLayout Details => FindViewById<LinearLayout>(Resource.Id.student_view_details);
        protected LinearLayout Map => FindViewById<LinearLayout>(Resource.Id.student_view_map);

        protected void OnCreate(Bundle savedInstanceState, TViewModel viewModel)
        {
            ViewModel = viewModel;
            base.OnCreate(savedInstanceState);
            SetContentAndWireUp(Resource.Layout.activity_student_view);
        }

        /// <summary>Empties the screen, leaving only the message (hidden when null).</summary>
        protected void Clear(string message = null)
        {
            Message.Text = message;
            Message.SetVisibility(message != null);
            Details.RemoveAllViews();
            Map.RemoveAllViews();
            Map.SetVisibility(false);
        }

        /// <summary>Adds a row (an item view's View) to the details; a tap runs tapped.</summary>
        protected void AddRow(View view, Action tapped = null)
        {
            if (tapped != null)
                view.Click += (s, e) => tapped();
            Details.AddView(view);
        }

        protected void AddText(string text, Action tapped = null) => AddRow(new TextView(this) { Text = text }, tapped);

        protected void AddButton(string text, Action tapped) => AddRow(new Button(this) { Text = text }, tapped);

        protected void AddButton(int textId, Action tapped) => AddButton(GetString(textId), tapped);

        /// <summary>Shows the location's address and the position that opens the maps app.</summary>
        protected async void ShowMap(ILocationDtoViewModel location) => await MapWithLongAddressViewBinder.BindAsync(Map, location);
    }
}
