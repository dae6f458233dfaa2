
/*
 * Anything with a settable IsFavorite flag and a read-only string Id.
 */
namespace CaldaTia.Droid.ViewModels.Dto.StudyRoute;

public interface IFavoritable
{
    bool IsFavorite { get; set; }

    public string Id { get; }
}
