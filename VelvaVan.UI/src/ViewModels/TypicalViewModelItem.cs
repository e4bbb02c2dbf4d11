/*
 * Presents one Typical model as a list item that can be checked into the current search selection,
 * opened in detail, have its PDFs opened, or be deleted. FillData derives the title, subtitle,
 * descriptions, visibility flags, features and automation ids. It works from the model, the item
 * template, whether a parent result list was given, and the user language. It runs at construction
 * and again on each LanguageChanged command. Checking or unchecking writes through to the search
 * service and then notifies the parent list. Deletion goes through the solution services, and the
 * item unsubscribes only when deletion succeeds.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using VelvaVan.Core.Constants;
using VelvaVan.Standard.Models.App.Entities;
using VelvaVan.Standard.Models.App.Enums;
using Xamarin.CommunityToolkit.ObjectModel;
using Pelvilix.Data.Extensions;
using Pelvilix.Data.Models;
using Pelvilix.Enums;
using Pelvilix.Extensions;
using Pelvilix.MVVM.Commands;
using Pelvilix.MVVM.ViewModels;
using Pelvilix.Services;

namespace VelvaVan.UI.ViewModels
{
    public class TypicalViewModelItem : BaseApplicationViewModelItem<Typical>
    {
        /// <summary>
        /// Rows for the model's features. They are filled once, only for a JALLALIA typical shown
        /// outside the detail template.
        /// </summary>
        public ObservableRangeCollection<BaseViewModel> Features { get; set; } = new ObservableRangeCollection<BaseViewModel>();

        private readonly SearchResultViewModel _parent;

        /// <summary>
        /// When false, checking and unchecking leave the search service's selected solutions
        /// unchanged.
        /// </summary>
        private bool _registerSelectedSolutionsInSearch;
        /// <summary>
        /// True when a parent SearchResultViewModel was given. It decides which subdescription
        /// FillData builds.
        /// </summary>
        private bool _isSearchresults;

        private string _PdfName;
        public bool HasSwipeMenus { get; }
        public Solution Solution { get; }

        public string PdfName
        {
            get => _PdfName;
            set => SetProperty(ref _PdfName, value);
        }

        private bool _isDeleteEnabled;
        public bool IsDeleteEnabled
        {
            get => _isDeleteEnabled;
            set => SetProperty(ref _isDeleteEnabled, value);
        }

        private string _AutomationIDCheckBox;
        public string AutomationIDCheckBox
        {
            get => _AutomationIDCheckBox;
            set => SetProperty(ref _AutomationIDCheckBox, value);
        }

        private string _ApprovalPDFAutomationID;
        public string ApprovalPDFAutomationID
        {
            get => _ApprovalPDFAutomationID;
            set => SetProperty(ref _ApprovalPDFAutomationID, value);
        }

        private string _SubTitleAutomationID;
        public string SubTitleAutomationID
        {
            get => _SubTitleAutomationID;
            set => SetProperty(ref _SubTitleAutomationID, value);
        }

        /// <summary>
        /// With the defaults, this builds a checkbox item with no swipe menu and no parent, and it
        /// registers selections in the search service.
        /// </summary>
        public TypicalViewModelItem(Typical model, enItemTemplate itemTemplate = enItemTemplate.WithCheckbox, bool hasSwipeMenus = false, bool registerSelectedSolutionsInSearch = true, SearchResultViewModel parent = null) : base(model)
        {
            IsVisible = true;
            _registerSelectedSolutionsInSearch = registerSelectedSolutionsInSearch;
            HasSwipeMenus = hasSwipeMenus;
            // Font size also feeds the subtitle width estimate in FillData.
            FontSize = _essentialsService.DeviceIdiom == enDeviceIdiom.Phone ? 14 : 18;
            WidthPercentOfScreen = 0.74;
            ItemTemplateType = itemTemplate;
            _parent = parent;
            _isSearchresults = _parent != null;
            // Delete starts enabled. When it is false, DeleteCommandPrivate shows a warning
            // instead of deleting.
            IsDeleteEnabled = true;

            PDFNavigationCommand = new AsyncCommand<TypicalViewModelItem>(nameof(PDFNavigationCommand), HandlePDFNavigation);
            ApprovalPDFNavigationCommand = new AsyncCommand<TypicalViewModelItem>(nameof(ApprovalPDFNavigationCommand), HandleApprovalPDFNavigation);
            DeleteCommand = new AsyncCommand<object, bool>(nameof(DeleteCommand), OnDeleteCommand);
            SwipeDeleteCommand = new AsyncCommand<object, bool>(nameof(SwipeDeleteCommand), OnSwipeDeleteCommand);
            TapCheckboxCommand = new DelegateCommand(nameof(TapCheckboxCommand), OnTapCheckboxCommand);
            FillData();
        }

        public ICommand PDFNavigationCommand { get; }
        public ICommand ApprovalPDFNavigationCommand { get; }
        public ICommand DeleteCommand { get; }
        public ICommand SwipeDeleteCommand { get; }
        public ICommand TapCheckboxCommand { get; }


        /// <summary>
        /// Calls the base select handler rather than this class's override, so opening the PDF does
        /// not also navigate to the details view. Both tasks run concurrently.
        /// </summary>
        private Task HandlePDFNavigation(object obj)
        {
            return Task.WhenAll(base.OnSelectCommandProtected(null),
                                    _solutionServices.OpenPDF(Model, true));
        }

        /// <summary>
        /// Works like HandlePDFNavigation but passes false as the OpenPDF flag.
        /// </summary>
        private Task HandleApprovalPDFNavigation(object obj)
        {
            return Task.WhenAll(
                _solutionServices.OpenPDF(Model, false),
                base.OnSelectCommandProtected(null));
        }

        private Task<bool> OnDeleteCommand(object p)
        {
            return DeleteCommandPrivate(false);
        }

        private Task<bool> OnSwipeDeleteCommand(object p)
        {
            return DeleteCommandPrivate(true);
        }

        /// <summary>
        /// A disabled item ignores taps and leaves IsChecked unchanged.
        /// </summary>
        private void OnTapCheckboxCommand(object obj)
        {
            if (IsEnabled)
            {
                IsChecked = !IsChecked;
            }
        }

        /// <summary>
        /// Any exception is logged and swallowed. Fields set before the failure keep their new
        /// values, and the rest keep their previous ones.
        /// </summary>
        private void FillData()
        {
            try
            {
                Image = _documentService.GetImageByExistedDocuments(Model);

                // The checked state mirrors the search service's selection for this model.
                if (_searchService.IsSolutionSelected(Model))
                {
                    IsChecked = true;
                }
                else
                {
                    IsChecked = false;
                }

                Title = Model.NameWithoutExtension;
                Description = Model.SystemTradeOrApprovalTranslation;
                PdfName = Model.SystemULOrTypicalTranslation;

                if (ItemTemplateType == enItemTemplate.DetailInfo)
                {
                    // In the detail template, German outside the JALLALIA version always shows the
                    // translated description as subtitle. Otherwise the translated name is shown
                    // only when it differs from both the name and the name without extension.
                    if (!IsJALLALIAVersion && _settingsService.UserLanguage == enLanguage.German)
                    {
                        SubTitle = Model.GetTranslatedDescription();
                        IsVisibleSubTitle = true;
                    }
                    else
                    {
                        SubTitle = Model.GetTranslatedName();
                        IsVisibleSubTitle = SubTitle != null &&
                                            Model.Name != SubTitle &&
                                            SubTitle != Model.NameWithoutExtension;
                    }

                    // Estimates half a font size per character against 74% of the display width.
                    // For example, 40 characters at size 14 give 280, which exceeds 266.4 on a
                    // display 360 wide, so the item is expandable.
                    IsExpandable = IsVisibleSubTitle ? SubTitle.Length * FontSize * 0.5 > _essentialsService.DisplayWidth * WidthPercentOfScreen : false;

                    if (Model.IsJALLALIATypical)
                    {
                        IsVisibleDescription = Model.IsContainsTradeDocument;
                        IsVisibleSubDescription = Model.IsContainsULDocument;
                    }
                    else
                    {
                        IsVisibleSubDescription = true;
                    }
                }
                else
                {
                    //result of the guided search -> show all localized titles from the documents
                    if (!_isSearchresults)
                    {
                        // Outside a result list the subdescription is always shown. It uses the
                        // translated name in the JALLALIA version, the translated description for
                        // German non-JALLALIA typicals, and names from the documents otherwise.
                        IsVisibleSubDescription = true;
                        SubDescription = IsJALLALIAVersion ? Model.GetTranslatedName() : _settingsService.UserLanguage == enLanguage.German && !Model.IsJALLALIATypical ? Model.GetTranslatedDescription() : Model.GetNameFromDocuments();
                    }
                    else if (!IsJALLALIAVersion && _settingsService.UserLanguage == enLanguage.German)
                    {
                        // Inside a result list, only German outside the JALLALIA version sets and
                        // shows a subdescription; other cases keep its previous visibility.
                        SubDescription = Model.GetTranslatedDescription();
                        IsVisibleSubDescription = true;
                    }

                    //Handle JALLALIA Parent and features data
                    if (Model.IsJALLALIATypical)
                    {
                        IsVisibleDescription = Model.IsContainsTradeDocument;
                        IsVisibleSubTitle = Model.IsContainsULDocument;

                        // The emptiness check stops a rerun after a language change from adding
                        // the features twice.
                        if (!Features.Any() && Model.Features != null)
                        {
                            Features.AddRange(Model.Features.Select(x => new BaseViewModel() { Title = x }));
                        }
                    }
                }

                // Every id is built from the name without extension, so items with the same name
                // share ids.
                AutomationIDCheckBox = $"{Model.NameWithoutExtension}_ChkBox";
                AutomationId = AutomationIDs.csItemTitleID + "_" + Model.NameWithoutExtension;
                ApprovalPDFAutomationID = AutomationIDs.csItemDescriptionID + "_" + Model.NameWithoutExtension;
                SubTitleAutomationID = AutomationIDs.csItemSubTitleID + "_" + Model.NameWithoutExtension;
            }
            catch (Exception e)
            {
                LogService.Log(e);
            }
        }

        private async Task<bool> DeleteCommandPrivate(bool isDeleteFromSwipe)
        {
            // Awaits the base select handler first, skipping the override's navigation to the
            // details view.
            await base.OnSelectCommandProtected(null);

            bool isSolutionDeleted = false;
            if (IsDeleteEnabled)
            {
                // The busy indicator covers only the service call. Swipe deletion uses the undo
                // path, and button deletion uses the UI path.
                using (new ExecuteWithIsBusyOnTheCurrentPage(nameof(DeleteCommandPrivate)))
                {
                    isSolutionDeleted = isDeleteFromSwipe
                    ? await _solutionServices.DeleteSolutionsViaUndo(Model.SolutionId)
                    : await _solutionServices.DeleteSolutionsUI(Model.SolutionId);
                }

                if (isSolutionDeleted)
                {
                    // Runs only after a confirmed deletion, so a failed or declined delete keeps
                    // the item's subscriptions.
                    UnsubscribeEvents();
                }
            }
            else
            {
                // Without delete permission, a warning alert is raised through the command bus and
                // false is returned.
                var warning = new MessagePopupInfo
                {
                    Title = _translateExtensionService.Translate("fs_cs.warning_disclaimer.title"),
                    Message = _translateExtensionService.Translate("fs_mobile.insufficient_delete_privilege"),
                    OkText = _translateExtensionService.Translate("csOK", true),
                };

                _commandsBus.RaiseCommand(enCommand.ShowAlert, warning);
            }

            return isSolutionDeleted;
        }

        protected override void CommandExecutedProtected(enCommand command, enCustomCommand customCommand, object param)
        {
            base.CommandExecutedProtected(command, customCommand, param);
            if (command == enCommand.LanguageChanged)
            {
                // Rebuilds every text so the item follows the new language.
                FillData();
            }
        }

        protected override void OnIsCheckedProtected()
        {
            // Starts the base select handler without awaiting it and without this class's details
            // navigation.
            base.OnSelectCommandProtected(null);

            if (_registerSelectedSolutionsInSearch)
            {
                // A null IsChecked leaves the search service untouched.
                if (IsChecked.HasValue)
                {
                    if (IsChecked.Value)
                    {
                        // With a parent, the first selected product's PDP id and name are stored
                        // on the model before it is added. With no parent or no selected product,
                        // both are left as they were.
                        var selectedProduct = _parent?.ProductsList.FirstOrDefault(x => x.IsSelected);
                        if (selectedProduct != null)
                        {
                            Model.SelectedPdpId = selectedProduct.Model.PDP_ID;
                            Model.SelectedProductName = selectedProduct.Model.GetName();
                        }
                        _searchService.AddSelectedSolution(Model);
                    }
                    else
                    {
                        _searchService.RemoveSelectedSolution(Model);
                    }
                }
            }
            // The parent is notified of every check change, even when selections are not
            // registered.
            _parent?.ApplyCheckedChanged();
        }

        protected override Task OnSelectCommandProtected(object p)
        {
            // Tapping the item opens the details popup for the model and runs the base handler
            // concurrently.
            return Task.WhenAll(_navigationService.Navigate("csSolutionDetailsView", new PopupInfo<Typical>(Model)),
                                    base.OnSelectCommandProtected(p));
        }
    }
}
