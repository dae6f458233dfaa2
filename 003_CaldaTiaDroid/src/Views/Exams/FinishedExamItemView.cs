/*
 * Binds a finished-exam row: the name/status block, radial progress control and favourite icon are
 * filled from an ExamDtoViewModel. The radial customizer is built once in the constructor. The
 * subscription refreshes every view each time the ViewModel property is set, starting with its
 * current value.
 */
using System;
using System.Reactive.Linq;
using Android.Content;
using Android.Views;
using Android.Widget;
using ReactiveUI;
using CaldaTia.Core.ViewModels.Dto;
using CaldaTia.Droid.Infrastructure.CustomViews;
using CaldaTia.Droid.Infrastructure.Extensions;
using CaldaTia.Localization.Resources;

namespace CaldaTia.Droid.Views.Exams
{
    public class FinishedExamItemView : ReactiveViewHost<ExamDtoViewModel>
    {
        RadialProgressWithImage RadialControlExam { get; set; }
        ImageView FavouriteImageFinishedExam { get; set; }

        public FinishedExamItemView(ExamDtoViewModel viewModel, Context ctx, ViewGroup parent) : base(ctx, Resource.Layout.FinishedExamItem, parent)
        {
            ViewModel = viewModel;

            ExamRadialControlCustomizer radialControlCustomizer = new ExamRadialControlCustomizer(RadialControlExam);

            this.WhenAnyValue(x => x.ViewModel).Subscribe(_ =>
            {
                // A new name/status customizer is made on each update, looking up its root layout
                // by id each time.
                var nameStatusControlCustomizer = new NameStatusControlCustomizer(View.FindViewById<LinearLayout>(Resource.Id.RootNameStatusControl));
                // The localized result-type label is passed as the fourth value alongside name,
                // type and status.
                nameStatusControlCustomizer.SetData(ViewModel.ExamName, ViewModel.ExamType, ViewModel.StatusText, AppResources.ResultType);
                radialControlCustomizer.SetData(ViewModel.Progress);
                FavouriteImageFinishedExam.SetFavoriteColoredIcon(ViewModel.IsFavorite);
            });
        }
    }
}
