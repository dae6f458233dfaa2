using System;
using System.Collections.Generic;

namespace CaldaTia.Core.ViewModels.Dto.UserPermissionsAndInteractions
{
    /// <summary>
    /// The signed-in EDGE user's roles as the server returns them: the role names (for analytics),
    /// the features the user may use (Permissions) and who they may interact with (Interactions).
    /// Updated is set by the app when it fetches the roles. A null Interactions or Permissions
    /// means the server configured none.
    /// </summary>
    public class UserEdgeRoleDto
    {
        public string RoleNames { get; set; }

        public List<string> Permissions { get; set; }

        public UserInteractionsDto Interactions { get; set; }

        public DateTime Updated { get; set; }
    }
}
