/*
 * Implements the dialog service by forwarding each call to the dialog service held by the current
 * app environment, looked up afresh on every call. Two methods change their input before
 * forwarding: ShowListDialog refreshes each menu item's localized text so the labels match the
 * current language, and ShowListMessage copies the items into an array. The other methods pass
 * their arguments and results through unchanged.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CaldaTia.Core.Common;
using CaldaTia.Environment;

namespace CaldaTia.Core.Environment
{
    public class LangGetDialogService : IDialogService
    {
        /// <summary>
        /// Read on every access, so a service replaced in the environment is used from the next
        /// dialog on, without rebuilding this wrapper.
        /// </summary>
        private IDialogService DialogService => AppEnvironment.Current.DialogService;

        public async Task ShowMessage(string title, string message)
        {
            await DialogService.ShowMessage(title, message);
        }

        public async Task ShowError(string message)
        {
            await DialogService.ShowError(message);
        }


        public async Task<DialogResult> Show(string title, string message, string positiveButtonText, string negativeButtonText)
        {
            return await DialogService.Show(title, message, positiveButtonText, negativeButtonText);
        }

        public async Task<DialogResult> ShowImportant(string title, string message, string positiveButtonText, string negativeButtonText)
        {
            return await DialogService.ShowImportant(title, message, positiveButtonText, negativeButtonText);
        }

        public async Task<DialogResult> ShowOkCancel(string title, string message)
        {
            return await DialogService.ShowOkCancel(title, message);
        }

        public async Task<DialogResult> ShowOk(string title, string message)
        {
            return await DialogService.ShowOk(title, message);
        }

        public void ShowResetAndGetPassword(CaldaTia.Core.ViewModels.Main.LoginViewModel lvm)
        {
            DialogService.ShowResetAndGetPassword(lvm);
        }

        public async Task ShowListDialog(IEnumerable<ReactiveMenuItem> menuItems, string title = "")
        {
            // Every item's text is refreshed before the dialog opens. The same sequence is then
            // passed on, so it is enumerated again by the target.
            foreach (var menuItem in menuItems)
            {
                menuItem.UpdateLocalizedText();
            }

            await DialogService.ShowListDialog(menuItems, title);
        }

        public async Task ShowListMessage(IEnumerable<string> items, string title, System.Action<int> action)
        {
            // ToArray enumerates the items once before forwarding; a null items argument throws
            // ArgumentNullException here.
            await DialogService.ShowListMessage(items.ToArray(), title, action);
        }
        

        public async Task ShowDialogWithOneEditField(System.Action<string> action, string title, string message, string text = "", bool passwordSecureTextInput = false)
        {
            await DialogService.ShowDialogWithOneEditField(action, title, message, text, passwordSecureTextInput);
        }

        public async Task ShowDialogWithTwoEditField(System.Action<string, string> action, string title, string firstInputTitle, string secondInputTitle)
        {
            await DialogService.ShowDialogWithTwoEditField(action, title, firstInputTitle, secondInputTitle);
        }
    }
}
