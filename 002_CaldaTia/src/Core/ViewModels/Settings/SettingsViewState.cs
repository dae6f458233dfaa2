/*
 * Settings screen states; Settings is first and so the default value.
 */
namespace CaldaTia.Core.ViewModels.Settings;

public enum SettingsViewState
{
    Settings,
    ApplicationLanguage
}
