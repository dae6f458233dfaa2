/*
 * Connects a SwipeRefreshLayout's pull gesture either to a plain action or to a list view model's
 * refresh command, and shows or hides its spinner. Every method does nothing when the layout is
 * null.
 */
using System;
using AndroidX.SwipeRefreshLayout.Widget;
using CaldaTia.Core.ViewModels.Base;

namespace CaldaTia.Droid.Infrastructure.Extensions
{
    public static class SwipeRefreshExtensions
    {
        public static void SetWithAction(this SwipeRefreshLayout srl, Action action)
        {
            if (srl != null)
            {
                // Each call adds another handler, so calling it twice runs the action twice per
                // pull.
                srl.Refresh += (s, e) =>
                {
                    action?.Invoke();
                };
            }
        }

        public static void SetWithAction<TViewModel, TItem>(this SwipeRefreshLayout srl, LoadableListViewModelBase<TViewModel, TItem> viewModel) where TItem : class
        {
            if (srl != null)
            {
                srl.Refresh += (s, e) =>
                {
                    // A null view model is checked when the gesture fires, not when the handler is
                    // attached.
                    viewModel?.ExecuteRefreshCommand(true);
                };
            }
        }

        public static void ToggleLoader(this SwipeRefreshLayout srl, bool show)
        {
            // None of the Refresh handlers clear the spinner, so callers hide it here by passing
            // false.
            if (srl != null)
                srl.Refreshing = show;
        }
    }
}
