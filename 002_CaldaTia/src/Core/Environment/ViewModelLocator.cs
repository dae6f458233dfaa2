/*
 * Creates the main view model and preloads its home and explore children in parallel, reporting
 * success as a boolean. Initialise must run first. Before it runs, HomeViewModel is null, so the
 * call inside the try throws, and PreloadViewModels tracks that exception and returns false.
 */
using System;
using System.Threading.Tasks;
using CaldaTia.Core.Environment;
using CaldaTia.Environment;
using CaldaTia.Core.Common;
using CaldaTia.Core.Helper;
using CaldaTia.Core.ViewModels;
using CaldaTia.Core.ViewModels.Home;
using CaldaTia.Core.ViewModels.Main;
using CaldaTia.Network;
using Galdaria.Common.Portable.Profiling;

namespace CaldaTia.Core.Environment
{
    public class ViewModelLocator
    {
        public MainViewModel MainViewModel { get; private set; }
        public HomeViewModel HomeViewModel => MainViewModel?.HomeViewModel;
        public ExploreViewModel ExploreViewModel => MainViewModel?.ExploreViewModel;

        public void Initialise()
        {
            MainViewModel = new MainViewModel();
        }

        public async Task<bool> PreloadViewModels(int currentUserId)
        {
            try
            {
                using (var tester = new PerformanceTester("PreloadViewModels"))
                {
                    // Both preloads start together. If either fails, the exception that WhenAll
                    // rethrows is tracked and false is returned. ConfigureAwait(false) lets the
                    // rest of the method run off the original context.
                    await Task.WhenAll(HomeViewModel.PreloadViewModel(),
                        ExploreViewModel.PreloadViewModel()
                        ).ConfigureAwait(false);
                }

                return true;
            }
            catch (TorrarelApiException e)
            {
                AppEnvironment.Current.AnalyticsService.TrackException(e);
            }
            catch (Exception e)
            {
                AppEnvironment.Current.AnalyticsService.TrackException(e);
            }

            return false;
        }
    }
}
