/*
 * The same two change notifications as the recipient list, without layout or image duties.
 */
namespace CaldaTia.Droid.Infrastructure.Interfaces
{
    public interface IRecipientListView
    {
        void ListHasChanged();

        void RecipientsHaveChanged();
    }
}
