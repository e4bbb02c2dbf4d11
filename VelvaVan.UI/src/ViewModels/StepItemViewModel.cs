/*
 * Represents one guided-search step, deriving colours, circle size and margins from three things:
 * whether the step is selected, whether its name is shown, and whether it lies before the selected
 * index. These computed properties hold no state of their own. Setting IsSelected updates the
 * visited and show-name flags and re-announces every dependent colour and margin, and IsShowName
 * and SelectedIndex do the same for theirs. Colours come from application resources at
 * construction, and display texts come from translations of the wrapped model.
 */
using System.Linq;
using VelvaVan.Standard.Models.App.Enums;
using Xamarin.Forms;

namespace VelvaVan.UI.ViewModels
{
    public class StepItemViewModel : BaseApplicationViewModelItem<GuidedSearchItemViewModel>
    {
        private string _displayName;
        private string _optionDisplayName;
        private bool _isLastItem;

        private bool _isSelected;

        private readonly Color _lightGreyColor;
        private readonly Color _darkGreyColor;
        private readonly Color _selectedRedColor;
        private readonly bool _isFromTheFirstOption;

        /// <summary>
        /// Builds a step with no model, so UpdateTranslationsProtected returns early and leaves the
        /// texts unset.
        /// </summary>
        public StepItemViewModel() : this(null)
        {
        }

        public StepItemViewModel(GuidedSearchItemViewModel model, bool isFromTheFirstOption = false) : base(model)
        {
            _isFromTheFirstOption = isFromTheFirstOption;

            // Both colours are looked up by key in the running application's resources, so
            // Application.Current must exist before construction.
            Application.Current.Resources.TryGetValue("keyLabelGrey", out var lightGrey);
            Application.Current.Resources.TryGetValue("keyFilterColor", out var darkGrey);

            _selectedRedColor = Color.FromHex("#D0051E");

            _lightGreyColor = (Color)lightGrey;
            _darkGreyColor = (Color)darkGrey;

            // Fills the display texts at construction.
            UpdateTranslationsProtected();
        }

        private string _OptionDisplayNameTranslationKey;
        public string OptionDisplayNameTranslationKey
        {
            get => _OptionDisplayNameTranslationKey;
            set => SetProperty(ref _OptionDisplayNameTranslationKey, value);
        }

        /// <summary>
        /// Checked in order: a selected step is red; a step before the selected one is dark grey
        /// (e.g. Index 1 with SelectedIndex 3); any other step is light grey.
        /// </summary>
        public Color SelectedHeaderColor
        {
            get
            {
                if (_isSelected)
                {
                    return _selectedRedColor;
                }

                if (SelectedIndex > Index)
                {
                    return _darkGreyColor;
                }

                return _lightGreyColor;
            }
        }

        public Color SelectedDropDownHeaderColor => IsSelected ? _selectedRedColor : _darkGreyColor;

        public bool IsSelected
        {
            get => _isSelected;
            set =>
                SetPropertyWith(ref _isSelected, value, () =>
                {
                    // IsWasVisited is sticky and stays true once set. Because a selected step is
                    // therefore always visited, IsShowName ends up equal to the new IsSelected
                    // value.
                    IsWasVisited = IsWasVisited ? IsWasVisited : IsSelected;
                    IsShowName = IsWasVisited && IsSelected;
                }).
                RaisePropertyChanged(nameof(SelectedHeaderColor)).
                RaisePropertyChanged(nameof(SelectedDropDownHeaderColor)).
                RaisePropertyChanged(nameof(IndexTextColor)).
                RaisePropertyChanged(nameof(IndexDropDownTextColor)).
                RaisePropertyChanged(nameof(CircleMargin));
        }

        public int Index { get; set; }

        private int _SelectedIndex;
        public int SelectedIndex
        {
            get => _SelectedIndex;
            set => SetPropertyWith(ref _SelectedIndex, value).RaisePropertyChanged(nameof(SelectedHeaderColor));
        }

        public Color IndexTextColor
        {
            get
            {
                if (IsSelected)
                {
                    return _selectedRedColor;
                }

                return IsShowName ? _darkGreyColor : Color.White;
            }
        }

        public Color IndexDropDownTextColor => IsSelected ? _selectedRedColor : _darkGreyColor;

        public Color CircleColor => IsShowName ? Color.White : _darkGreyColor;

        /// <summary>
        /// On phones the radius is 12 when the name is hidden and 10 when it is shown, giving
        /// diameters of 24 and 20. Other idioms use 16 and 14, giving 32 and 28.
        /// </summary>
        public double CircleRadius
        {
            get
            {
                if (!IsShowName)
                {
                    return Device.Idiom == TargetIdiom.Phone ? 12 : 16;
                }

                return Device.Idiom == TargetIdiom.Phone ? 10 : 14;
            }
        }

        public double CircleDiameter => CircleRadius * 2;

        public Thickness CircleMargin => IsShowName ? new Thickness(3, 0, 0, 0) : new Thickness(0);

        public Thickness FrameMargin => IsShowName ? new Thickness(0, 0, 10, 0) : new Thickness(0);

        public string DisplayName
        {
            get => _displayName;
            set => SetProperty(ref _displayName, value);
        }

        public string OptionDisplayName
        {
            get => _optionDisplayName;
            set => SetProperty(ref _optionDisplayName, value);
        }

        public bool IsShowName
        {
            get => _IsShowName;
            // Every computed property that depends on IsShowName is re-announced so bindings
            // re-read it.
            set => SetPropertyWith(ref _IsShowName, value)
                .RaisePropertyChanged(nameof(SelectedHeaderColor))
                .RaisePropertyChanged(nameof(IndexTextColor))
                .RaisePropertyChanged(nameof(CircleColor))
                .RaisePropertyChanged(nameof(CircleRadius))
                .RaisePropertyChanged(nameof(CircleDiameter))
                .RaisePropertyChanged(nameof(FrameMargin));
        }

        private bool _IsShowName;


        private bool _IsWasVisited;
        public bool IsWasVisited
        {
            get => _IsWasVisited;
            set => SetProperty(ref _IsWasVisited, value);
        }

        public bool IsLastItem
        {
            get => _isLastItem;
            set => SetProperty(ref _isLastItem, value);
        }

        public object StepData { get; set; }

        protected override void UpdateTranslationsProtected()
        {
            if (Model == null)
            {
                return;
            }

            // A step built from the first option takes that option's header name, or else the
            // translated key of its parent model. Any other step translates the model's display
            // key.
            DisplayName = !_isFromTheFirstOption ? _translateExtensionService.Translate(Model.UIDisplayKey) :
                Model.Options.First().HeaderUIName ?? _translateExtensionService.Translate(Model.Options.First().ParentModel?.TranslationKey);
            // With no key set, the current OptionDisplayName is kept, so a value assigned directly
            // survives retranslation.
            OptionDisplayName = string.IsNullOrEmpty(OptionDisplayNameTranslationKey) ? OptionDisplayName : _translateExtensionService.Translate(OptionDisplayNameTranslationKey);
            // Spaces become underscores, e.g. "a b" gives "a_b".
            AutomationId = DisplayName.Replace(" ", "_");
        }

    }
}
