/*
 * Holds the form state for one penetrant entry, which is a required category picked from
 * PenetrantTypes, a sub-type picker that applies to some categories, and free-text size fields.
 * Choosing a category clears every dependent selection, text field and visited flag, then
 * refreshes the IsShow properties that decide which inputs the view shows. Validate combines the
 * category, the sub-type that category needs and the maximum-size rule into IsValid, and marks the
 * relevant fields as visited so their error labels can show. ClearWasVisited hides those errors
 * again without touching any value.
 */
using System;
using System.Collections.Generic;
using VelvaVan.Standard.Models.Contracts;

namespace VelvaVan.UI.ViewModels
{
    public class PenetrantViewModel : BaseApplicationViewModel
    {
        public bool IsChanged
        {
            get => _IsChanged;
            set => SetProperty(ref _IsChanged, value);
        }

        private bool _IsChanged;

        /// <summary>
        /// Only the category setter raises this flag; changing a sub-type picker sets IsChanged but
        /// leaves this one alone.
        /// </summary>
        public bool IsChangedDuringDuplicateAction
        {
            get => _IsChangedDuringDuplicateAction;
            set => SetProperty(ref _IsChangedDuringDuplicateAction, value);
        }

        private bool _IsChangedDuringDuplicateAction;

        public bool IsValid
        {
            get => _IsValid;
            set => SetProperty(ref _IsValid, value);
        }

        private bool _IsValid;

        /// <summary>
        /// Plain auto-property with no change notification, so PenetrantNumberLabel shows whatever
        /// value it holds when the label is read.
        /// </summary>
        public int NumberPenetrant { get; set; }

        public string PenetrantNumberLabel => $"{NumberPenetrant} Penetrant";

        public bool IsVisibleNumberLabel
        {
            get => _IsVisibleNumberLabel;
            set => SetProperty(ref _IsVisibleNumberLabel, value);
        }

        private bool _IsVisibleNumberLabel;

        public List<IPickerItemModel> PenetrantTypes
        {
            get => _PenetrantTypes;
            set => SetProperty(ref _PenetrantTypes, value);
        }

        private List<IPickerItemModel> _PenetrantTypes;

        /// <summary>
        /// Switching category discards everything entered under the old one, so a sub-type chosen
        /// for one category can never carry over to another.
        /// </summary>
        public EJPickerItemViewModel SelectedPenetrantType
        {
            get => _SelectedPenetrantType;
            set
            {
                // Reference comparison, so picking the same item again skips the reset and keeps
                // the dependent fields as they are.
                if (_SelectedPenetrantType == value)
                {
                    return;
                }

                IsChanged = true;
                IsChangedDuringDuplicateAction = true;

                RaisePropertyChanged(nameof(IsChanged));

                // Visited flags are cleared before the values so that the new category's fields
                // start without showing required-field errors.
                WasVisitedMetallicType = false;
                WasVisitedNonmetallicType = false;
                WasVisitedStructuralType = false;
                WasVisitedDuctType = false;
                WasVisitedMaximumSizePenetration = false;

                // Each of these assignments goes through its own setter, so clearing a non-null
                // sub-type also sets IsChanged again.
                SelectedMetallicType = null;
                SelectedNonMetallicType = null;
                SelectedStructuralType = null;
                SelectedDuctType = null;

                PercentCableFill = string.Empty;
                MinimumSizePenetration = string.Empty;
                // This runs before the new category is stored, so the maximum-size setter works
                // out IsValidMaximumSizePenetration from the previous category's
                // IsShowMaximumSizePenetration.
                MaximumSizePenetration = string.Empty;

                // The IsShow properties are computed from the category, so they only report new
                // values after the field is stored, which is why they are raised last by name.
                SetPropertyWith(ref _SelectedPenetrantType, value)
                    .RaisePropertyChanged("IsShowPercentCableFill")
                    .RaisePropertyChanged("IsShowMinimumSizePenetration")
                    .RaisePropertyChanged("IsShowMaximumSizePenetration");
            }
        }

        private EJPickerItemViewModel _SelectedPenetrantType;

        public bool WasVisitedPenetrantType
        {
            get => _WasVisitedPenetrantType;
            set => SetProperty(ref _WasVisitedPenetrantType, value);
        }

        private bool _WasVisitedPenetrantType;

        public string PenetrantTypeLabel => _translateExtensionService.Translate("ej.create.penetrant.category");

        public string PenetrantTypeErrorLabel => string.Format(_translateExtensionService.Translate("RequiredField"), _translateExtensionService.Translate("ej.create.penetrant.category"));

        public List<IPickerItemModel> MetallicTypes
        {
            get => _MetallicTypes;
            set => SetProperty(ref _MetallicTypes, value);
        }

        private List<IPickerItemModel> _MetallicTypes;

        /// <summary>
        /// Same guard-then-mark pattern as the other sub-type pickers; the value is only read by
        /// Validate when the category option is the metallic one.
        /// </summary>
        public EJPickerItemViewModel SelectedMetallicType
        {
            get => _SelectedMetallicType;
            set
            {
                if (_SelectedMetallicType == value)
                {
                    return;
                }

                IsChanged = true;
                RaisePropertyChanged(nameof(IsChanged));
                SetProperty(ref _SelectedMetallicType, value);
            }
        }

        private EJPickerItemViewModel _SelectedMetallicType;

        public bool WasVisitedMetallicType
        {
            get => _WasVisitedMetallicType;
            set => SetProperty(ref _WasVisitedMetallicType, value);
        }

        private bool _WasVisitedMetallicType;

        public string MetallicPipeLabel => _translateExtensionService.Translate("ej.create.penetrant.metallic");

        public string MetallicPipeErrorLabel => string.Format(_translateExtensionService.Translate("RequiredField"), _translateExtensionService.Translate("ej.create.penetrant.metallic"));

        public List<IPickerItemModel> DuctTypes
        {
            get => _DuctTypes;
            set => SetProperty(ref _DuctTypes, value);
        }

        private List<IPickerItemModel> _DuctTypes;

        public EJPickerItemViewModel SelectedDuctType
        {
            get => _SelectedDuctType;
            set
            {
                if (_SelectedDuctType == value)
                {
                    return;
                }

                IsChanged = true;
                RaisePropertyChanged(nameof(IsChanged));
                SetProperty(ref _SelectedDuctType, value);
            }
        }

        private EJPickerItemViewModel _SelectedDuctType;

        public bool WasVisitedDuctType
        {
            get => _WasVisitedDuctType;
            set => SetProperty(ref _WasVisitedDuctType, value);
        }

        private bool _WasVisitedDuctType;

        public string DuctLabel => _translateExtensionService.Translate("ej.create.penetrant.duct");

        public string DuctErrorLabel => string.Format(_translateExtensionService.Translate("RequiredField"), _translateExtensionService.Translate("ej.create.penetrant.duct"));

        public List<IPickerItemModel> NonMetallicTypes
        {
            get => _NonMetallicTypes;
            set => SetProperty(ref _NonMetallicTypes, value);
        }

        private List<IPickerItemModel> _NonMetallicTypes;

        public EJPickerItemViewModel SelectedNonMetallicType
        {
            get => _SelectedNonMetallicType;
            set
            {
                if (_SelectedNonMetallicType == value)
                {
                    return;
                }

                IsChanged = true;
                RaisePropertyChanged(nameof(IsChanged));
                SetProperty(ref _SelectedNonMetallicType, value);
            }
        }

        private EJPickerItemViewModel _SelectedNonMetallicType;

        public bool WasVisitedNonmetallicType
        {
            get => _WasVisitedNonmetallicType;
            set => SetProperty(ref _WasVisitedNonmetallicType, value);
        }

        private bool _WasVisitedNonmetallicType;

        public string NonMetallicLabel => _translateExtensionService.Translate("ej.create.penetrant.non_metallic");

        public string NonMetallicErrorLabel => string.Format(_translateExtensionService.Translate("RequiredField"), _translateExtensionService.Translate("ej.create.penetrant.non_metallic"));

        public List<IPickerItemModel> StructuralTypes
        {
            get => _StructuralTypes;
            set => SetProperty(ref _StructuralTypes, value);
        }

        private List<IPickerItemModel> _StructuralTypes;

        public EJPickerItemViewModel SelectedStructuralType
        {
            get => _SelectedStructuralType;
            set
            {
                if (_SelectedStructuralType == value)
                {
                    return;
                }

                IsChanged = true;
                RaisePropertyChanged(nameof(IsChanged));
                SetProperty(ref _SelectedStructuralType, value);
            }
        }

        private EJPickerItemViewModel _SelectedStructuralType;

        public bool WasVisitedStructuralType
        {
            get => _WasVisitedStructuralType;
            set => SetProperty(ref _WasVisitedStructuralType, value);
        }

        private bool _WasVisitedStructuralType;

        public string StructuralLabel => _translateExtensionService.Translate("ej.create.penetrant.mechanical_support");

        public string StructuralErrorLabel => string.Format(_translateExtensionService.Translate("RequiredField"), _translateExtensionService.Translate("ej.create.penetrant.mechanical_support"));

        /// <summary>
        /// Starts as an empty string rather than null so the Equals guard in the setter has an
        /// object to call on.
        /// </summary>
        private string _PercentCableFill = string.Empty;

        public string PercentCableFill
        {
            get => _PercentCableFill;
            set
            {
                if (_PercentCableFill.Equals(value))
                {
                    return;
                }

                SetPropertyWith(ref _PercentCableFill, value);
            }
        }

        /// <summary>
        /// Shown only for the cable bundle and cable tray options; Validate does not check this
        /// value.
        /// </summary>
        public bool IsShowPercentCableFill => SelectedPenetrantType != null && (SelectedPenetrantType.Option == "ej.create.penetrant.cable_bundle" || SelectedPenetrantType.Option == "ej.create.penetrant.cable_tray");

        private string _MinimumSizePenetration = string.Empty;

        public string MinimumSizePenetration
        {
            get => _MinimumSizePenetration;
            set
            {
                if (_MinimumSizePenetration.Equals(value))
                {
                    return;
                }

                SetProperty(ref _MinimumSizePenetration, value);
            }
        }

        /// <summary>
        /// Shown for the metallic, non-metallic and duct options; like the cable fill, it is never
        /// part of validation.
        /// </summary>
        public bool IsShowMinimumSizePenetration => SelectedPenetrantType != null && (SelectedPenetrantType.Option == "ej.create.penetrant.metallic" || SelectedPenetrantType.Option == "ej.create.penetrant.non_metallic" || SelectedPenetrantType.Option == "ej.create.penetrant.duct");

        private string _MaximumSizePenetration = string.Empty;

        public string MaximumSizePenetration
        {
            get => _MaximumSizePenetration;
            set
            {
                if (_MaximumSizePenetration.Equals(value))
                {
                    return;
                }

                // The error label depends on whether the text is empty, so it is refreshed each
                // time the value changes.
                SetPropertyWith(ref _MaximumSizePenetration, value)
                    .RaisePropertyChanged("MaximumSizePenetrationErrorLabel");

                // Only required while the current category shows the field. Whitespace counts as
                // empty here: "  " gives false when the field is shown.
                IsValidMaximumSizePenetration = !IsShowMaximumSizePenetration || !string.IsNullOrEmpty(MaximumSizePenetration.Trim());
            }
        }

        private bool _IsValidMaximumSizePenetration = true;

        public bool IsValidMaximumSizePenetration
        {
            get => _IsValidMaximumSizePenetration;
            set => SetProperty(ref _IsValidMaximumSizePenetration, value);
        }

        public string MaximumSizePenetrationLabel => _translateExtensionService.Translate("ej.create.max_penetrant_size");

        /// <summary>
        /// Chooses between two messages. Any non-empty text, including whitespace, gets the
        /// invalid-value message; empty text gets the required-field message. For example, "  "
        /// fails the trimmed check in the setter and shows "csValueIsInvalid".
        /// </summary>
        public string MaximumSizePenetrationErrorLabel
        {
            get
            {
                if (!string.IsNullOrEmpty(MaximumSizePenetration))
                {
                    return _translateExtensionService.Translate("csValueIsInvalid");
                }

                return string.Format(_translateExtensionService.Translate("RequiredField"), _translateExtensionService.Translate("ej.create.max_penetrant_size"));
            }
        }

        public bool WasVisitedMaximumSizePenetration
        {
            get => _WasVisitedMaximumSizePenetration;
            // Setting this to true runs a full Validate, so visiting the field re-evaluates the
            // whole form. Setting it to false, as ClearWasVisited and the category setter do,
            // skips validation.
            set => SetProperty(ref _WasVisitedMaximumSizePenetration, value, nameof(WasVisitedMaximumSizePenetration), () =>
            {
                if (value) Validate();
            });
        }

        private bool _WasVisitedMaximumSizePenetration;

        /// <summary>
        /// Seven category options show the maximum size. A category outside this list, or no
        /// category, makes the field optional.
        /// </summary>
        public bool IsShowMaximumSizePenetration => SelectedPenetrantType != null &&
            (SelectedPenetrantType.Option == "ej.create.penetrant.cable_bundle" ||
            SelectedPenetrantType.Option == "ej.create.penetrant.non_metallic" ||
            SelectedPenetrantType.Option == "ej.create.penetrant.metallic" ||
            SelectedPenetrantType.Option == "ej.create.penetrant.mechanical_support" ||
            SelectedPenetrantType.Option == "ej.create.penetrant.electrical_busway" ||
            SelectedPenetrantType.Option == "ej.create.penetrant.cable_tray" ||
            SelectedPenetrantType.Option == "ej.create.penetrant.duct");

        /// <summary>
        /// Builds IsValid in stages: a category must be chosen, the sub-type matching that category
        /// must be chosen, and the maximum size must pass when shown. Example: category metallic
        /// with a metallic type picked and maximum "10" gives true; clearing the maximum gives
        /// false.
        /// </summary>
        public void Validate()
        {
            IsValid = SelectedPenetrantType != null;
            // Recomputed here as well as in the setter, because the category may have changed
            // since the text was last set.
            IsValidMaximumSizePenetration = !IsShowMaximumSizePenetration || !string.IsNullOrEmpty(MaximumSizePenetration.Trim());
            // Flags the maximum-size field as visited only when it is shown, so a hidden field
            // never shows its error.
            WasVisitedMaximumSizePenetration = IsShowMaximumSizePenetration;
            WasVisitedPenetrantType = true;
            // Cable bundle, cable tray and electrical busway have no sub-type branch, so for them
            // only the category and maximum size count.
            if (SelectedPenetrantType != null)
            {
                if (SelectedPenetrantType.Option == "ej.create.penetrant.metallic")
                {
                    IsValid &= SelectedMetallicType != null;
                    WasVisitedMetallicType = true;
                }
                else if (SelectedPenetrantType.Option == "ej.create.penetrant.non_metallic")
                {
                    IsValid &= SelectedNonMetallicType != null;
                    WasVisitedNonmetallicType = true;
                }
                else if (SelectedPenetrantType.Option == "ej.create.penetrant.duct")
                {
                    IsValid &= SelectedDuctType != null;
                    WasVisitedDuctType = true;
                }
                else if (SelectedPenetrantType.Option == "ej.create.penetrant.mechanical_support")
                {
                    IsValid &= SelectedStructuralType != null;
                    WasVisitedStructuralType = true;
                }
            }

            // Applied last, so a missing maximum size fails the form even when the category and
            // sub-type are valid.
            IsValid &= IsValidMaximumSizePenetration;
        }

        /// <summary>
        /// Resets only the visited flags. Values, selections and IsValid keep their current state.
        /// </summary>
        public void ClearWasVisited()
        {
            WasVisitedPenetrantType = false;
            WasVisitedMetallicType = false;
            WasVisitedDuctType = false;
            WasVisitedNonmetallicType = false;
            WasVisitedStructuralType = false;
            WasVisitedMaximumSizePenetration = false;
        }
    }
}
