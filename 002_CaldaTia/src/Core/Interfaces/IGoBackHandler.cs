/*
 * Single-method contract that is called to handle a go-back action.
 */
namespace CaldaTia.Core.Interfaces
{
    public interface IGoBackHandler
    {
        void OnGoBack();
    }
}
