/*
 * Loads help desk FAQs for the current category, view name and search term, and splits them into
 * critical and other questions. Load stores the view name, then runs the base load command, which
 * calls GetItems. Items wraps each DTO in InternalItems as a view model, and the two filtered
 * lists follow Items.
 */
namespace CaldaTia.Core.ViewModels.Support
{
    using System.Collections.Generic;
    using System.Threading;
    using System.Threading.Tasks;

    using ReactiveUI.Fody.Helpers;
    using ReactiveUI.Legacy;

    using StudentEngage.Models.Helpdesk;

    using CaldaTia.Core.Environment;
    using CaldaTia.Core.Localisation;
    using CaldaTia.Core.ViewModels.Base;

    using CaldaTia.Localization.Resources;

    /// <summary>
    /// Faqs View Model
    /// </summary>
    public class FaqsViewModel : LoadableListViewModelBase<FaqDtoViewModel, FaqDTO>
    {
        #region Fields

        /// <summary>
        /// Set only by Load and read by GetItems. It stays null until Load has been called.
        /// </summary>
        private string _edgeViewName;

        #endregion

        #region Properties

        #region Base Properties

        /// <summary>
        /// Gets EmptyViewTitle
        /// </summary>
        public override string EmptyViewTitle => Lang.Get(Strings.NoItems);

        #endregion Base Properties

        [Reactive]
        public string CategoryId { get; set; }

        #region Derived Lists

        public IReactiveDerivedList<FaqDtoViewModel> CriticalQuestions { get; }

        public IReactiveDerivedList<FaqDtoViewModel> RelevantQuestions { get; }

        /// <summary>
        /// Read from the environment on each access rather than stored, so it reflects the login
        /// state at the moment of reading.
        /// </summary>
        public bool CanMakeEnquiry => AppEnvironment.Current.IsLoggedIn;

        #endregion

        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public FaqsViewModel()
        {
            this.Items = this.InternalItems.CreateDerivedCollection(x => new FaqDtoViewModel(x));

            // The two filters are opposite, so every item in Items appears in exactly one of these
            // lists.
            this.CriticalQuestions = this.Items.CreateDerivedCollection(x => x, x => x.IsCritical);
            this.RelevantQuestions = this.Items.CreateDerivedCollection(x => x, x => !x.IsCritical);
        }

        public void Load(string edgeViewName)
        {
            // This must be stored before the load runs, because GetItems reads it.
            this._edgeViewName = edgeViewName;
            this.ExecuteLoadCommand();
        }

        #region Overrides of LoadableListViewModelBase<FaqDtoViewModel,FaqDTO>

        /// <summary>
        /// Called to download data and return the contents in the form of an <see cref="IEnumerable{T}"/>.
        /// </summary>
        /// <param name="ct">A cancellation token that can be used to cancel the request.</param>
        /// <returns>The download task.</returns>
        protected override async Task<IEnumerable<FaqDTO>> GetItems(CancellationToken ct)
        {
            // CategoryId and SearchTerm are read when the request is made, so changes made after
            // loading need another load to take effect.
            return await TorrarelApi.GetHelpdeskFaqs(true, this.CategoryId, this._edgeViewName, this.SearchTerm);
        }

        #endregion
    }
}
