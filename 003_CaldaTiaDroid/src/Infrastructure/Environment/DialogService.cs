/*
 * Android implementation of the dialog service: each method shows its UI through
 * AlertDialogFactory on the activity reported by CrossCurrentActivity, and most first check that
 * this activity exists and is not finishing, quietly skipping the UI otherwise. Confirmation
 * dialogs reduce the factory's answer to Positive or Negative and return a fixed answer when
 * nothing can be shown. Errors appear as long toasts posted through the environment's UI-thread
 * invoker.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.Content;
using Android.Widget;
using Plugin.CurrentActivity;
using CaldaTia.Core.Common;
using CaldaTia.Core.Environment;
using CaldaTia.Core.ViewModels.Main;
using CaldaTia.Localization.Resources;

namespace CaldaTia.Droid.Infrastructure.Environment
{
    public class DialogService : IDialogService
    {
        /// <summary>
        /// An activity that is being finished can no longer usefully host a dialog, so it counts as
        /// inactive here just like a missing one.
        /// </summary>
        private static bool IsCurrentActivityActive => CrossCurrentActivity.Current.Activity != null && CrossCurrentActivity.Current.Activity.IsFinishing == false;

        public async Task ShowMessage(string title, string message)
        {
            if (IsCurrentActivityActive)
            {
                await AlertDialogFactory.ShowAsync(CrossCurrentActivity.Current.Activity, title, message, AppResources.OK, null);
            }
        }

        public async Task ShowError(string message)
        {
            // Nothing is awaited here: the toast is only queued on the UI thread and the task
            // completes at once, so callers cannot wait for it to appear.
            CaldaTia.Core.Environment.AppEnvironment.Current.RunOnUiThread(() =>
            {
                // Checked inside the queued action, so the activity state is the one current when
                // the toast actually runs, not when it was queued.
                if (IsCurrentActivityActive)
                {
                    Toast.MakeText(CrossCurrentActivity.Current.Activity, message, ToastLength.Long).Show();
                }
            });
        }

        public async Task<DialogResult> Show(string title, string message, string positiveButtonText, string negativeButtonText = null)
        {
            if (IsCurrentActivityActive)
            {
                var result = await AlertDialogFactory.ShowAsync(CrossCurrentActivity.Current.Activity, title, message, positiveButtonText, negativeButtonText);
                // Any answer other than Positive, for instance a dismissal, is reported as
                // Negative, so callers only ever see two outcomes.
                return result == DialogResult.Positive ? DialogResult.Positive : DialogResult.Negative;
            }
            else
            {
                // With no usable activity the dialog is not shown and the call counts as a
                // decline.
                return DialogResult.Negative;
            }
        }

        public async Task<DialogResult> ShowImportant(string title, string message, string positiveButtonText, string negativeButtonText = null)
        {
            if (IsCurrentActivityActive)
            {
                // Same mapping as Show, but through the factory's important-dialog variant.
                var result = await AlertDialogFactory.ShowImportantAsync(CrossCurrentActivity.Current.Activity, title, message, positiveButtonText, negativeButtonText);
                return result == DialogResult.Positive ? DialogResult.Positive : DialogResult.Negative;
            }
            else
            {
                return DialogResult.Negative;
            }
        }

        public async Task<DialogResult> ShowOk(string title, string message)
        {
            // When no activity can show the dialog this returns Positive, treating a plain notice
            // as acknowledged, whereas Show itself would return Negative.
            return IsCurrentActivityActive ? await Show(title, message, AppResources.OK) : DialogResult.Positive;
        }

        public async Task<DialogResult> ShowOkCancel(string title, string message)
        {
            // Without an activity this reports Negative, so an unanswered OK/Cancel question
            // counts as cancelled.
            return IsCurrentActivityActive ? await Show(title, message, AppResources.OK, AppResources.Cancel) : DialogResult.Negative;
        }

        public void ShowResetAndGetPassword(LoginViewModel lvm)
        {
            AlertDialogFactory.ShowPasswordReset(CrossCurrentActivity.Current.Activity, lvm);
        }

        public async Task ShowListDialog(IEnumerable<ReactiveMenuItem> menuItems, string title = "")
        {
            if (IsCurrentActivityActive)
            {
                await AlertDialogFactory.ShowAsync(CrossCurrentActivity.Current.Activity, menuItems);
            }
        }

        public async Task ShowListMessage(IEnumerable<string> items, string title, Action<int> action)
        {
            if (IsCurrentActivityActive)
            {
                await AlertDialogFactory.ShowAsync(CrossCurrentActivity.Current.Activity, title, items, action);
            }
        }

        public async Task ShowDialogWithOneEditField(Action<string> action, string title, string message, string text = "", bool passwordSecureTextInput = false)
        {
            await AlertDialogFactory.ShowAsync(CrossCurrentActivity.Current.Activity, action, title, message, text, passwordSecureTextInput);
        }

        public async Task ShowDialogWithTwoEditField(Action<string, string> action, string title, string firstInputTitle, string secondInputTitle)
        {
            if (IsCurrentActivityActive)
            {
                await AlertDialogFactory.ShowAsync(CrossCurrentActivity.Current.Activity, action, title, firstInputTitle, secondInputTitle);
            }
        }
    }
}
