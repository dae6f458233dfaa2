namespace CaldaTia.Droid.Infrastructure.AuthImageLoader
{
    /// <summary>
    /// Held by AppEnvironmentDroid (its Mediator) for the app's activities; nothing in the app
    /// calls any member of it yet.
    /// </summary>
    public class ActivityMediator
    {
    }
}
