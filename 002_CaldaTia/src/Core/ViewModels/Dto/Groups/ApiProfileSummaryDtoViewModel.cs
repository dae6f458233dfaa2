using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using StudentEngage.Models;
using StudentEngage.Models.Dtos.Profile;

namespace CaldaTia.Core.ViewModels.Dto.Groups
{
    /// <summary>
    /// A person in a pick list (group members, admins, invitations). IsSelected is the screen's
    /// tick, kept by the list view model.
    /// </summary>
    public class ApiProfileSummaryDtoViewModel : ReactiveObject
    {
        public int ID { get; }

        public string DisplayName { get; }

        public string ImageURL { get; }

        public string Title { get; }

        public int MutualConnections { get; }

        public ConnectionStatus ConnectionStatus { get; }

        /// <summary>
        /// For example "1 mutual connection" or "3 mutual connections".
        /// </summary>
        public string MutualConnectionText => CaldaTia.StringHelper.GetMutualConnectionsString(MutualConnections);

        [Reactive] public bool IsSelected { get; set; }

        public ApiProfileSummaryDtoViewModel(ApiProfileSummaryDTO p)
        {
            ID = p.ID;
            DisplayName = p.DisplayName;
            ImageURL = p.ImageURL;
            Title = p.Title;
            MutualConnections = p.MutualConnections;
            ConnectionStatus = p.ConnectionStatus;
        }
    }
}
