using CaldaTia.Core.Interfaces;

namespace CaldaTia.FeatureToggling;

/// <summary>
/// Feature flags read from the signed-in user's settings, which sign-in stores from the server's
/// answer (PagesEnabled, TaskBoardsEnabled). A flag never stored, or stored as anything but true, is
/// off. Each read goes to the settings store, so a new sign-in is seen at once.
/// </summary>
public class FeatureToggles : IFeatureToggles
{
    public bool TaskBoards => IsOn(SettingKey.TaskBoardsEnabled);

    public bool Pages => IsOn(SettingKey.PagesEnabled);

    private static bool IsOn(SettingKey key)
    {
        return bool.TryParse(SettingsHelper.Get(key), out var value) && value;
    }
}
