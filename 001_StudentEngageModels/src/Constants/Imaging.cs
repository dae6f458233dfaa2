/*
 * Folder names for stored images by area, plus the path of a placeholder image.
 */
namespace StudentEngage.Models.Constants
{
    public class Imaging
    {
        public const string ProfileImageFolder = "profiles";
        public const string BannerImageFolder = "banners";
        /// <summary>
        /// Same value as PremisesImageFolder, so both names resolve to one folder.
        /// </summary>
        public const string LocationImageFolder = "premises";
        public const string EventsImageFolder = "events";
        public const string OffersImageFolder = "offers";
        /// <summary>
        /// Differs from GroupsImageFolder by one letter, so the two are separate folders.
        /// </summary>
        public const string MessageGroupImageFolder = "group";
        public const string GroupsImageFolder = "groups";
        public const string PremisesImageFolder = "premises";
        public const string ThingsToDoImageFolder = "thingstodo";
        public const string ServiceImageFolder = "services";
        public const string PlaceholderImageUrl = "/images/default/placeholder_image.png";
    }
}
