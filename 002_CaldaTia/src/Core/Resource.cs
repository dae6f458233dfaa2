using _Microsoft.Android.Resource.Designer;

namespace CaldaTia.Core
{
    /// <summary>
    /// Exposes the Android resource designer class under the CaldaTia.Core namespace.
    /// </summary>
    public class Resource : _Microsoft.Android.Resource.Designer.Resource
    {

    }
}
