/*
 * Holds the editable state of one user task, loads it by id and rebuilds a DTO from the current
 * property values. Map copies a loaded DTO into the properties and both member collections, and
 * GetUserTask goes the other way for API updates. Empty Title and Description values are replaced
 * by placeholder texts, and the description placeholder is turned back into an empty string when
 * sending.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reactive;
using System.Reactive.Linq;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using StudentEngage.Models.Dtos.UserTasks;
using CaldaTia.Core.Extensions;
using CaldaTia.Core.ViewModels.Base;
using CaldaTia.Core.ViewModels.Dto;
using CaldaTia.Localization.Resources;

namespace CaldaTia.Core.ViewModels
{
	public class UserTaskEditViewModelBase : LoadableViewModelBase<UserTaskDTO>
	{
		/// <summary>
		/// Replaced on every Map and null until the first Map; GetUserTask reads it.
		/// </summary>
		public ObservableCollection<UserTaskMemberDtoViewModel> CurrentMembers;

		[Reactive] public int TaskId { get; set; }

		[Reactive] public int ListId { get; private set; }

		[Reactive] public int BoardId { get; private set; }

		[Reactive] public string ListTitle { get; private set; }

		[Reactive] public string Title { get; set; }

		[Reactive] public string Description { get; set; }

		[Reactive] public int? Position { get; set; }

		[Reactive] public ObservableCollection<UserTaskMemberDtoViewModel> ShownMembers { get; set; }

		[Reactive] public bool IsEmptyStateVisible { get; set; }
		public UserTaskEditViewModelBase()
		{
			ShownMembers = new ObservableCollection<UserTaskMemberDtoViewModel>();

			SetupReactiveUi();
		}

		/// <summary>
		/// Mapping before SetupReactiveUi matters: WhenAnyValue emits the current values on
		/// subscribe, so a positive TaskId from u starts a load at once, and an empty title gets
		/// its placeholder.
		/// </summary>
		public UserTaskEditViewModelBase(UserTaskDTO u)
		{
			ShownMembers = new ObservableCollection<UserTaskMemberDtoViewModel>();
			
			Map(u);

			SetupReactiveUi();
		}

		/// <summary>
		/// Members are copied field by field into new DTOs, so the result does not share objects
		/// with the view models.
		/// </summary>
		protected UserTaskDTO GetUserTask() => new()
		{
			BoardId = BoardId,
			Description = Description == AppResources.AddDescription ? string.Empty : Description,
			ListTitle = ListTitle,
			ListId = ListId,
			Members = new List<UserTaskMemberDTO>(
				CurrentMembers.Select(x =>
					new UserTaskMemberDTO 
					{ 
						DisplayName = x.DisplayName, 
						Initials = x.Initials, 
						UserId = x.UserId 
					})),
			Position = Position,
			TaskId = TaskId,
			Title = Title
		};

		private void SetupReactiveUi()
		{
			// The empty state appears only after a load has finished and no members are shown.
			this.WhenAnyValue(x => x.AllDataLoaded, x => x.ShownMembers.Count)
				.Subscribe(x =>
				{
					IsEmptyStateVisible =  (AllDataLoaded && ShownMembers?.Count == 0);
				});

			// Writing Title inside its own subscription fires it once more; that second value is
			// non-empty and is written back unchanged.
			this.WhenAnyValue(v => v.Title)
				.Subscribe(title => Title = string.IsNullOrEmpty(title) ? AppResources.AddTitle : title);

			this.WhenAnyValue(v => v.Description)
				.Subscribe(description => Description = string.IsNullOrEmpty(description) ? AppResources.AddDescription : description);

			// Each new positive TaskId builds a fresh LoadCommand, with its own subscriptions, for
			// that captured id, and then runs it.
			this.WhenAnyValue(x => x.TaskId)
				.Where(x => x > 0)
				.Subscribe(taskId =>
				{
					LoadCommand = ReactiveCommand.CreateFromTask<Unit, UserTaskDTO>(x => TorrarelApi.GetUserTask(taskId));

					LoadCommand.IsExecuting
					.Subscribe(x => IsBusy = x);

					LoadCommand.Subscribe(e =>
					{
						if (e != null)
						{
							Map(e);

							// Every member that came from the loaded task is flagged as a current
							// member.
							foreach (UserTaskMemberDtoViewModel vm in CurrentMembers)
							{
								vm.IsMember = true;
							}

							AllDataLoaded = true;
						}
					});

					ExecuteLoadCommand();
				});
		}

		private void Map(UserTaskDTO u)
		{
			TaskId = u.TaskId;
			ListId = u.ListId;
			Title = u.Title;
			Description = u.Description;
			Position = u.Position;
			ListTitle = u.ListTitle;
			BoardId = u.BoardId;

			CurrentMembers = new ObservableCollection<UserTaskMemberDtoViewModel>(u.Members
				.Select(x => new UserTaskMemberDtoViewModel(x)));

			// The existing ShownMembers instance is cleared and refilled rather than replaced, so
			// anything bound to it sees the change.
			ShownMembers.Clear();

			foreach (var vm in CurrentMembers)
			{
				ShownMembers.Add(vm);
			}
		}
	}
}
