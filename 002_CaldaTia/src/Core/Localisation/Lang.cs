using CaldaTia.Localization.Resources;

namespace CaldaTia.Core.Localisation;

/// <summary>
/// Looks an app string up by name in AppResources, in the app's language (AppResources.Culture).
/// A name with no string gives the name itself, so a missing translation shows as its key.
/// </summary>
public static class Lang
{
    public static string Get(string name)
    {
        if (string.IsNullOrEmpty(name))
        {
            return string.Empty;
        }

        return AppResources.ResourceManager.GetString(name, AppResources.Culture) ?? name;
    }
}
