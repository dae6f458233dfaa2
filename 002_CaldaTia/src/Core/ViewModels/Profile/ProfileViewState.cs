/*
 * Profile screen states; About is first and so the default value.
 */
namespace CaldaTia.Core.ViewModels.Profile;

public enum ProfileViewState { About, Feed, EditProfile, EditBio, EditHobbies }
