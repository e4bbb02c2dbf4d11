/*
 * Drives a multi-step page whose steps are numbered from 1: StepIndex tracks the current step, and
 * Steps grows as the user moves forward, so it holds the steps reached so far. Next validates the
 * current step's control and runs subclass hooks for the first, next-to-last and last steps. It
 * then adds the following step and advances. Back steps down, or hands off to the subclass on step
 * 1. Setting StepIndex recomputes the first and last flags, and OnChangedStep must follow it to
 * move the selection to the matching step item. Subclasses supply the step list, the per-index
 * controls and their count.
 */
using VelvaVan.Standard.Models.App.Enums;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Pelvilix.Data.Extensions;
using Pelvilix.Enums;
using Pelvilix.MVVM.Commands;
using Pelvilix.Services;
using Pelvilix.Services.Contracts;
using DependencyService = Pelvilix.Services.DependencyService;

namespace VelvaVan.UI.ViewModels
{
	public abstract class BaseStepperedPageViewModel<T> : BaseApplicationViewModel<T>
	{
		private bool _nextButtonEnabled;
		private bool _IsValid;
		private bool _IsLastStep;
		private bool _IsFirstStep;
		private StepItemViewModel _SelectedStep;
		private int _stepIndex;
		public virtual string PreviousButtonText { get; private set; }
		/// <summary>
		/// Switches to the submit label on the last step; the IsLastStep setter raises the change
		/// for this property.
		/// </summary>
		public virtual string NextButtonText => IsLastStep
			? _translateExtensionService.Translate("ej.buttons.submit")
			: _translateExtensionService.Translate("ej.buttons.next");

		public bool IsValid
		{
			get => _IsValid;
			set => SetPropertyWith(ref _IsValid, value);
		}

		public bool IsLastStep
		{
			get => _IsLastStep;
			set => SetPropertyWith(ref _IsLastStep, value)
				.RaisePropertyChanged(nameof(NextButtonText));
		}

		public bool IsFirstStep
		{
			get => _IsFirstStep;
			set => SetPropertyWith(ref _IsFirstStep, value)
				.RaisePropertyChanged(nameof(PreviousButtonText));
		}

		public ObservableCollection<StepItemViewModel> Steps { get; set; } = new ObservableCollection<StepItemViewModel>();

		public StepItemViewModel SelectedStep
		{
			get => _SelectedStep;
			set => SetProperty(ref _SelectedStep, value,
				() =>
				{
					OnSelectedStepChanged(SelectedStep);
				});
		}

		public int StepIndex
		{
			get => _stepIndex;
			set
			{
				OnStepIndexChangedStarted();

				SetProperty(ref _stepIndex, value);
				// Step numbers are 1-based, so index 1 is the first step.
				IsFirstStep = StepIndex == 1;
				IsLastStep = IsLastStepNow();

				OnStepIndexChangedFinished();
			}
		}

		public BaseStepperedPageViewModel()
		{
			PreviousButtonText = _translateExtensionService.Translate("ej.buttons.mob_back");
			_nextButtonEnabled = true;
			_IsFirstStep = true;
			_IsLastStep = false;
			_IsValid = false;

			_keyboardService.SetKeyboardInputType(enKeyboardInputType.phone);

			TapCommand = new DelegateCommand("TapCommand", OnTapCommand);
			ResetStepsCommand = new AsyncCommand("ResetStepsCommand", OnResetStepsCommand);
		}

		#region Commands
		public System.Windows.Input.ICommand TapCommand { get; }
		public System.Windows.Input.ICommand ResetStepsCommand { get; }
		#endregion

		protected override void CommandExecutedProtected(enCommand command, enCustomCommand customCommand, object param)
		{
			base.CommandExecutedProtected(command, customCommand, param);
			switch (customCommand)
			{
				case enCustomCommand.TapCommand:
					{
						OnTapCommand();
						break;
					}
			}
		}

		protected virtual void OnStepIndexChangedFinished()
		{
		}

		protected virtual void OnStepIndexChangedStarted()
		{
		}

		#region Steps

		protected abstract bool IsLastStepNow();

		protected abstract IEnumerable<StepItemViewModel> GetInitialStepsCollection();

		protected virtual void OnSelectedStepChanged(StepItemViewModel selectedStep)
		{
			DependencyService.Instance.Get<IKeyboardService>(enDependencyFetchTarget.GlobalInstance).HideKeyboard();
			selectedStep.IsSelected = true;
			// Setting StepIndex here lets tapping a step item jump straight to that step; the
			// setter updates the first and last flags.
			StepIndex = selectedStep.Index;
		}

		protected void OnChangedStep()
		{
			try
			{
				if (SelectedStep != null)
				{
					SelectedStep.IsSelected = false;
				}

				// First throws if no step item has the current index; the catch logs it, and the
				// previous item stays deselected.
				SelectedStep = Steps.First(x => x.Index == StepIndex);

				Steps.ForEach(x =>
				{
					// Every item gets the 1-based position of the selected item within Steps; for
					// example, with the third item selected, all items get 3.
					x.SelectedIndex = Steps.IndexOf(SelectedStep) + 1;
				});
			}
			catch (Exception e)
			{
				LogService.Log(e, string.Empty, nameof(OnChangedStep));
			}
		}

		protected virtual void ChangeSteps()
		{
			// This runs before StepIndex++, so the 1-based current index equals the 0-based
			// position of the next step: on step 2, ElementAt(2) is the third step. The Any check
			// stops a step from being added again when it is reached a second time after going
			// back.
			var vmNextStep = GetInitialStepsCollection().ElementAt(StepIndex);
			if (!Steps.Any(x => x.Index == vmNextStep.Index))
			{
				Steps.Add(vmNextStep);
			}
		}

		#endregion

		protected override Task OnNavigatedProtectedWithModel(T p)
		{
			InitFirstStep();
			// StepIndex must be 1 before OnChangedStep, which looks up the item by StepIndex.
			StepIndex = 1;
			OnChangedStep();
			return base.OnNavigatedProtectedWithModel(p);
		}

		private void InitFirstStep()
		{
			Steps.Add(GetInitialStepsCollection().ElementAt(0));
		}

		#region Steps' Logic

		protected virtual void OnTapCommand()
		{
			_commandsBus.RaiseCommand(enCustomCommand.OnKeyboardDone, null);
		}

		protected abstract int GetControlDataCount();

		protected abstract BaseValidatableStepperItemViewModel GetControlDataByIndex(int index);

		protected override Task OnBackCommand()
		{
			try
			{
				// On step 1 there is no earlier step, so the subclass decides what Back does.
				if (StepIndex <= 1)
				{
					DependencyService.Instance.Get<IKeyboardService>(enDependencyFetchTarget.GlobalInstance)
						.HideKeyboard();
					return OnBackCommandFromTheFirstStep();
				}

				StepIndex--;

				OnChangedStep();
			}
			catch (Exception e)
			{
				LogService.Log(e, string.Empty, nameof(OnBackCommand));
			}

			return Task.CompletedTask;
		}

		protected abstract Task OnBackCommandFromTheFirstStep();

		protected Task OnResetStepsCommand()
		{
			return OnBackCommandFromTheFirstStep();
		}

		protected override bool CheckIfCanExecuteNext(object sender)
		{
			return _nextButtonEnabled;
		}

		protected override async Task OnNextCommand()
		{
			DependencyService.Instance.Get<IKeyboardService>(enDependencyFetchTarget.GlobalInstance)
					.HideKeyboard();

			// Next stays disabled while the step is processed, so repeated taps are rejected
			// through CheckIfCanExecuteNext.
			_nextButtonEnabled = false;

			try
			{
				// Controls are looked up by the same 1-based index as StepIndex.
				BaseValidatableStepperItemViewModel currentControl = GetControlDataByIndex(StepIndex);
				await currentControl.Validate();

				if (!currentControl.IsValid)
				{
					return;
				}

				// The first-step hook can veto advancing by returning false.
				if (IsFirstStep && !await OnNextCommandFromTheFirstStep())
				{
					return;
				}

				// On the last step Next completes the flow instead of advancing. With 4 controls,
				// StepIndex 4 runs the last-step hook, and StepIndex 3 runs the next-to-last hook
				// before moving on.
				if (StepIndex == GetControlDataCount())
				{
					await OnNextCommandFromTheLastStep();
					return;
				}

				if (StepIndex == GetControlDataCount() - 1)
				{
					OnNextCommandFromTheStepBeforeTheLast();
				}

				ChangeSteps();
				OnNextCommandBeforeTheStepIndexChanging();

				StepIndex++;
				OnChangedStep();

				// Fetched again after the increment, so the hook receives the control of the step
				// now shown.
				currentControl = GetControlDataByIndex(StepIndex);
				OnNextCommandAfterTheStepIndexChanging(currentControl);
			}
			catch (Exception ex)
			{
				LogService.Log(ex, string.Empty, nameof(OnNextCommand));
				_commandsBus.RaiseCommand(enCommand.ShowExceptionAlert, ex.Message);
			}
			finally
			{
				IsBusy = false;
				// Next stays disabled for 200 ms after each run, so taps that arrive right after
				// finishing are still rejected.
				await Task.Delay(200);
				_nextButtonEnabled = true;
			}
		}

		protected virtual void OnNextCommandAfterTheStepIndexChanging(BaseValidatableStepperItemViewModel currentControl)
		{
		}

		protected virtual void OnNextCommandBeforeTheStepIndexChanging()
		{
		}

		protected virtual void OnNextCommandFromTheStepBeforeTheLast()
		{
		}

		protected virtual Task OnNextCommandFromTheLastStep()
		{
			return Task.CompletedTask;
		}

		protected virtual Task<bool> OnNextCommandFromTheFirstStep()
		{
			return Task.FromResult(true);
		}

		#endregion
	}
}
