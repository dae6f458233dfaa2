using System.Collections.Generic;
using System.Threading.Tasks;
using CaldaTia.Core.Common;
using CaldaTia.Core.ViewModels.Main;

namespace CaldaTia.Core.Environment
{
    /// <summary>
    /// Result of a dialog; Positive is the default value, so an unset result reads as Positive.
    /// </summary>
    public enum DialogResult
    {
        Positive,
        Negative
    }

    public interface IDialogService
    {
        /// <summary>
        /// Displays a non-blocking message to the user
        /// </summary>
        /// <returns>The message.</returns>
        /// <param name="title">Title.</param>
        /// <param name="message">Message.</param>
        Task ShowMessage(string title, string message);
        /// <summary>
        /// Shows an error message with no caller-supplied title.
        /// </summary>
        Task ShowError(string message);

        /// <summary>
        /// Shows the specified messages
        /// </summary>
        /// <returns>The show.</returns>
        /// <param name="title">Title.</param>
        /// <param name="message">Message.</param>
        /// <param name="positiveButtonText">Positive button text.</param>
        /// <param name="negativeButtonText">Optional negative button text. this will generate a cancel button.</param>
        Task<DialogResult> Show(string title, string message, string positiveButtonText, string negativeButtonText = null);

        /// <summary>
        /// Shows the important messages
        /// </summary>
        /// <returns>The important.</returns>
        /// <param name="title">Title.</param>
        /// <param name="message">Message.</param>
        /// <param name="positiveButtonText">Positive button text.</param>
        /// <param name="negativeButtonText">Optional negative button text. this will generate a cancel button.</param>
        Task<DialogResult> ShowImportant(string title, string message, string positiveButtonText, string negativeButtonText = null);

        /// <summary>
        /// Show a message with just an ok button
        /// </summary>
        /// <returns>The ok.</returns>
        /// <param name="title">Title.</param>
        /// <param name="message">Message.</param>
        Task<DialogResult> ShowOk(string title, string message);

        /// <summary>
        /// Show a message with an ok and a cancel button
        /// </summary>
        /// <returns>The ok cancel.</returns>
        /// <param name="title">Title.</param>
        /// <param name="message">Message.</param>
        Task<DialogResult> ShowOkCancel(string title, string message);

        /// <summary>
        /// Takes the login view model so the dialog can act on its state.
        /// </summary>
        void ShowResetAndGetPassword(LoginViewModel lvm);
        
        /// <summary>
        /// Each menu item carries its own action; the title is empty unless one is passed.
        /// </summary>
        Task ShowListDialog(IEnumerable<ReactiveMenuItem> menuItems, string title = "");

        /// <summary>
        /// The action receives the index of the chosen item in the order of the items passed in.
        /// </summary>
        Task ShowListMessage(IEnumerable<string> items, string title, System.Action<int> action);

        /// <summary>
        /// The action receives the entered text. Text pre-fills the field, and
        /// passwordSecureTextInput masks the input.
        /// </summary>
        Task ShowDialogWithOneEditField(System.Action<string> action, string title, string message, string text = "", bool passwordSecureTextInput = false);

        /// <summary>
        /// The action receives both entries, first field then second.
        /// </summary>
        Task ShowDialogWithTwoEditField(System.Action<string,string> action, string title, string firstInputTitle, string secondInputTitle);
    }
}
