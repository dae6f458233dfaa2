using CaldaTia.Droid.Infrastructure.Providers.DialogProviders;

namespace CaldaTia.Droid.Infrastructure.Interfaces
{
    /// <summary>
    /// Shows a list dialog described by the given settings.
    /// </summary>
    public interface IListDialogProvider
    {
        void Provide(ListDialogSettings settings);
    }
}
