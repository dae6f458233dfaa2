/*
 * Floating button states; Hidden is first and so the default value.
 */
namespace CaldaTia.Core.ViewModels.Profile;

public enum FloatingActionButtonState { Hidden, Add, Message }
