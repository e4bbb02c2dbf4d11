/*
 * Represents one guided search step built from a CommonSearchOption. Its options become
 * OptionItemViewModel or OptionItemInputViewModel items in Seq order, and its display fields come
 * from the model's options. When every option is an Input, the item listens to the options and
 * recomputes its own IsCanMoveNext from their values.
 */
using VelvaVan.Standard.Models.App.Enums;
using VelvaVan.Standard.Models.App.Search;
using Xamarin.Forms;
using Pelvilix.Data.Extensions;
using Pelvilix.MVVM.ViewModels;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using VelvaVan.UI.ViewModels;

namespace VelvaVan.UI.ViewModels
{
    public class GuidedSearchItemViewModel : BaseApplicationViewModelItem<CommonSearchOption>
    {
        private string _HeaderName;
        private string _UIDisplayName;
        private string _OptionName;
        private string _OptionDisplayName;
        private string _ImageName;
        private bool _IsSeparatorVisible;

        public int Id { get; set; } = 1;

        public ObservableCollection<OptionItemViewModel> Options { get; set; } = new ObservableCollection<OptionItemViewModel>();

        bool _IsVisibleOptionDisplayName = true;
        public GuidedSearchItemViewModel(CommonSearchOption model) : base(model)
        {
            // The model needs at least one option, since First throws on an empty list. ExternalId
            // comes from the lowest-Seq option, while UIDisplayName and TranslationKey come from
            // the first option in list order, which can differ.
            ExternalId = model.Options.OrderBy(x => x.Seq).First().ExternalId;
            Seq = model.Seq;
            // UIName and UIDisplayKey are fixed, whatever the model holds.
            UIName = "Penetration Type";
            UIDisplayKey = "tk-Penetration_Type";
            UIDisplayName = model.Options.First().Name;
            TranslationKey = model.Options.First().TranslationKey;

            // The Select is lazy; ForEach enumerates it and adds each item to Options.
            model.Options.OrderBy(x => x.Seq).Select(x =>
            {
               
                // Input options become input items, except the one named "Input: [Pipe
                // Diameter]" (a tile that asks for its value). All others are plain options.
                if (x.Action == enGuidedSearchOptionAction.Input 
                    && x.UIName != "Input: [Pipe Diameter]")
                {
                    return new OptionItemInputViewModel(x, model);
                }
                return new OptionItemViewModel(x, model);
            }).ForEach(x => Options.Add(x));

            // Only a step made entirely of Input options tracks input changes and preselects its
            // first option in Seq order.
            if (Options.All(x => x.Model.Action == enGuidedSearchOptionAction.Input)) 
            {
                // Subscribed only here, so in steps with other actions, input changes do not
                // affect IsCanMoveNext.
                Options.ForEach(x => x.PropertyChanged += OptionInputPropertyChanged);
                Options.First().IsSelected = true;
            }

        }

        public string UIDisplayKey { get; set; }

        public string UIName { get; set; }

        public int Seq { get; set; }

        public string ExternalId { get; set; }
        public string TranslationKey { get; set; }

        public bool IsVisibleOptionDisplayName { get => _IsVisibleOptionDisplayName; set => SetProperty(ref _IsVisibleOptionDisplayName, value); }

        public string HeaderName
        {
            get => _HeaderName;
            set => SetProperty(ref _HeaderName, value);
        }

        public string UIDisplayName
        {
            get => _UIDisplayName;
            set => SetProperty(ref _UIDisplayName, value);
        }

        public string OptionName
        {
            get => _OptionName;
            set => SetProperty(ref _OptionName, value);
        }

        public string OptionDisplayName
        {
            get => _OptionDisplayName;
            set => SetProperty(ref _OptionDisplayName, value);
        }
        public string ImageName
        {
            get => _ImageName;
            set => SetProperty(ref _ImageName, value);
        }

        public bool IsSeparatorVisible
        {
            get => _IsSeparatorVisible;
            set => SetProperty(ref _IsSeparatorVisible, value);
        }

        private void OptionInputPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                // Reacts to the options' own property names. Setting IsCanMoveNext below raises it
                // on this item, not on an option, so the handler is not re-entered.
                case nameof(IsCanMoveNext):
                case nameof(OptionItemInputViewModel.InputValue):
                    var inputItems = Options.OfType<OptionItemInputViewModel>().Select(x => x);
                    // Allows moving on when every input is empty, or when every input is filled
                    // and reports IsCanMoveNext. With two inputs and only one filled, the result
                    // is false. Other item types, such as the Pipe Diameter tile, are not counted,
                    // and with no input items at all, All is true.
                    IsCanMoveNext = inputItems.All(x => string.IsNullOrEmpty(x.InputValue))
                                    || inputItems.All(x => x.IsCanMoveNext) && inputItems.All(x => !string.IsNullOrEmpty(x.InputValue));
                    break;
            }
        }
    }
}
