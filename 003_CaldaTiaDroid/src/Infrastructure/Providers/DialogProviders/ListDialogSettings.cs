namespace CaldaTia.Droid.Infrastructure.Providers.DialogProviders
{
    /// <summary>
    /// What an IListDialogProvider shows. Nothing in the app provides or shows one yet, so it has
    /// no members.
    /// </summary>
    public class ListDialogSettings
    {
    }
}
