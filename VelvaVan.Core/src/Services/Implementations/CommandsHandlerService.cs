/*
 * Handles app-wide commands from the command bus. Logout waits briefly and shows a loading page.
 * It then empties the local tables, resets the stored session fields and cleans the global cache,
 * in that order, and only then opens the login view. Command handling first runs the base handler.
 * It then clears the EULA-time settings on cancel, or turns popup commands into an OnDisplayPopup
 * command raised on the main thread.
 */
using System;
using System.Threading.Tasks;
using VelvaVan.Core.Constants;
using VelvaVan.Core.Models.App.UserDialogs.Interfaces;
using VelvaVan.Data.Models.App;
using VelvaVan.Services.Contracts;
using VelvaVan.Standard.Models.App.Arguments;
using VelvaVan.Standard.Models.App.Enums;
using Pelvilix.Data.Extensions;
using Pelvilix.Data.Models;
using Pelvilix.Enums;
using Pelvilix.Services;
using Pelvilix.Services.Contracts;

namespace VelvaVan.Services.Implementations
{
	public class CommandsHandlerService : BaseCommandsHandlerService<enCustomCommand>
	{
		/// <summary>
		/// The settings whose session fields logout resets and whose EULA value is cleared on
		/// cancel.
		/// </summary>
		private readonly IApplicationSettingsService _settingsServiceApplication;

		public CommandsHandlerService(IApplicationSettingsService settingsService)
		{
			_settingsServiceApplication = settingsService;
		}

		/// <summary>
		/// A new popup view is created on every call from the given info and sent as the parameter
		/// of OnDisplayPopup.
		/// </summary>
		private void DisplayPopup(MessagePopupInfo messagePopupInfo)
		{
			_commandsBusService.RaiseCommand(enCommand.OnDisplayPopup, DependencyService.Instance.Get<ITextContentPopupView>(enDependencyFetchTarget.NewInstance, messagePopupInfo));
		}

		protected override async Task OnLogOutCommandProtected()
		{
			LogService.Log("Logout Command started", nameof(OnLogOutCommandProtected));
			await Task.Delay(TimeSpan.FromSeconds(0.3));
			// The loading page is shown before the tables are truncated, so it stays on screen
			// while local data is wiped.
			await _essentialsService.ExecuteInMainThread(async () =>
			{
				await _navigationService.NavigateModal("csLoadingPage");
			});
			// Every table named in TablesNames is emptied before the session settings are reset.
			await _domainEntitiesService.TruncateTables(TablesNames.TablesNamesList());
			_settingsServiceApplication.IsLoggedIn = false;
			_settingsServiceApplication.UserEmail = string.Empty;
			_settingsServiceApplication.UserID = Guid.Empty;
			_settingsServiceApplication.CustomerID = string.Empty;
			_settingsServiceApplication.ExpiredIn = DateTime.MinValue;
			// Null is stored as JSON null, so later reads give null.
			_settingsServiceApplication.UserSettingsDuringEULA = null;
			DependencyService.Instance.Get<ICacheService>(enDependencyFetchTarget.GlobalInstance).Clean();

			await _essentialsService.ExecuteInMainThread(async () =>
			{
				try
				{
					// Any exception from the guard or the navigation is logged and swallowed, and
					// the finished line is logged either way, so logout never fails past this
					// point.
					using (_ = new ExecuteWithInternetOrThrowAnExceptionAndOpenConnectionPage(nameof(OnLogOutCommandProtected)))
					{
						// IsShouldLogOut tells the login view that it is opened by a logout.
						await _navigationService.NavigateModal("csUsersLoginView", new UsersLoginViewModelArgs { IsShouldLogOut = true });
						DependencyService.Instance.Get<IShellService>(enDependencyFetchTarget.GlobalInstance).SetInitialVisualComponent();
					}
				}
				catch (Exception ex)
				{
					LogService.Log(ex, "", nameof(OnLogOutCommandProtected));
				}
				finally
				{
					LogService.Log("Logout Command finished", nameof(OnLogOutCommandProtected));
				}
			});
		}

		protected override void CommandsBusService_CommandExecuted(enCommand command, enCustomCommand customCommand, object param)
		{
			// Base handling always runs before the cases below.
			base.CommandsBusService_CommandExecuted(command, customCommand, param);
			switch (command)
			{
				case enCommand.OnEULACancelled:
					_settingsServiceApplication.UserSettingsDuringEULA = null;
					break;
				// The app's word for a popup view made by the caller: the page shows it.
				case enCommand.CustomCommandRaised when customCommand == enCustomCommand.ShowTextPopup:
					// The returned task is not awaited, so this handler returns before the popup
					// command is raised.
					_essentialsService.ExecuteInMainThread(() => _commandsBusService.RaiseCommand(enCommand.OnDisplayPopup, param));
					break;
				// This case has no type check; with a parameter that is not MessagePopupInfo, a
				// null info reaches DisplayPopup. The same holds for OpenMessagePopup and
				// ShowAlert.
				case enCommand.OnCheckInternetConnection:
				// The callers' words for a message popup given as its MessagePopupInfo: the view is
				// made here and shown by the page.
				case enCommand.ShowPopupCommand when param is MessagePopupInfo:
				case enCommand.DisplayMessage when param is MessagePopupInfo:
				case enCommand.OpenMessagePopup:
				case enCommand.ShowAlert:
					// ShowPopupCommand and DisplayMessage with other parameter types match no case
					// and do nothing here.
					MessagePopupInfo actionArg = param as MessagePopupInfo;
					_essentialsService.ExecuteInMainThread(() =>
					{
						DisplayPopup(actionArg);
					});
					break;
			}
		}
	}
}
