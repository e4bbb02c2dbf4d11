/*
 * View model for an additional-details form section holding an accessibility picker, a T rating
 * picker with a free-text description, and six boolean flags that tap commands toggle. Every
 * setter that changes a value sets IsChanged and IsChangedDuringDuplicateAction, and each of the
 * six boolean setters also raises PA50WarningCheck on the command bus so listeners can
 * re-evaluate. ClearData resets the section and leaves IsChanged false, SetAssemblyWithoutChanging
 * loads an accessibility without counting it as an edit, and ApplyDuplicate copies values from a
 * cloned penetration, joint or curtain wall entity.
 */
using VelvaVan.Standard.Models.App.Enums;
using UC = VelvaVan.Standard.Models.App.Entities;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using VelvaVan.Standard.Models.App.Entities.ProfessionalServices;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Pelvilix.MVVM.Commands;
using Pelvilix.Data.Extensions;
using VelvaVan.Standard.Models.App.Entities;
using VelvaVan.Standard.Models.Contracts;

namespace VelvaVan.UI.ViewModels
{
	public class AdditionalDetailsViewModel : ProfServiceControlBaseViewModel
	{
		private EJPickerItemViewModel _SelectedAccessibility;
		private List<IPickerItemModel> _Accessibilities;
		private EJPickerItemViewModel _SelectedTRating;
		private List<IPickerItemModel> _TRating;

		private bool _IsLRating;
		private bool _IsWRating;
		private bool _IsMovement;
		private bool _IsPipeMovement;
		private bool _Is50Pa;
		private bool _IsFireStopCustomDetail;

		private string _TRatingDescription = string.Empty;

		public AdditionalDetailsViewModel()
		{
			// Each command toggles through the property rather than the field, so the change flags
			// and the bus notification fire. Reading the field or the property gives the same
			// value, because the getters return the fields.
			LRatingTapCommand = new DelegateCommand(nameof(LRatingTapCommand), () => IsLRating = !_IsLRating);
			WRatingTapCommand = new DelegateCommand(nameof(WRatingTapCommand), () => IsWRating = !_IsWRating);
			MovementTapCommand = new DelegateCommand(nameof(MovementTapCommand), () => IsMovement = !IsMovement);
			PipeMovementTapCommand = new DelegateCommand(nameof(PipeMovementTapCommand), () => IsPipeMovement = !IsPipeMovement);
			Is50PaTapCommand = new DelegateCommand(nameof(Is50PaTapCommand), () => Is50Pa = !_Is50Pa);
			FireStopCustomDetailTapCommand = new DelegateCommand(nameof(FireStopCustomDetailTapCommand), () => IsFireStopCustomDetail = !_IsFireStopCustomDetail);
		}

		public ICommand LRatingTapCommand { get; }
		public ICommand WRatingTapCommand { get; }
		public ICommand MovementTapCommand { get; }
		public ICommand PipeMovementTapCommand { get; }
		public ICommand Is50PaTapCommand { get; }
		public ICommand FireStopCustomDetailTapCommand { get; }

		#region Properties
		#region Assemblies

		public EJPickerItemViewModel SelectedAccessibility
		{
			get => _SelectedAccessibility;
			set
			{
				// Reassigning the current selection returns here, so it is not marked as a change.
				if (_SelectedAccessibility == value)
					return;

				// The change flags are set before the placeholder check, so choosing the
				// placeholder also counts as an edit.
				IsChanged = true;
				IsChangedDuringDuplicateAction = true;
				// The placeholder option is stored as null. The extra OnPropertyChanged notifies
				// bindings even when the stored value was already null, so the picker stops
				// showing the placeholder.
				if (value?.Option == "ej.create.not_selected")
				{
					SetProperty(ref _SelectedAccessibility, null);
					OnPropertyChanged();
				}
				else
				{
					SetProperty(ref _SelectedAccessibility, value);
				}
			}
		}

		public List<IPickerItemModel> Accessibilities
		{
			get => _Accessibilities;
			set => SetProperty(ref _Accessibilities, value);
		}

		/// <summary>
		/// This is recomputed on every read but raises no notification of its own, so ClearData
		/// raises it explicitly.
		/// </summary>
		public string AccessiblityLabel => _translateExtensionService.Translate(ApplicationType == enApplicationType.Penetration
			 ? "ej.create.access_for_installation_penetrant"
			 : "ej.create.access_for_installation_joint");

		#endregion

		public EJPickerItemViewModel SelectedTRating
		{
			get => _SelectedTRating;
			set
			{
				if (_SelectedTRating == value) return;
				IsChanged = true;
				IsChangedDuringDuplicateAction = true;
				// Switching the T rating empties any description typed for the previous rating.
				// IsOtherTRating is then notified by hand because it is derived from the field.
				TRatingDescription = string.Empty;
				SetProperty(ref _SelectedTRating, value);
				OnPropertyChanged(nameof(IsOtherTRating));
			}
		}

		public List<IPickerItemModel> TRating
		{
			get => _TRating;
			set => SetProperty(ref _TRating, value);
		}

		public string TRatingDescription
		{
			get => _TRatingDescription;
			set
			{
				// Null counts as equal to an empty current value. For example, with "" stored,
				// assigning null returns here and leaves "" in place without marking a change,
				// while with "abc" stored, assigning null is saved.
				if ((_TRatingDescription.IsNullOrEmpty() && value == null) || string.Equals(_TRatingDescription, value)) return;
				IsChanged = true;
				IsChangedDuringDuplicateAction = true;
				SetProperty(ref _TRatingDescription, value);
			}
		}

		/// <summary>
		/// This is true only when the selected option key matches the "other" key, which is the
		/// case where the description field applies.
		/// </summary>
		public bool IsOtherTRating => _SelectedTRating?.Option == "ej.create.other";

		public string TRatingOtherLabel => _translateExtensionService.Translate("ej.create.rating_type.t_rating_other_descr");

		public bool IsLRating
		{
			get => _IsLRating;
			set
			{
				if (_IsLRating.Equals(value)) return;
				IsChanged = true;
				IsChangedDuringDuplicateAction = true;
				SetProperty(ref _IsLRating, value);
				// Any flag change asks the command bus to re-run the 50 Pa warning check, because
				// that warning depends on the combination of flags.
				_commandsBus.RaiseCommand(enCustomCommand.PA50WarningCheck);
			}
		}

		public bool IsWRating
		{
			get => _IsWRating;
			set
			{
				if (_IsWRating.Equals(value)) return;
				IsChanged = true;
				IsChangedDuringDuplicateAction = true;
				SetProperty(ref _IsWRating, value);
				_commandsBus.RaiseCommand(enCustomCommand.PA50WarningCheck);
			}
		}

		public bool IsMovement
		{
			get => _IsMovement;
			set
			{
				if (_IsMovement.Equals(value)) return;
				IsChanged = true;
				IsChangedDuringDuplicateAction = true;
				SetProperty(ref _IsMovement, value);
				_commandsBus.RaiseCommand(enCustomCommand.PA50WarningCheck);
			}
		}

		public bool IsPipeMovement
		{
			get => _IsPipeMovement;
			set
			{
				if (_IsPipeMovement.Equals(value)) return;
				IsChanged = true;
				IsChangedDuringDuplicateAction = true;
				SetProperty(ref _IsPipeMovement, value);
				_commandsBus.RaiseCommand(enCustomCommand.PA50WarningCheck);
			}
		}

		public bool Is50Pa
		{
			get => _Is50Pa;
			set
			{
				if (_Is50Pa.Equals(value)) return;
				IsChanged = true;
				IsChangedDuringDuplicateAction = true;
				SetProperty(ref _Is50Pa, value);
				_commandsBus.RaiseCommand(enCustomCommand.PA50WarningCheck);
			}
		}

		public bool IsFireStopCustomDetail
		{
			get => _IsFireStopCustomDetail;
			set
			{
				if (_IsFireStopCustomDetail.Equals(value)) return;
				IsChanged = true;
				IsChangedDuringDuplicateAction = true;
				SetProperty(ref _IsFireStopCustomDetail, value);
				_commandsBus.RaiseCommand(enCustomCommand.PA50WarningCheck);
			}
		}
		#endregion

		/// <summary>
		/// Values are reset through the setters, so each one that actually changes raises its
		/// notifications and any warning checks. IsChanged is cleared last so the reset itself does
		/// not count as an edit.
		/// </summary>
		public override void ClearData()
		{
			SelectedAccessibility = null;
			SelectedTRating = null;
			TRatingDescription = string.Empty;
			Is50Pa = false;
			IsFireStopCustomDetail = false;
			IsWRating = false;
			IsLRating = false;
			IsMovement = false;
			IsPipeMovement = false;
			RaisePropertyChanged(nameof(AccessiblityLabel));
			IsChanged = false;
		}

		/// <summary>
		/// This writes the field directly, which skips the placeholder mapping and the duplicate
		/// flag, then clears IsChanged and notifies the binding.
		/// </summary>
		public void SetAssemblyWithoutChanging(EJPickerItemViewModel val)
		{
			_SelectedAccessibility = val;
			IsChanged = false;
			OnPropertyChanged(nameof(SelectedAccessibility));
		}

		/// <summary>
		/// Populate the UI with the data from the clone object
		/// </summary>
		/// <param name="professionalServiceInfo"></param>
		internal override void ApplyDuplicate(enApplicationType applicationType, ProfessionalServiceInfo professionalServiceInfo)
		{
			// The setters below set IsChangedDuringDuplicateAction whenever a value changes. After
			// one call that changes anything, or after a user edit, later calls return here.
			if (IsChangedDuringDuplicateAction) return;

			if (professionalServiceInfo.ProfessionalServiceBaseObject is PenetrationEJ penetrationEJ)
			{
				// An empty stored value keeps the current selection. Otherwise First throws if no
				// picker item has that value, and the as-cast gives null if the item is not an
				// EJPickerItemViewModel. Nullable flags treat null as false.
				SelectedAccessibility = penetrationEJ.PenetrationAccessibility.IsNotNullOrEmpty() ? Accessibilities.First(x => x.Value == penetrationEJ.PenetrationAccessibility) as EJPickerItemViewModel : SelectedAccessibility;
				SelectedTRating = penetrationEJ.TRating.IsNotNullOrEmpty() ? TRating.First(x => x.Value == penetrationEJ.TRating) as EJPickerItemViewModel : SelectedTRating;
				TRatingDescription = penetrationEJ.TRatingDescription;
				IsLRating = penetrationEJ.PenetrationLRating.HasValue && penetrationEJ.PenetrationLRating.Value;
				IsWRating = penetrationEJ.PenetrationWRating.HasValue && penetrationEJ.PenetrationWRating.Value;
				IsPipeMovement = penetrationEJ.PenetrationMovement.HasValue && penetrationEJ.PenetrationMovement.Value;
				Is50Pa = penetrationEJ.PA50.HasValue && penetrationEJ.PA50.Value;
				IsFireStopCustomDetail = penetrationEJ.FirestopCustomDetail.HasValue && penetrationEJ.FirestopCustomDetail.Value;
			}

			// A joint supplies only accessibility, movement, 50 Pa and custom-detail values, so
			// the T rating, L and W ratings and pipe movement keep their current values.
			if (professionalServiceInfo.ProfessionalServiceBaseObject is JointEJ jointEJ)
			{
				SelectedAccessibility = jointEJ.JointAccessibility.IsNotNullOrEmpty() ? Accessibilities.First(x => x.Value == jointEJ.JointAccessibility) as EJPickerItemViewModel : SelectedAccessibility;
				IsMovement = jointEJ.JointMovement.HasValue && jointEJ.JointMovement.Value;
				Is50Pa = jointEJ.PA50.HasValue && jointEJ.PA50.Value;
				IsFireStopCustomDetail = jointEJ.FirestopCustomDetails.HasValue && jointEJ.FirestopCustomDetails.Value;
			}

			// The curtain wall L rating and movement are plain booleans and are assigned directly,
			// while PA50 and the custom detail still map null to false.
			if (professionalServiceInfo.ProfessionalServiceBaseObject is CurtainWallEJ curtainWallEJ)
			{
				SelectedAccessibility = curtainWallEJ.CurtainWallAccessibility.IsNotNullOrEmpty() ? Accessibilities.First(x => x.Value == curtainWallEJ.CurtainWallAccessibility) as EJPickerItemViewModel : SelectedAccessibility;
				IsLRating = curtainWallEJ.CurtainWallLRating;
				IsMovement = curtainWallEJ.CurtainWallMovement;
				Is50Pa = curtainWallEJ.PA50.HasValue && curtainWallEJ.PA50.Value;
				IsFireStopCustomDetail = curtainWallEJ.FirestopCustomDetail.HasValue && curtainWallEJ.FirestopCustomDetail.Value;
			}
		}
	}
}
