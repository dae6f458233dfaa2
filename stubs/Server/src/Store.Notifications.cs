// Stands in for the backend's stored quiet hours (see Store.cs): each user's mute settings, the
// general ones (GroupId null) and one for each muted group.
using StudentEngage.Models.Dto.Groups;

namespace CaldaTia.Server;

public partial class User
{
    public List<MuteSettingsDTO> MuteSettings { get; set; } = new();
}
