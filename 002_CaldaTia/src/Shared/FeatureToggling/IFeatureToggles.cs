namespace CaldaTia.Shared.FeatureToggling
{
    /// <summary>
    /// Defines the features to toggle on/off in groups of features
    /// </summary>
    public interface IFeatureToggles
    {
        /// <summary>
        /// Docking board features for tasks
        /// </summary>
        bool TaskBoards { get; }

        /// <summary>
        /// Page/university related features
        /// </summary>
        bool Pages { get;  }
    }
}
