/*
 * Inflates the layout with the given resource id into a view.
 */
using Android.Views;

namespace CaldaTia.Droid.Infrastructure.Interfaces
{
    public interface ILayoutInflater
    {
        View Inflate(int resource);
    }
}
