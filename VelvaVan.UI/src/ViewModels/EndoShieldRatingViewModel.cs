/*
 * Holds a rating picker with a free-text field for its "other" option, plus two commands that open
 * pages through the user service. Selecting a rating marks the form as changed and sets
 * IsOtherFRating, and a change to that flag clears the description. Validate requires only a
 * selection. ApplyDuplicate copies the rating and its description from an EndoShieldEJ record
 * while the user has not edited the form.
 */
using VelvaVan.Standard.Models.App.Entities.ProfessionalServices;
using VelvaVan.Standard.Models.App.Enums;
using VelvaVan.Standard.Models.Contracts;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Pelvilix.Data.Extensions;
using Pelvilix.MVVM.Commands;
using Pelvilix.MVVM.Commands.Contracts;
using Pelvilix.MVVM.Extensions;
using Pelvilix.MVVM.ViewModels;

namespace VelvaVan.UI.ViewModels
{
    public class EndoShieldRatingViewModel : ProfServiceControlBaseViewModel
    {
        #region Fields

        private EJPickerItemViewModel _SelectedFRating;

        private bool _WasVisitedFRating;

        private bool _WasVisitedOtherFRating;

        private List<IPickerItemModel> _FRating;

        private string _FRatingDescription = string.Empty;

        private bool _IsOtherFRating;
        #endregion Fields

        #region Constructor
        public EndoShieldRatingViewModel()
        {
            // Both commands are created once here and exposed through get-only properties.
            OpenEndoShieldLinkCommand = new AsyncCommand(nameof(OpenEndoShieldLinkCommand), OnOpenEndoShieldLinkCommand);
            OpenEndoShieldInstallationLinkCommand = new AsyncCommand(nameof(OpenEndoShieldInstallationLinkCommand), OnOpenEndoShieldInstallationLinkCommand);
        }
        #endregion Constructor

        #region Properties
        public EJPickerItemViewModel SelectedFRating
        {
            get => _SelectedFRating;
            set
            {
                // A rebind of the same item returns early, so it is not counted as an edit.
                if (_SelectedFRating == value)
                {
                    return;
                }
                IsChanged = true;
                IsChangedDuringDuplicateAction = true;
                SetProperty(ref _SelectedFRating, value);
                // The rating's "other" key is "ej.create.other"; a null selection gives false.
                IsOtherFRating = (_SelectedFRating is not null) && (_SelectedFRating?.Option == "ej.create.other");
                OnPropertyChanged(nameof(IsOtherFRating));
            }
        }

        public bool WasVisitedFRating
        {
            get => _WasVisitedFRating;
            set => SetProperty(ref _WasVisitedFRating, value);
        }
        public bool WasVisitedOtherFRating
        {
            get => _WasVisitedOtherFRating;
            set => SetProperty(ref _WasVisitedOtherFRating, value);
        }

        public List<IPickerItemModel> FRating
        {
            get => _FRating;
            set => SetProperty(ref _FRating, value);
        }
        public string FRatingDescription
        {
            get => _FRatingDescription;
            set
            {
                // Static string.Equals compares null on either side without throwing, so a null
                // description from ApplyDuplicate is handled.
                if (string.Equals(_FRatingDescription, value))
                {
                    return;
                }

                IsChanged = true;
                IsChangedDuringDuplicateAction = true;
                SetProperty(ref _FRatingDescription, value);
            }
        }
        public bool IsOtherFRating
        {
            get => _IsOtherFRating;
            set
            {
                // ClearIsOtherFRating is passed to SetProperty as its callback, and it empties
                // FRatingDescription.
                SetProperty(ref _IsOtherFRating, value, ClearIsOtherFRating);
            }
        }

        public string FRatingLabel => _translateExtensionService.Translate("ej.create.rating");
        /// <summary>
        /// Unlike the required labels of the details step, this one uses a generic key and does not
        /// insert the field name.
        /// </summary>
        public string FRatingErrorLabel => _translateExtensionService.Translate("ej.create.error.generic.required");
        #endregion Properties

        #region Commands
        public ICommand OpenEndoShieldLinkCommand { get; }
        public ICommand OpenEndoShieldInstallationLinkCommand { get; }
        #endregion Commands

        #region ClearData
        public override void ClearData()
        {
            SelectedFRating = null;
            FRatingDescription = string.Empty;
            // IsChanged is reset last because the two setters above set it to true.
            IsChanged = false;
            WasVisitedFRating = false;
            WasVisitedOtherFRating = false;
        }

        private void ClearIsOtherFRating()
        {
            FRatingDescription = string.Empty;
        }
        #endregion ClearData

        #region Validate

        public override Task Validate()
        {
            WasVisitedFRating = true;

            // The "other" text is only marked visited when that option is chosen, but it does not
            // affect IsValid.
            if (IsOtherFRating)
            {
                WasVisitedOtherFRating = true;
            }
            IsValid = !(SelectedFRating is null);

            return Task.CompletedTask;
        }
        #endregion Validate

        #region ApplyDuplicate
        internal override void ApplyDuplicate(enApplicationType applicationType, ProfessionalServiceInfo professionalServiceInfo)
        {
            // After any user edit, duplication leaves the form as it is.
            if (IsChangedDuringDuplicateAction)
            {
                return;
            }

            ProfessionalServiceBase professionalServiceBase = professionalServiceInfo.ProfessionalServiceBaseObject;

            if (professionalServiceBase is EndoShieldEJ endoShieldEJ)
            {
                // An empty stored rating keeps the current selection. Otherwise First throws if no
                // option has that Value, and the as-cast yields null for a
                // non-EJPickerItemViewModel option.
                SelectedFRating = endoShieldEJ.EndoShieldFRating.IsNotNullOrEmpty() 
                                  ? FRating.First(x => x.Value == endoShieldEJ.EndoShieldFRating) as EJPickerItemViewModel 
                                  : SelectedFRating;
                // Copied as-is, possibly null, and after the selection so that clearing triggered
                // by the "other" flag does not wipe it.
                FRatingDescription = endoShieldEJ.EndoShieldFRatingOther;
            }
        }
        #endregion ApplyDuplicate

        #region OnOpenEndoShieldLinkCommand

        private async Task OnOpenEndoShieldLinkCommand()
        {
            // IsBusy stays true while the user service call is awaited and is set back afterwards.
            IsBusy = true;

            await _userService.OpenEndoShieldLinkPage();

            IsBusy = false;
        }

        private async Task OnOpenEndoShieldInstallationLinkCommand()
        {
            IsBusy = true;

            await _userService.OpenEndoShieldInstallationLinkPage();

            IsBusy = false;
        }
        #endregion OnOpenEndoShieldLinkCommand
    }
}
