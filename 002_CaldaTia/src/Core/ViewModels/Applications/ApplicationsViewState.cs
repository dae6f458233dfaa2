/*
 * Application screen states; None comes first, so it is the default value.
 */
namespace CaldaTia.Core.ViewModels.Applications;

public enum ApplicationsViewState { None, ShowApplication, ShowCourse,ShowOffer,ShowEvent }
