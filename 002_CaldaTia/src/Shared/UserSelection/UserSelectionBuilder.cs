/*
 * Keeps a selection of user profiles, deduplicated by Id, and hands them out sorted by display
 * name. Assigning Users replaces the list wholesale and sets HaveAdminsLoaded. Adding, removing or
 * clearing through the methods leaves that flag as it is.
 */
using StudentEngage.Models.Dtos.Profile;
namespace CaldaTia.Shared.UserSelection;

public class UserSelectionBuilder
{
    private List<UserProfileSummaryDTO> _users;
        
    public UserSelectionBuilder()
    {
        _users = new List<UserProfileSummaryDTO>();
    }

    public List<UserProfileSummaryDTO> Users
    {
        get => _users;
        set
        {
            // The flag turns true on any assignment, an empty list included. Nothing in this class
            // sets it back to false.
            HaveAdminsLoaded = true;
            _users = value;
        }
    }

    public void Clear()
    {
        _users.Clear();
        Users.Clear();
    }

    public bool HaveAdminsLoaded { get; private set; }

    public void AddUser(UserProfileSummaryDTO user)
    {
        // A user whose Id is already present is ignored, so adding the same user twice keeps one
        // entry.
        if (Users.All(r => r.Id != user.Id))
            Users.Add(user);
    }

    public void RemoveUser(UserProfileSummaryDTO user)
    {
        Users.RemoveAll(r => r.Id == user.Id);
    }

    public bool CheckIfUserIsInSelection(int userId)
    {
        return Users.Any(r => r.Id == userId);
    }

    public bool HasUsers => Users.Count > 0;

    public IEnumerable<UserProfileSummaryDTO> GetUsers()
    {
        // The stored list stays in insertion order; only this returned sequence is sorted.
        return Users.OrderBy(r => r.DisplayName);
    }
}
