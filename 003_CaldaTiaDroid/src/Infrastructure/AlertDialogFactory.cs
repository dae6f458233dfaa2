using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Text;
using Android.Widget;
using CaldaTia.Core.Common;
using CaldaTia.Core.Environment;
using CaldaTia.Core.Extensions;
using CaldaTia.Core.ViewModels.Main;
using CaldaTia.Localization.Resources;
using AlertDialog = AndroidX.AppCompat.App.AlertDialog;

namespace CaldaTia.Droid.Infrastructure
{
    /// <summary>
    /// The app's alert dialogs. Each awaitable dialog completes when the user answers: a button
    /// (or list item) gives its answer; closing the dialog any other way counts as Negative (or
    /// no action).
    /// </summary>
    public static class AlertDialogFactory
    {
        /// <summary>
        /// A message with one or two buttons; a null negative text shows only the positive one.
        /// </summary>
        public static Task<DialogResult> ShowAsync(Activity activity, string title, string message, string positiveButtonText, string negativeButtonText)
        {
            return ShowWithButtons(activity, title, message, positiveButtonText, negativeButtonText, cancelable: true);
        }

        /// <summary>
        /// As ShowAsync, but the user must press a button: back does not close it.
        /// </summary>
        public static Task<DialogResult> ShowImportantAsync(Activity activity, string title, string message, string positiveButtonText, string negativeButtonText)
        {
            return ShowWithButtons(activity, title, message, positiveButtonText, negativeButtonText, cancelable: false);
        }

        private static Task<DialogResult> ShowWithButtons(Activity activity, string title, string message, string positiveButtonText, string negativeButtonText, bool cancelable)
        {
            var result = new TaskCompletionSource<DialogResult>();
            var builder = new AlertDialog.Builder(activity)
                .SetTitle(title)
                .SetMessage(message)
                .SetCancelable(cancelable)
                .SetPositiveButton(positiveButtonText ?? AppResources.OK, (s, e) => result.TrySetResult(DialogResult.Positive));
            if (negativeButtonText != null)
                builder.SetNegativeButton(negativeButtonText, (s, e) => result.TrySetResult(DialogResult.Negative));

            Show(builder, () => result.TrySetResult(DialogResult.Negative));
            return result.Task;
        }

        /// <summary>
        /// Asks for a new password when the server demands a reset; OK sends it, Cancel sends
        /// nothing (an empty password only clears the demand).
        /// </summary>
        public static void ShowPasswordReset(Activity activity, LoginViewModel loginViewModel)
        {
            var input = new EditText(activity)
            {
                InputType = InputTypes.ClassText | InputTypes.TextVariationPassword
            };
            var answered = false;
            var builder = new AlertDialog.Builder(activity)
                .SetTitle(AppResources.Password)
                .SetView(input)
                .SetCancelable(false)
                .SetPositiveButton(AppResources.OK, (s, e) => { answered = true; loginViewModel.ResetPassword(input.Text); })
                .SetNegativeButton(AppResources.Cancel, (s, e) => { answered = true; loginViewModel.ResetPassword(string.Empty); });
            Show(builder, () =>
            {
                if (!answered)
                    loginViewModel.ResetPassword(string.Empty);
            });
        }

        /// <summary>
        /// A list of menu items; picking one runs its command.
        /// </summary>
        public static Task ShowAsync(Activity activity, IEnumerable<ReactiveMenuItem> menuItems)
        {
            var items = menuItems?.ToList() ?? new List<ReactiveMenuItem>();
            var done = new TaskCompletionSource<bool>();
            var builder = new AlertDialog.Builder(activity)
                .SetItems(items.Select(i => i.DisplayText).ToArray(), (s, e) =>
                {
                    done.TrySetResult(true);
                    items[e.Which].Command?.ExecuteCommand();
                })
                .SetNegativeButton(AppResources.Cancel, (s, e) => done.TrySetResult(false));
            Show(builder, () => done.TrySetResult(false));
            return done.Task;
        }

        /// <summary>
        /// A titled list of texts; picking one runs the action with its index.
        /// </summary>
        public static Task ShowAsync(Activity activity, string title, IEnumerable<string> items, Action<int> action)
        {
            var done = new TaskCompletionSource<bool>();
            var builder = new AlertDialog.Builder(activity)
                .SetTitle(title)
                .SetItems((items ?? Enumerable.Empty<string>()).ToArray(), (s, e) =>
                {
                    done.TrySetResult(true);
                    action?.Invoke(e.Which);
                });
            Show(builder, () => done.TrySetResult(false));
            return done.Task;
        }

        /// <summary>
        /// One text field (pre-filled with text, hidden when it is a password); OK runs the action
        /// with what was typed.
        /// </summary>
        public static Task ShowAsync(Activity activity, Action<string> action, string title, string message, string text, bool passwordSecureTextInput)
        {
            var done = new TaskCompletionSource<bool>();
            var input = new EditText(activity)
            {
                Id = Resource.Id.dialog_input,
                Text = text ?? string.Empty,
                InputType = passwordSecureTextInput ? InputTypes.ClassText | InputTypes.TextVariationPassword : InputTypes.ClassText
            };
            var builder = new AlertDialog.Builder(activity)
                .SetTitle(title)
                .SetMessage(message)
                .SetView(input)
                .SetPositiveButton(AppResources.OK, (s, e) =>
                {
                    done.TrySetResult(true);
                    action?.Invoke(input.Text);
                })
                .SetNegativeButton(AppResources.Cancel, (s, e) => done.TrySetResult(false));
            Show(builder, () => done.TrySetResult(false));
            return done.Task;
        }

        /// <summary>
        /// Two text fields, each with its title as hint; OK runs the action with both texts.
        /// </summary>
        public static Task ShowAsync(Activity activity, Action<string, string> action, string title, string firstInputTitle, string secondInputTitle)
        {
            var done = new TaskCompletionSource<bool>();
            var first = new EditText(activity) { Id = Resource.Id.dialog_input, Hint = firstInputTitle };
            var second = new EditText(activity) { Id = Resource.Id.dialog_input2, Hint = secondInputTitle };
            var fields = new LinearLayout(activity) { Orientation = Orientation.Vertical };
            fields.AddView(first);
            fields.AddView(second);
            var builder = new AlertDialog.Builder(activity)
                .SetTitle(title)
                .SetView(fields)
                .SetPositiveButton(AppResources.OK, (s, e) =>
                {
                    done.TrySetResult(true);
                    action?.Invoke(first.Text, second.Text);
                })
                .SetNegativeButton(AppResources.Cancel, (s, e) => done.TrySetResult(false));
            Show(builder, () => done.TrySetResult(false));
            return done.Task;
        }

        /// <summary>
        /// Shows the dialog; onClosed runs when it goes away (after any button handler).
        /// </summary>
        private static void Show(AlertDialog.Builder builder, Action onClosed)
        {
            var dialog = builder.Create();
            dialog.DismissEvent += (s, e) => onClosed();
            dialog.Show();
        }
    }
}
