using System;
using System.Linq;
using Plugin.CurrentActivity;
using AlertDialog = AndroidX.AppCompat.App.AlertDialog;

namespace CaldaTia.Droid.Infrastructure.Utilities
{
    /// <summary>
    /// A list of options shown over the current activity; picking one runs its action with this
    /// dialog (and closes the list).
    /// </summary>
    public class TorrarelDialog
    {
        private readonly TorrarelDialogOption[] _options;
        private AlertDialog _dialog;

        public TorrarelDialog(TorrarelDialogOption[] options)
        {
            _options = options ?? Array.Empty<TorrarelDialogOption>();
        }

        /// <summary>
        /// The action of an option that only closes the dialog (Cancel).
        /// </summary>
        public static Action<TorrarelDialog> CloseDialog()
        {
            return dialog => dialog?.Dismiss();
        }

        public void Show()
        {
            var activity = CrossCurrentActivity.Current.Activity;
            if (activity == null)
                return;

            _dialog = new AlertDialog.Builder(activity)
                .SetItems(_options.Select(o => o.Text).ToArray(), (sender, e) => _options[e.Which].Action?.Invoke(this))
                .Create();
            _dialog.Show();
        }

        public void Dismiss()
        {
            _dialog?.Dismiss();
        }
    }

    /// <summary>
    /// One choice of a TorrarelDialog: its text and what picking it does.
    /// </summary>
    public class TorrarelDialogOption
    {
        public string Text { get; }

        public Action<TorrarelDialog> Action { get; }

        public TorrarelDialogOption(string text, Action<TorrarelDialog> action)
        {
            Text = text;
            Action = action;
        }
    }
}
