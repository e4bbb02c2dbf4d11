/*
 * Backs one option row of a filter group. TapCommand flips IsSelected like a checkbox.
 * NavigateToTooltipCommand shows the option's translated tooltip text in a popup sent through the
 * command bus. The SecondaryFilterRadioItemViewModel subclass adds no members, and radio groups
 * recognise their items by that type alone.
 */
using VelvaVan.Core.Models.App.UserDialogs.Interfaces;
using VelvaVan.Data.Models.App.Search;
using System.Windows.Input;
using Pelvilix.Data.Models;
using Pelvilix.Enums;
using Pelvilix.MVVM.Commands;
using Pelvilix.MVVM.ViewModels;
using Pelvilix.Services;

namespace VelvaVan.UI.ViewModels
{
    public class SecondaryFilterItemViewModel : BaseApplicationViewModel
    {
        public ICommand NavigateToTooltipCommand { get; set; }

        public SecondaryFilterItemViewModel()
        {
            NavigateToTooltipCommand = new DelegateCommand(nameof(NavigateToTooltipCommand), OnNavigateToTooltipCommand);
            TapCommand = new DelegateCommand(nameof(TapCommand), () => IsSelected = !IsSelected);
        }

        private void OnNavigateToTooltipCommand()
        {
            // The message key reuses the additional-filters prefix, while the title and OK text
            // use their own keys.
            var p = new MessagePopupInfo
            {
                Title = _translateExtensionService.Translate("InfomationLabel"),
                Message = _translateExtensionService.Translate("fs_s.additional-filters." + ToolTipTranslationKey),
                OkText = _translateExtensionService.Translate("csOK", true),
                IsTitleVisible = false,
                IsNeedPadding = true
            };
            // A new popup instance is fetched for each tap and handed to the command bus to be
            // shown.
            var popUp = DependencyService.Instance.Get<ITextContentPopupView>(enDependencyFetchTarget.NewInstance, p);
            _commandsBus.RaiseCommand(Pelvilix.Enums.enCommand.ShowPopupCommand, popUp);
        }

        public string ToolTipTranslationKey { get; set; }

        public bool IsToolTipVisible
        {
            get
            {
                // A null or empty key hides the tooltip entry.
                return !string.IsNullOrEmpty(ToolTipTranslationKey);
            }
        }

        private AdditionalFilter _filter;
        public AdditionalFilter Filter
        {
            get
            {
                return _filter;
            }
            set
            {
                _filter = value;
                // The AutomationId follows the filter's Value, and a null filter still yields the
                // bare "ID_" prefix.
                AutomationId = "ID_" + value?.Value;
            }
        }

        public ICommand TapCommand { get; set; }        
    }

    public class SecondaryFilterRadioItemViewModel : SecondaryFilterItemViewModel
    {
    }
}
