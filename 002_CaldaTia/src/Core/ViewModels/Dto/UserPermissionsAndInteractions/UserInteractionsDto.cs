using System.Collections.Generic;

namespace CaldaTia.Core.ViewModels.Dto.UserPermissionsAndInteractions
{
    /// <summary>
    /// For each interaction, the edge roles the user may do it with ("*" for everyone). A null
    /// list means the interaction is not restricted.
    /// </summary>
    public class UserInteractionsDto
    {
        public List<string> Block { get; set; }

        public List<string> Connect { get; set; }

        public List<string> Message { get; set; }

        public List<string> Search { get; set; }
    }
}
