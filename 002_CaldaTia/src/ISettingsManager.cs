/*
 * Declares an internal store that sets and gets string values by string key. Alongside it, a
 * public enum names the settings.
 */
namespace CaldaTia
{
    /// <summary>
    /// The methods take plain string keys rather than SettingKey values.
    /// </summary>
    internal interface ISettingsManager
    {
        void Set(string key, string value);
        string Get(string key);
    }

    /// <summary>
    /// Members take implicit values from 0 in order, so PushMessageRegistration is 0 and
    /// OwnerProfileID is 1. Inserting or reordering shifts every later key's number.
    /// </summary>
    public enum SettingKey
    {
        PushMessageRegistration,
        OwnerProfileID,
        AuthenticationProviderCode,
        TaskBoardsEnabled,
        PagesEnabled,
        VersionNumber,
        LanguageCode,
        OwnerUserRoleID,
        SelectedPremise,
        OpenIdAuthorityServer,
        SupportHubEnabled,
        OwnerTsandcsId,
        EdgeApiUrl,
        EngageMicroserviceUrl,
        TimetableMicroServiceUrl,
        StudentSupportMicroserviceUrl,
        NativeClient,
        AndroidNotificationsPermissionRequested,
        ApplicationProgressEnabled,
        TasksEnabled,
        KeyDatesEnabled,
        /// <summary>
        /// The device's push-notification (Firebase) token, saved when Firebase issues it.
        /// </summary>
        FirebaseToken
    }
}
