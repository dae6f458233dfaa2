/*
 * Builds a deferred action. When invoked, it opens a one-field text dialog on the activity's UI
 * thread and passes the entered text to inputReceived. Nothing is shown until the returned action
 * runs.
 */
using Android.App;
using Android.Text;
using Android.Views;
using Android.Widget;
using System;
using CaldaTia.Core.Environment;
using CaldaTia.Localization;

namespace CaldaTia.Droid.Infrastructure.Utilities
{
    internal static class StringInputHelper
    {
        public static Action GetStringInput(Activity activity, String title, String message, Action<string> inputReceived, String text = "")
        {
            Action show = () =>
            {
                activity.RunOnUiThread(() =>
                {
                    AppEnvironment.Current.DialogService.ShowDialogWithOneEditField((async s => inputReceived(s)), title, message, text, false);
                });
            };
            return show;
        }
    }
}
