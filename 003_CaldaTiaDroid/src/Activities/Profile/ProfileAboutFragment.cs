/*
 * Shows a profile's bio and its selected hobbies and interests, driven by a ProfileViewModel
 * through ReactiveUI bindings. The constructor stores the view model and starts loading hobby data
 * before any view exists. OnCreateView inflates the layout, wires the bindings and then sets the
 * localized captions. The bindings show or hide the bio card and hobbies section, and once
 * selected hobbies report loaded, a horizontal grid lists them.
 */
using System;
using Android.Views;
using Android.OS;
using AndroidX.CardView.Widget;
using AndroidX.RecyclerView.Widget;
using Android.Widget;
using ReactiveUI;
using CaldaTia.Core.ViewModels.Profile;
using CaldaTia.Droid.Activities.Base;
using CaldaTia.Droid.Adapters;
using CaldaTia.Droid.Infrastructure.Extensions;
using Resources = CaldaTia.Localization.Resources.AppResources;
using CaldaTia.Core.Extensions;

namespace CaldaTia.Droid.Activities.Profile
{
    public class ProfileAboutFragment : AppReactiveFragmentBase<ProfileViewModel>
    {
        private View _view;

        /// <summary>
        /// Each of these lookups reads _view, so they only work after OnCreateView has assigned it.
        /// </summary>
        private CardView ProfileBioCardView => _view.FindViewById<CardView>(Resource.Id.profile_bio_card_view);
        private TextView ProfileBioLabel => _view.FindViewById<TextView>(Resource.Id.profile_bio_label);
        private TextView ProfileBioTextView => _view.FindViewById<TextView>(Resource.Id.profile_bio_text_view);

        private LinearLayout HobbiesAndInterestLayout => _view.FindViewById<LinearLayout>(Resource.Id.hobbies_and_interests_layout);
        private RecyclerView HobbiesAndInterestRecyclerView => _view.FindViewById<RecyclerView>(Resource.Id.hobbies_interests_recycler_view);
        private TextView HobbiesAndInterestTextView => _view.FindViewById<TextView>(Resource.Id.hobbies_and_interests_text_view);

        public ProfileAboutFragment(ProfileViewModel viewModel)
        {
            ViewModel = viewModel;
            ViewModel.LoadHobbiesAndInterestsCommand.ExecuteCommand();
            ViewModel.LoadSelectedHobbiesAndInterestsCommand.ExecuteCommand();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            _view = inflater.Inflate(Resource.Layout.fragment_profile_about, container, false);
            // Bindings run after inflation because their subscriptions read view properties that
            // depend on _view.
            SetBindings();
            ProfileBioLabel.Text = CaldaTia.Localization.Resources.AppResources.BioCaps;
            HobbiesAndInterestTextView.Text = CaldaTia.Localization.Resources.AppResources.HobbiesAndInterestsCaps;
            return _view;
        }

        private void SetBindings()
        {
            //about
            this.OneWayBind(ViewModel, v => v.Bio, v => v.ProfileBioTextView.Text);
            this.WhenAnyValue(v => v.ViewModel.ShowBio).Subscribe(show => ProfileBioCardView.SetVisibility(show));
            //hobbies 
            this.WhenAnyValue(v => v.ViewModel.SelectedHobbies.IsEmpty)
                .Subscribe(hobbies => HobbiesAndInterestLayout.SetVisibleOrInvisible(!hobbies));
            // WhereTrue passes only true values, so the list is built each time loading completes,
            // not while it is pending.
            this.WhenAnyValue(v => v.ViewModel.SelectedHobbies.IsDataLoaded).WhereTrue()
                .Subscribe(count=> SetRecyclerView());
        }

        private void SetRecyclerView()
        {
            // When ViewModel is null the lifted comparison is false, so nothing is built.
            if (ViewModel?.SelectedHobbies.Items.Count > 0)
            {
                // Dividing by 3.0 keeps the fraction so Ceiling rounds up, for example 7 items
                // give 3 spans and 6 give 2.
                var result = Math.Ceiling(ViewModel.SelectedHobbies.Items.Count / 3.0);
                HobbiesAndInterestRecyclerView.HasFixedSize = true;

                HobbiesAndInterestRecyclerView.SetAdapter(new HobbiesAndInterestAdapter(ViewModel?.SelectedHobbies.Items));

                HobbiesAndInterestRecyclerView.SetLayoutManager(new StaggeredGridLayoutManager((int)result, StaggeredGridLayoutManager.Horizontal));
            }
        }
    }
}
