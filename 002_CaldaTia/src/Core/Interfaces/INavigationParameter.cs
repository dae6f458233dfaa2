/*
 * Navigation parameter contract that exposes only a string key.
 */
namespace CaldaTia.Core.Interfaces
{
    public interface INavigationParameter
    {
        string Key { get; }
    }
}
