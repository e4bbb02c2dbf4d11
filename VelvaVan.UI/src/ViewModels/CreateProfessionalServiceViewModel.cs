/*
 * Runs a multi-step wizard page that creates, edits or duplicates a professional service request.
 * The constructor builds one child view model per form step and registers them in dictionaries
 * keyed by service type and application type. The stepper overrides supply steps, controls and
 * step counts from those dictionaries. Next on step 1 posts a draft once and then a contact check
 * each time, step 2 chooses the application type and so the step set, and the last step saves the
 * request and navigates away. One ProfessionalServiceInfo instance carries the request ID and the
 * header fields through every build. A single PropertyChanged handler clears the later steps
 * whenever an inner step is edited.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using VelvaVan.Core.Models.App.Arguments;
using VelvaVan.Core.Models.App.Models;
using Pelvilix.Extensions;
using System.Windows.Input;
using Pelvilix.MVVM.Commands;
using VelvaVan.Services.Contracts;
using Pelvilix.Data.Extensions;
using Pelvilix.Services;
using System.Linq;
using Pelvilix.Enums;
using System.Text.RegularExpressions;
using System.ComponentModel;
using VelvaVan.Core.Models.App.Enums;
using VelvaVan.Core.Models.App.EJ;
using System.IO;
using VelvaVan.Standard.Models.App.Enums;
using VelvaVan.Standard.Models.App.Entities.ProfessionalServices;
using VelvaVan.Standard.Models.Web.Responses;
using Pelvilix.Data.Models;
using VelvaVan.Core.Models.App.UserDialogs.Interfaces;
using VelvaVan.Data.Models.App.EJ;
using VelvaVan.Standard.Models.App.Entities;
using VelvaVan.Standard.Models.App.Entities.ProfessionalServices;
using VelvaVan.Core.Models.App.EntitiesEF;
using Document = VelvaVan.Standard.Models.App.Entities.ProfessionalServices.Document;
using VelvaVan.Standard.Models.App.EJ;
using VelvaVan.Standard.Models.Contracts;

namespace VelvaVan.UI.ViewModels
{
    /// <summary>
    /// Model, read throughout, carries ActionState and, for Edit and Duplicate, the source
    /// ProfessionalServiceInfo. PSType and ApplicationType together select which step list is live.
    /// Most overrides index _controlData with that pair, so the pair must always map to a
    /// registered list.
    /// </summary>
    public class CreateProfessionalServiceViewModel : BaseStepperedPageViewModel<CreateProfessionalServiceArgs>
    {
        /// <summary>
        /// Shared by every request this page builds. RequestId is kept here, so all posts made from
        /// one page reuse the same ID.
        /// </summary>
        private readonly ProfessionalServiceInfo _profServiceInfo = new ProfessionalServiceInfo();
        /// <summary>
        /// Supplies the Ej picker data through GetEjFormData and is also handed to ReviewViewModel,
        /// the only child control that receives a service.
        /// </summary>
        private readonly IDataService _dataService;
        /// <summary>
        /// Outer key comes from CreateKey(service type, application type). Inner key is the 1-based
        /// step index, matching StepItemViewModel.Index. The value is the control shown at that
        /// step.
        /// </summary>
        private readonly Dictionary<int, Dictionary<int, ProfServiceControlBaseViewModel>> _controlData;
        /// <summary>
        /// Assigned only by FillEjViewModels, which runs only for the EJ type. It stays null for
        /// Question and RevisionEJ, whose step lists are hard-coded and never read it.
        /// </summary>
        private EJFormData _ejFormData;
        /// <summary>
        /// Set when the membrane penetration type forced Accessibility to one side. It tells
        /// SetAssemblyIfNeed to restore _previousAccessibilityValue once membrane is deselected.
        /// </summary>
        private bool _isMembraneChanged;
        /// <summary>
        /// Holds the accessibility item the user had before membrane forced one side. It can be
        /// null, and SetAssemblyIfNeed then restores null.
        /// </summary>
        private EJPickerItemViewModel _previousAccessibilityValue;
        /// <summary>
        /// The most recently built request object. Each call to GetProfServicesData overwrites it,
        /// including the draft post, the contact check, the review refresh and the final save, so
        /// it always reflects the last build and can be null after a failed build.
        /// </summary>
        private VelvaVan.Standard.Models.App.Entities.ProfessionalServices.ProfessionalServiceBase _profService;
        /// <summary>
        /// Source of every project field copied into the request and of the fallback contact
        /// values. It is set from the navigation arguments and replaced whenever the project dialog
        /// returns a result.
        /// </summary>
        private Standard.Models.App.Entities.Project _selectedProject;
        /// <summary>
        /// Set after the first attempt, whatever its result. PostInitialRequestToWeb therefore runs
        /// at most once per page instance.
        /// </summary>
        private bool _isInitialFormRequestWasSent;
        private enProfessionalServicesType _PSType;

        /// <summary>
        /// Set only during navigation. It forms the first half of every _controlData key. Some
        /// methods read it through the property and others through _PSType, and both give the same
        /// value.
        /// </summary>
        public enProfessionalServicesType PSType
        {
            get => _PSType;
            private set
            {
                SetProperty(ref _PSType, value);
            }
        }

        private enApplicationType _ApplicationType;

        /// <summary>
        /// Forms the second half of the _controlData key. It is set to Penetration or None on
        /// navigation, replaced by the copied request's type on Duplicate, and changed at step 2 by
        /// ChangeSteps.
        /// </summary>
        public enApplicationType ApplicationType
        {
            get => _ApplicationType;
            private set
            {
                SetProperty(ref _ApplicationType, value);
            }
        }

        private bool _IsTermsAndConditionsVisible;

        /// <summary>
        /// Turns true only when Next is pressed on the step before review. Any Back press turns it
        /// off again.
        /// </summary>
        public bool IsTermsAndConditionsVisible
        {
            get => _IsTermsAndConditionsVisible;
            private set
            {
                SetProperty(ref _IsTermsAndConditionsVisible, value);
            }
        }

        /// <summary>
        /// Holds the ticket name, the icon and the attached documents. It is not subscribed to the
        /// shared PropertyChanged handler, so only the review screen's document changes are
        /// observed here.
        /// </summary>
        public ProfessionalServiceHeaderViewModel HeaderVm { get; }

        public ContactInformationViewModel ContactInformationVm { get; }

        public AdditionalCommentsViewModel AdditionalCommentVm { get; }

        public AssemblyDetailViewModel AssemblyDetailVm { get; }

        public AdditionalDetailsViewModel AdditionalDetailsVm { get; }

        public ApplicationTypeDetailsViewModel ApplicationTypeDetailsVm { get; }

        public RatingViewModel RatingVm { get; }

        public EndoShieldRatingViewModel EndoRatingVm { get; }

        public EndoShieldApplicationDetailsViewModel EndoShieldDetailsVm { get; }

        public EndoShieldAdditionalDetailsViewModel EndoShieldAdditionalDetailsVm { get; }

        public ReviewViewModel ReviewScreenVm { get; }

        public SteelProtectionApplicationDetailsViewModel SteelProtectionApplicationDetailsVM { get; }

        public SteelProtectionRatingViewModel SteelProtectionRatingVM { get; }

        public SteelProtectionAdditionalDetailsViewModel SteelProtectionAdditionalDetailsVM { get; }

        /// <summary>
        /// Copied from the navigation arguments. It decides how many pages
        /// OnNextCommandFromTheLastStep pops after a successful save.
        /// </summary>
        public bool IsCreateFromProfessionalServiceTab { get; set; }

        private double _BackNextButtonsHeightRequest;

        /// <summary>
        /// This class sets it only in the constructor.
        /// </summary>
        public double BackNextButtonsHeightRequest
        {
            get => _BackNextButtonsHeightRequest;
            private set
            {
                SetProperty(ref _BackNextButtonsHeightRequest, value);
            }
        }

        /// <summary>
        /// Each step control is created once and reused by every step list that includes it, so
        /// values typed into shared steps such as contact or comments survive a change of
        /// application type.
        /// </summary>
        public CreateProfessionalServiceViewModel(IDataService dataService)
        {
            _dataService = dataService;
            ContactInformationVm = new ContactInformationViewModel();
            AdditionalCommentVm = new AdditionalCommentsViewModel();
            AssemblyDetailVm = new AssemblyDetailViewModel();
            AdditionalDetailsVm = new AdditionalDetailsViewModel();
            ApplicationTypeDetailsVm = new ApplicationTypeDetailsViewModel();
            RatingVm = new RatingViewModel();
            EndoRatingVm = new EndoShieldRatingViewModel();
            EndoShieldDetailsVm = new EndoShieldApplicationDetailsViewModel();
            EndoShieldAdditionalDetailsVm = new EndoShieldAdditionalDetailsViewModel();
            // Only the review control receives the data service.
            ReviewScreenVm = new ReviewViewModel(dataService);
            SteelProtectionApplicationDetailsVM = new SteelProtectionApplicationDetailsViewModel();
            SteelProtectionRatingVM = new SteelProtectionRatingViewModel();
            SteelProtectionAdditionalDetailsVM = new SteelProtectionAdditionalDetailsViewModel();
            IsTermsAndConditionsVisible = false;

            // One handler serves every control, so it tells them apart by sender type and property
            // name rather than by subscription.
            ContactInformationVm.PropertyChanged += ProfessionalServiceViewModel_PropertyChanged;
            AssemblyDetailVm.PropertyChanged += ProfessionalServiceViewModel_PropertyChanged;
            AdditionalCommentVm.PropertyChanged += ProfessionalServiceViewModel_PropertyChanged;
            AdditionalDetailsVm.PropertyChanged += ProfessionalServiceViewModel_PropertyChanged;
            ApplicationTypeDetailsVm.PropertyChanged += ProfessionalServiceViewModel_PropertyChanged;
            RatingVm.PropertyChanged += ProfessionalServiceViewModel_PropertyChanged;
            EndoRatingVm.PropertyChanged += ProfessionalServiceViewModel_PropertyChanged;
            EndoShieldDetailsVm.PropertyChanged += ProfessionalServiceViewModel_PropertyChanged;
            EndoShieldAdditionalDetailsVm.PropertyChanged += ProfessionalServiceViewModel_PropertyChanged;
            ReviewScreenVm.PropertyChanged += ProfessionalServiceViewModel_PropertyChanged;
            SteelProtectionApplicationDetailsVM.PropertyChanged += ProfessionalServiceViewModel_PropertyChanged;
            SteelProtectionRatingVM.PropertyChanged += ProfessionalServiceViewModel_PropertyChanged;
            SteelProtectionAdditionalDetailsVM.PropertyChanged += ProfessionalServiceViewModel_PropertyChanged;
            // The header is created after the subscriptions and never attached to the handler.
            HeaderVm = new ProfessionalServiceHeaderViewModel();

            // Penetration, Joint, CurtainWall and the Ej None placeholder share one step list.
            // Revision and Questions share another. A control added to a shared dictionary shows
            // up for every key that maps to it.
            var profDictionaryEJPNW = new Dictionary<int, ProfServiceControlBaseViewModel>();
            // The Endo-Shield step list.
            var profDictionaryER = new Dictionary<int, ProfServiceControlBaseViewModel>();
            // The Steel Protection step list.
            var profDictionaryTC = new Dictionary<int, ProfServiceControlBaseViewModel>();
            // The three-step list shared by Revision and Question.
            var profDictionaryCA = new Dictionary<int, ProfServiceControlBaseViewModel>();
            // The inner dictionaries are filled after they are placed in this map. That works
            // because the map holds references to them.
            _controlData = new Dictionary<int, Dictionary<int, ProfServiceControlBaseViewModel>>()
            {
                { CreateKey(enProfessionalServicesType.EJ, enApplicationType.None), profDictionaryEJPNW },
                { CreateKey(enProfessionalServicesType.EJ, enApplicationType.Penetration), profDictionaryEJPNW },
                { CreateKey(enProfessionalServicesType.EJ, enApplicationType.Joint), profDictionaryEJPNW },
                { CreateKey(enProfessionalServicesType.EJ, enApplicationType.CurtainWall), profDictionaryEJPNW },
                { CreateKey(enProfessionalServicesType.EJ, enApplicationType.EndoShield), profDictionaryER },
                { CreateKey(enProfessionalServicesType.EJ, enApplicationType.SteelProtection), profDictionaryTC },
                { CreateKey(enProfessionalServicesType.RevisionEJ, enApplicationType.None), profDictionaryCA },
                { CreateKey(enProfessionalServicesType.Question, enApplicationType.None), profDictionaryCA }
            };

            // Step order must match the indexes yielded by GetInitialStepsCollection. Other code
            // depends on fixed positions: step 2 holds AssemblyDetailVm for ChangeSteps, and steps
            // 4 and 5 hold AdditionalDetailsVm and ApplicationTypeDetailsVm for SetAssemblyIfNeed.
            profDictionaryEJPNW.Add(1, ContactInformationVm);
            profDictionaryEJPNW.Add(2, AssemblyDetailVm);
            // Step 3 is the one slot where the first three lists differ in rating control:
            // RatingVm here, EndoRatingVm for Endo-Shield, and the Steel Protection details for
            // Steel Protection.
            profDictionaryEJPNW.Add(3, RatingVm);
            profDictionaryEJPNW.Add(4, AdditionalDetailsVm);
            profDictionaryEJPNW.Add(5, ApplicationTypeDetailsVm);
            profDictionaryEJPNW.Add(6, AdditionalCommentVm);
            profDictionaryEJPNW.Add(7, ReviewScreenVm);

            // Steps 1, 2, 6 and 7 hold the same instances as the Penetration list. Switching
            // between these flows at step 2 therefore keeps contact and comment answers, and
            // ChangeSteps can still find AssemblyDetailVm at step 2.
            profDictionaryER.Add(1, ContactInformationVm);
            profDictionaryER.Add(2, AssemblyDetailVm);
            profDictionaryER.Add(3, EndoRatingVm);
            profDictionaryER.Add(4, EndoShieldDetailsVm);
            profDictionaryER.Add(5, EndoShieldAdditionalDetailsVm);
            profDictionaryER.Add(6, AdditionalCommentVm);
            profDictionaryER.Add(7, ReviewScreenVm);

            // Here step 3 is application details and step 4 is rating, which is the reverse of the
            // Endo-Shield list.
            profDictionaryTC.Add(1, ContactInformationVm);
            profDictionaryTC.Add(2, AssemblyDetailVm);
            profDictionaryTC.Add(3, SteelProtectionApplicationDetailsVM);
            profDictionaryTC.Add(4, SteelProtectionRatingVM);
            profDictionaryTC.Add(5, SteelProtectionAdditionalDetailsVM);
            profDictionaryTC.Add(6, AdditionalCommentVm);
            profDictionaryTC.Add(7, ReviewScreenVm);

            // Comments move to step 2 and review to step 3. IsLastStepNow is therefore true at
            // StepIndex 3 for Revision and Question.
            profDictionaryCA.Add(1, ContactInformationVm);
            profDictionaryCA.Add(2, AdditionalCommentVm);
            profDictionaryCA.Add(3, ReviewScreenVm);

            // The name argument and the handler are passed to AsyncCommand. The handler awaits the
            // terms page while the busy flag is set.
            OpenTermsAndConditionsCommand = new AsyncCommand(nameof(OpenTermsAndConditionsCommand), OnOpenTermsAndConditionsCommand);

            // Starting height for the Back/Next button row.
            BackNextButtonsHeightRequest = 55;
        }

        /// <summary>
        /// Bound to the terms link, which is made visible only when the review step is reached.
        /// </summary>
        public ICommand OpenTermsAndConditionsCommand { get; }

        /// <summary>
        /// The dialog result arrives as a Tuple&lt;bool, object&gt;, with the chosen project in
        /// Item2. Any other shape leaves _selectedProject null before contact data is refilled.
        /// </summary>
        private Task OnSelectProject(object result)
        {
            // A null or differently shaped result yields null through the as-casts, without
            // throwing here.
            _selectedProject = (result as Tuple<bool, object>)?.Item2 as Standard.Models.App.Entities.Project;

            // Contact fields are refilled right away from the new project, or from the saved
            // request for Duplicate and Edit, so they never show the previous project's contact.
            PopulateContactInformation();

            return Task.CompletedTask;
        }

        private async Task OnOpenTermsAndConditionsCommand()
        {
            // The busy flag covers the await that opens the terms page.
            IsBusy = true;

            await _userService.OpenTermsAndConditionsPage();

            IsBusy = false;
        }

        /// <summary>
        /// Packs both enums into one int. For example, type 2 with application 3 gives 203. This
        /// stays unique only while application type values stay below 100.
        /// </summary>
        private int CreateKey(enProfessionalServicesType psType, enApplicationType appType)
        {
            // Worked example of a clash if application values grew past 99: (1, 100) and (2, 0)
            // both give 200 and would share a step list.
            return (int)psType * 100 + (int)appType;
        }

        /// <summary>
        /// Single handler for every child control. It reacts to two things: a control flagging
        /// IsChanged, and a document removed on the review page.
        /// </summary>
        private void ProfessionalServiceViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            try
            {
                // Only a change to true is acted on. ClearDataIfChanged sets the flag back to
                // false, and that change is ignored here, so the reset cannot start another pass.
                if (e.PropertyName == nameof(ProfServiceControlBaseViewModel.IsChanged) && sender is ProfServiceControlBaseViewModel controlBase && controlBase.IsChanged)
                {
                    // Step 0 and the review step are excluded. Only an edit on an inner form step
                    // invalidates the steps after it.
                    if (!IsLastStep && StepIndex != 0)
                    {
                        // The flag that ClearDataIfChanged checks belongs to the control at
                        // StepIndex, not to the sender. An IsChanged raised by a control on
                        // another step only clears data when the current step's control is also
                        // flagged.
                        ClearDataIfChanged(StepIndex);
                    }
                }

                // A document deleted on the review screen is mirrored into the header loader. The
                // first header document whose name is no longer in the review list is removed.
                // Only one document is removed per notification.
                if (e.PropertyName == nameof(DocumentLoaderViewModel.Documents) && ReviewScreenVm.IsChanged)
                {
                    // Reset first, so the deletion below does not re-enter this branch.
                    ReviewScreenVm.IsChanged = false;

                    // Names are the only key. With two header documents both named a.pdf and one
                    // deleted on review, the remaining a.pdf in the review list still matches
                    // both, so neither is picked. When nothing differs, FirstOrDefault yields
                    // null, and that null is what DeleteDocument receives.
                    var docToDelete = HeaderVm.DocumentLoaderViewModel.Documents.FirstOrDefault(x => !ReviewScreenVm.Documents.Any(y => y.Name == x.DocumentName));
                    HeaderVm.DocumentLoaderViewModel.DeleteDocument(docToDelete);
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed, so they do not propagate into the control
                // whose property change raised this event.
                LogService.Log(ex, "", nameof(ProfessionalServiceViewModel_PropertyChanged));
            }
        }

        /// <summary>
        /// When the control at stepParameter was edited, every later step is cleared and marked
        /// unvisited, and unvisited step items are dropped. Answers that depended on earlier
        /// choices therefore cannot survive a change to those choices.
        /// </summary>
        private void ClearDataIfChanged(int stepParameter)
        {
            try
            {
                // The null-conditional only guards _controlData itself. A missing pair key, or a
                // step number beyond the list, such as step 4 in the three-step Question list,
                // throws KeyNotFoundException, which the catch logs.
                if (_controlData?[CreateKey(_PSType, _ApplicationType)][stepParameter].IsChanged ?? false)
                {
                    // Reset before clearing. The handler ignores IsChanged when it is false, so
                    // this cannot cause a second clearing pass.
                    _controlData[CreateKey(_PSType, _ApplicationType)][stepParameter].IsChanged = false;

                    // Steps 1 to 3 come before the accessibility step. A change there makes the
                    // remembered accessibility value meaningless, so it is forgotten.
                    if (stepParameter < 4)
                    {
                        _isMembraneChanged = false;
                        _previousAccessibilityValue = null;
                    }

                    // Clearing starts after the current StepIndex, not after stepParameter. The
                    // bound is the step count for the current service and application pair.
                    for (var step = StepIndex + 1; step <= _controlData?[CreateKey(_PSType, _ApplicationType)].Count; step++)
                    {
                        // Keys run from 1 to Count without gaps, so every step in this loop
                        // exists. For a 7-step list with StepIndex 2, steps 3 to 7 are cleared,
                        // and the review control at 7 is one of them.
                        var currentControl = _controlData?[CreateKey(_PSType, _ApplicationType)][step];

                        // Every registered value is a constructed control, so this check only
                        // matters if a null were ever added to a list.
                        if (currentControl != null)
                        {
                            // ClearData runs even when the matching step item has already been
                            // removed from Steps. Only the visited flag and the duplicate flag
                            // depend on finding the item.
                            currentControl.ClearData();

                            // Penetrant sub-items keep their own change flags. ClearData does not
                            // reset them, so they are reset separately here.
                            if (currentControl is ApplicationTypeDetailsViewModel)
                            {
                                ApplicationTypeDetailsVm.ClearPenetrantIsChange();
                            }

                            // Step items are matched by Index, the same 1-based number used as the
                            // dictionary key.
                            var stepVm = Steps.FirstOrDefault(x => x.Index == step);

                            if (stepVm != null)
                            {
                                // An unvisited step is removed by the pass below and has to be
                                // reached again through Next.
                                stepVm.IsWasVisited = false;
                                // The duplicate-action flag is reset only when a step item still
                                // exists for this step.
                                currentControl.IsChangedDuringDuplicateAction = false;

                                if (currentControl is ApplicationTypeDetailsViewModel)
                                {
                                    ApplicationTypeDetailsVm.ClearPenetrantIsChangedDuringDuplicateAction();
                                }
                            }
                        }
                    }

                    // The first step is always kept.
                    if (Steps.Count > 1)
                    {
                        // removeList is a lazy query and is re-evaluated on every Count and
                        // ElementAt call. Walking from the end keeps each index valid while items
                        // are removed.
                        var removeList = Steps.Where(x => !x.IsWasVisited);
                        // Trace with steps 1 to 7 all visited and step 2 edited. Steps 3 to 7
                        // become unvisited, Count() is 5, and i runs 4, 3, 2, 1, 0, removing Index
                        // 7, 6, 5, 4 and then 3. After each removal the query is re-run, and the
                        // element at i is still the last unvisited item.
                        for (int i = removeList.Count() - 1; i >= 0; i--)
                        {
                            Steps.Remove(removeList.ElementAt(i));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure while clearing is logged and swallowed. Steps already cleared before
                // the failure stay cleared.
                LogService.Log(ex, "", nameof(ClearDataIfChanged));
            }
        }

        /// <summary>
        /// This is done because if Membrane options is selected in Application Details
        /// the assembly -> Accessibility should be set to one side only.
        /// </summary>
        private void SetAssemblyIfNeed()
        {
            try
            {
                // Applies only to the step-5 details page of the Penetration, Joint and
                // CurtainWall flows.
                if (PSType == enProfessionalServicesType.EJ && ApplicationType != enApplicationType.EndoShield && StepIndex == 5)
                {
                    // The Penetration key is used for all three types because they share one step
                    // dictionary.
                    var dic = _controlData[CreateKey(enProfessionalServicesType.EJ, enApplicationType.Penetration)];
                    // Because the Penetration list is always used, a Steel Protection flow at step
                    // 5 still reads ApplicationTypeDetailsVm here rather than its own step-5
                    // control. The option text is compared as an exact string.
                    if (dic[StepIndex] is ApplicationTypeDetailsViewModel control &&
                        (control.SelectedPenetrationType != null && control.SelectedPenetrationType.Option == "ej.create.membrane"))
                    {
                        // StepIndex - 1 is 4, where AdditionalDetailsVm sits in the shared list.
                        if (dic[StepIndex - 1] is AdditionalDetailsViewModel control1)
                        {
                            // When accessibility is already one side, nothing is saved and
                            // _isMembraneChanged keeps its previous value.
                            if (control1.SelectedAccessibility?.Option != "ej.create.accessibility_type.one_side")
                            {
                                _isMembraneChanged = true;
                                // The user's own choice is saved here so it can be put back if
                                // membrane is later deselected.
                                _previousAccessibilityValue = control1.SelectedAccessibility;

                                // SetAssemblyWithoutChanging is used so that the forced value does
                                // not raise IsChanged. Raising it would clear the later steps.
                                control1.SetAssemblyWithoutChanging(control1.Accessibilities.FirstOrDefault(x => x.Option.Equals("ej.create.accessibility_type.one_side")) as EJPickerItemViewModel);
                            }
                        }
                    }
                    else if (_isMembraneChanged)
                    {
                        // The restore happens only once per forced change, because the flag is
                        // cleared in the next statement.
                        if (dic[StepIndex - 1] is AdditionalDetailsViewModel control1)
                        {
                            // The flag is cleared before the restore, so an exception thrown by
                            // the setter still leaves the restore counted as done.
                            _isMembraneChanged = false;
                            control1.SetAssemblyWithoutChanging(_previousAccessibilityValue);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are logged only. The accessibility value stays as it was before the
                // failure.
                LogService.Log(ex, "", nameof(SetAssemblyIfNeed));
            }
        }

        /// <summary>
        /// Sends the draft built from the current answers. The original request info is passed only
        /// when duplicating, and null otherwise.
        /// </summary>
        private async Task<bool> PostInitialRequestToWeb()
        {
            try
            {
                // Rebuilding also runs FillProfServiceData, which has already written these same
                // project fields into _profServiceInfo.
                _profService = GetProfServicesData();
                // Stays false when no case below matches.
                var result = false;

                // Project fields are copied both into ProjectObject and into the flat properties.
                // FillProfServiceData repeats the same copy.
                _profServiceInfo.ProjectObject = new ProfessionalServiceProject()
                {
                    ProjectName = _selectedProject.Name,
                    ProjectAddress = _selectedProject.Address1,
                    ProjectCity = _selectedProject.City,
                    ProjectZip = _selectedProject.ZipCode,
                    ProjectId = _selectedProject.ID.ToString()
                };

                _profServiceInfo.ProjectName = _selectedProject.Name;
                _profServiceInfo.ProjectCity = _selectedProject.City;
                _profServiceInfo.ProjectAddress = _selectedProject.Address1;
                _profServiceInfo.ProjectStateProvince = _selectedProject.State;
                _profServiceInfo.ProjectZip = _selectedProject.ZipCode;
                _profServiceInfo.ProjectIdColumn = _selectedProject.ID;
                _profServiceInfo.AssignProject = true;

                // For an Ej request whose application type is None, no case matches, nothing is
                // posted, and the method returns false.
                var psInfo = Model.ActionState == enAction.Duplicate ? Model.ProfessionalServiceInfo : null;
                // Each case casts _profService to the concrete type that GetProfServicesData
                // builds for the same PSType and ApplicationType pair. A null build therefore
                // reaches PostProfService as null.
                switch (PSType)
                {
                    case enProfessionalServicesType.EJ:
                        switch (ApplicationType)
                        {
                            case enApplicationType.Penetration:
                                // In Duplicate mode the source request info is passed along with
                                // the new draft. For any other action the second argument is null.
                                result = await _professionalService.PostProfService(_profService as PenetrationEJ, psInfo);
                                break;
                            case enApplicationType.Joint:
                                result = await _professionalService.PostProfService(_profService as JointEJ, psInfo);
                                break;
                            case enApplicationType.CurtainWall:
                                result = await _professionalService.PostProfService(_profService as CurtainWallEJ, psInfo);
                                break;
                            case enApplicationType.EndoShield:
                                result = await _professionalService.PostProfService(_profService as EndoShieldEJ, psInfo);
                                break;
                            case enApplicationType.SteelProtection:
                                result = await _professionalService.PostProfService(_profService as SteelProtectionEJ, psInfo);
                                break;
                        }
                        break;

                    case enProfessionalServicesType.Question:
                        result = await _professionalService.PostProfService(_profService as Question, psInfo);
                        break;

                    case enProfessionalServicesType.RevisionEJ:
                        result = await _professionalService.PostProfService(_profService as RevisionEJ, psInfo);
                        break;
                }

                // The result is whatever the service returned for the one matching case.
                return result;
            }
            catch (Exception ex)
            {
                // An exception counts as a failed draft. OnNextCommandFromTheFirstStep still marks
                // the draft as sent.
                LogService.Log(ex, "", nameof(PostInitialRequestToWeb));
                return false;
            }
        }

        /// <summary>
        /// Posts the current form to check the contact. Any failure shows the contact-person
        /// message, whatever the server's actual reason.
        /// </summary>
        private async Task<bool> PostInitialFormToWeb()
        {
            try
            {
                // Each contact check builds a fresh request from the current answers, so contact
                // fields edited since the draft are the ones checked.
                _profService = GetProfServicesData();
                // When no case below matches, this freshly constructed response is the one tested
                // below.
                var result = new Response<SubmitPSFormResponse>();

                _profServiceInfo.ProjectObject = new ProfessionalServiceProject()
                {
                    ProjectName = _selectedProject.Name,
                    ProjectAddress = _selectedProject.Address1,
                    ProjectCity = _selectedProject.City,
                    ProjectZip = _selectedProject.ZipCode,
                    ProjectId = _selectedProject.ID.ToString()
                };

                _profServiceInfo.ProjectName = _selectedProject.Name;
                _profServiceInfo.ProjectCity = _selectedProject.City;
                _profServiceInfo.ProjectAddress = _selectedProject.Address1;
                _profServiceInfo.ProjectStateProvince = _selectedProject.State;
                _profServiceInfo.ProjectZip = _selectedProject.ZipCode;
                _profServiceInfo.ProjectIdColumn = _selectedProject.ID;
                _profServiceInfo.AssignProject = true;

                // Same dispatch as the draft post, but no duplicate source info is passed here.
                switch (PSType)
                {
                    case enProfessionalServicesType.EJ:
                        switch (ApplicationType)
                        {
                            case enApplicationType.Penetration:
                                result = await _professionalService.PostInitialFormProfService(_profService as PenetrationEJ);
                                break;
                            case enApplicationType.Joint:
                                result = await _professionalService.PostInitialFormProfService(_profService as JointEJ);
                                break;
                            case enApplicationType.CurtainWall:
                                result = await _professionalService.PostInitialFormProfService(_profService as CurtainWallEJ);
                                break;
                            case enApplicationType.EndoShield:
                                result = await _professionalService.PostInitialFormProfService(_profService as EndoShieldEJ);
                                break;
                            case enApplicationType.SteelProtection:
                                result = await _professionalService.PostInitialFormProfService(_profService as SteelProtectionEJ);
                                break;
                        }
                        break;

                    case enProfessionalServicesType.Question:
                        result = await _professionalService.PostInitialFormProfService(_profService as Question);
                        break;

                    case enProfessionalServicesType.RevisionEJ:
                        result = await _professionalService.PostInitialFormProfService(_profService as RevisionEJ);
                        break;
                }

                // A thrown exception skips this popup. In that case the catch only logs and
                // returns false.
                if (!result.IsSuccess)
                {
                    // The title and button text are translated, but the message text is a fixed
                    // English string.
                    var messageData = new MessagePopupInfo
                    {
                        Title = _translateExtensionService.Translate("InfomationLabel"),
                        Message = "Contact person does not have filled required fields and can not be used as a Contact person. Please ask the person to fill all required fields or use another Contact person.",
                        OkText = _translateExtensionService.Translate("csOK", true)
                    };

                    // A new popup instance is created on each failure, so earlier dialogs are not
                    // reused.
                    var messageAlert = Pelvilix.Services.DependencyService.Instance.Get<ITextContentPopupView>(enDependencyFetchTarget.NewInstance, messageData);

                    // The popup is handed to the command bus rather than shown directly. This
                    // method returns without waiting for the user to close it.
                    _commandsBus.RaiseCommand(enCommand.ShowUserDialog, messageAlert);
                }

                // True only when the service reported success. OnNextCommandFromTheFirstStep
                // combines this with the draft result.
                return result.IsSuccess;
            }
            catch (Exception ex)
            {
                LogService.Log(ex, "", nameof(PostInitialFormToWeb));
                return false;
            }
        }

        /// <summary>
        /// Builds a new request object from the current state of all step controls. Every branch
        /// shares _profServiceInfo and its RequestId. Returns null for an unmatched type or after
        /// any exception, and callers then pass that null on.
        /// </summary>
        private ProfessionalServiceBase GetProfServicesData()
        {
            try
            {
                // Each return hands back a new typed object, but every one of them references the
                // same _profServiceInfo.
                switch (PSType)
                {
                    case enProfessionalServicesType.EJ:

                        switch (ApplicationType)
                        {
                            case enApplicationType.Penetration:
                                // Every branch calls FillProfServiceData before copying typed
                                // fields, so the header, project and documents are refreshed on
                                // each build.
                                PenetrationEJ penetration = new PenetrationEJ();
                                FillProfServiceData(_profServiceInfo);
                                // The shared info object is assigned, not copied. Changes made by
                                // a later build are visible through objects returned earlier.
                                penetration.ProfessionalServiceInfo = _profServiceInfo;
                                penetration.RequestId = _profServiceInfo.RequestId;
                                // Picker values are read through Value with null-conditionals, so
                                // an unchosen picker yields null instead of throwing.
                                penetration.ApplicationType = AssemblyDetailVm.SelectedApplicationType?.Value;
                                penetration.PenetrationFRating = RatingVm.SelectedFRating?.Value;

                                // The free-text description is sent only when the "other" T rating
                                // is chosen. Otherwise it stays null.
                                if (AdditionalDetailsVm.IsOtherTRating)
                                {
                                    // Trim is called on the raw text. A null text here throws, the
                                    // catch logs it, and the whole method returns null. The same
                                    // holds for every other trimmed field below.
                                    penetration.TRatingDescription = AdditionalDetailsVm.TRatingDescription.Trim();
                                }

                                penetration.TRating = AdditionalDetailsVm.SelectedTRating?.Value;
                                // The boolean checkbox states are copied as they stand, with no
                                // translation.
                                penetration.PenetrationLRating = AdditionalDetailsVm.IsLRating;
                                penetration.PenetrationWRating = AdditionalDetailsVm.IsWRating;
                                penetration.PA50 = AdditionalDetailsVm.Is50Pa;
                                penetration.PenetrationMovement = AdditionalDetailsVm.IsPipeMovement;
                                penetration.FirestopCustomDetail = AdditionalDetailsVm.IsFireStopCustomDetail;
                                penetration.PenetrationAccessibility = AdditionalDetailsVm.SelectedAccessibility?.Value;
                                penetration.PenetrationType = ApplicationTypeDetailsVm.SelectedPenetrationType?.Value;
                                penetration.InsulationType = ApplicationTypeDetailsVm.SelectedInsulationType?.Value;
                                penetration.SleeveType = ApplicationTypeDetailsVm.SelectedSleeveType?.Value;
                                penetration.Sleeve = ApplicationTypeDetailsVm.IsSleeveCheck;
                                penetration.Insulation = ApplicationTypeDetailsVm.IsInsulationCheck;
                                // The additional-details text is stored in
                                // QuantityPenetratingItem.
                                penetration.QuantityPenetratingItem = ApplicationTypeDetailsVm.AdditionalDetails.Trim();
                                penetration.SleeveExtentionBeyondAssembly = ApplicationTypeDetailsVm.SleeveExtentionBeyondAssembly.Trim();

                                if (ApplicationTypeDetailsVm.IsOtherSleeveType)
                                {
                                    // As with the T rating, the sleeve description is sent only
                                    // for the "other" sleeve type.
                                    penetration.SleeveDescription = ApplicationTypeDetailsVm.SleeveDescription.Trim();
                                }

                                // Only the first penetrant is sent. Among its sub-types, the first
                                // non-null one wins, in this order: metallic, non-metallic, duct,
                                // structural.
                                if (ApplicationTypeDetailsVm.Penetrants.Any())
                                {
                                    // Only index 0 is read. Any further penetrants in the list are
                                    // not copied into this object.
                                    penetration.PenetrantCategory_0 = ApplicationTypeDetailsVm.Penetrants[0].SelectedPenetrantType?.Value;

                                    if (ApplicationTypeDetailsVm.Penetrants[0].SelectedMetallicType != null)
                                    {
                                        penetration.PenetrantMetallicPipe_0 = ApplicationTypeDetailsVm.Penetrants[0].SelectedMetallicType?.Value;
                                    }
                                    else if (ApplicationTypeDetailsVm.Penetrants[0].SelectedNonMetallicType != null)
                                    {
                                        penetration.PenetrantNonMetallicPipe_0 = ApplicationTypeDetailsVm.Penetrants[0].SelectedNonMetallicType?.Value;
                                    }
                                    else if (ApplicationTypeDetailsVm.Penetrants[0].SelectedDuctType != null)
                                    {
                                        penetration.PenetrantDuct_0 = ApplicationTypeDetailsVm.Penetrants[0].SelectedDuctType?.Value;
                                    }
                                    else if (ApplicationTypeDetailsVm.Penetrants[0].SelectedStructuralType != null)
                                    {
                                        // No null-conditional is used here because the branch
                                        // condition has already checked for null.
                                        penetration.PenetrantMechanicalSupport_0 = ApplicationTypeDetailsVm.Penetrants[0].SelectedStructuralType.Value;
                                    }

                                    // The null-conditional guards the penetrant object, not its
                                    // text. A null size string still throws on Trim.
                                    penetration.PenetrantMinPenetrantSize_0 = ApplicationTypeDetailsVm.Penetrants[0]?.MinimumSizePenetration.Trim();
                                    penetration.PenetrantPercentCableFill_0 = ApplicationTypeDetailsVm.Penetrants[0]?.PercentCableFill.Trim();
                                    penetration.PenetrantMaxPenetrantSize_0 = ApplicationTypeDetailsVm.Penetrants[0]?.MaximumSizePenetration.Trim();
                                }

                                penetration.BarrierType = ApplicationTypeDetailsVm.SelectedBarrierType?.Value;
                                penetration.MinBarrierTypeAssemblyThickness = ApplicationTypeDetailsVm.MinimumAssemblyThickness.Trim();
                                penetration.MaxInsulationThickness = ApplicationTypeDetailsVm.MaximumInsulationThickness.Trim();
                                penetration.OpeningType = ApplicationTypeDetailsVm.SelectedOpeningType?.Value;
                                penetration.DiameterOpening = ApplicationTypeDetailsVm.OpeningDiameter.Trim();
                                penetration.SizeOpening = ApplicationTypeDetailsVm.OpeningSize.Trim();
                                penetration.MinAnnularSpace = ApplicationTypeDetailsVm.MinimumAnnularSpace.Trim();
                                penetration.MaxAnnularSpace = ApplicationTypeDetailsVm.MaximumAnnularSpace.Trim();
                                penetration.MinAnnularSpaceOpening = ApplicationTypeDetailsVm.MinimumAnnularSpaceOpening.Trim();
                                penetration.MaxAnnularSpaceOpening = ApplicationTypeDetailsVm.MaximumAnnularSpaceOpening.Trim();
                                penetration.PenetrationDesiredFirestopOne = ApplicationTypeDetailsVm.DesiredFsOption1.Trim();
                                penetration.PenetrationDesiredFirestopTwo = ApplicationTypeDetailsVm.DesiredFsOption2.Trim();
                                penetration.StudWidth = ApplicationTypeDetailsVm.StudWidth.Trim();
                                penetration.MultiplePenetrantsComments = ApplicationTypeDetailsVm.MultiplePenetrantsComments.Trim();
                                penetration.BarrierTypeOther = ApplicationTypeDetailsVm.BarrierDescription.Trim();

                                return penetration;

                            // Unlike the other branches, Endo-Shield text values are copied as
                            // entered, without Trim, so they cannot throw on null here.
                            case enApplicationType.EndoShield:
                                EndoShieldEJ endoShield = new EndoShieldEJ();
                                FillProfServiceData(_profServiceInfo);
                                endoShield.ProfessionalServiceInfo = _profServiceInfo;
                                endoShield.RequestId = _profServiceInfo.RequestId;
                                endoShield.ApplicationType = AssemblyDetailVm.SelectedApplicationType?.Value;
                                // The Endo-Shield comment is read from ApplicationTypeDetailsVm, a
                                // control that is not registered in the Endo-Shield step list.
                                endoShield.EndoShieldComment = ApplicationTypeDetailsVm.EndoShieldComments;
                                endoShield.EndoShieldFRating = EndoRatingVm.SelectedFRating?.Value;
                                endoShield.EndoShieldApplication = EndoShieldDetailsVm.SelectedApplicationDetails?.Value;
                                endoShield.EndoShieldApplicationOther = EndoShieldDetailsVm.ApplicationDetailsDescription;
                                endoShield.EndoShieldServiceItem = EndoShieldDetailsVm.SelectedServiceItem?.Value;
                                endoShield.MinimumSize = EndoShieldDetailsVm.MinimumSize;
                                endoShield.MaximumSize = EndoShieldDetailsVm.MaximumSize;
                                endoShield.FirestopCustomDetail = EndoShieldAdditionalDetailsVm.IsFireStopCustomDetail;
                                endoShield.MultipleServiceItemsWrappingTogether = EndoShieldAdditionalDetailsVm.MultipleServiceItemsWrappingTogether;
                                endoShield.ServiceItemsNotWrapped = EndoShieldAdditionalDetailsVm.UnableToFullyWrapServiceItem;
                                // The free-text F rating is copied whether or not the "other"
                                // option was picked.
                                endoShield.EndoShieldFRatingOther = EndoRatingVm.FRatingDescription;
                                endoShield.EndoShieldServiceOther = EndoShieldDetailsVm.ServiceItemDescription;

                                return endoShield;

                            // CurtainWall reads the same RatingVm, AdditionalDetailsVm and
                            // ApplicationTypeDetailsVm as Penetration, because both use the shared
                            // step list.
                            case enApplicationType.CurtainWall:
                                CurtainWallEJ curtainWall = new CurtainWallEJ();
                                FillProfServiceData(_profServiceInfo);
                                curtainWall.ProfessionalServiceInfo = _profServiceInfo;
                                curtainWall.RequestId = _profServiceInfo.RequestId;
                                curtainWall.ApplicationType = AssemblyDetailVm.SelectedApplicationType?.Value;
                                curtainWall.CurtainWallFRating = RatingVm.SelectedFRating?.Value;
                                curtainWall.CurtainWallAccessibility = AdditionalDetailsVm.SelectedAccessibility?.Value;
                                curtainWall.CurtainWallLRating = AdditionalDetailsVm.IsLRating;
                                curtainWall.CurtainWallMovement = AdditionalDetailsVm.IsMovement;
                                curtainWall.FirestopCustomDetail = AdditionalDetailsVm.IsFireStopCustomDetail;
                                curtainWall.PA50 = AdditionalDetailsVm.Is50Pa;
                                // Width and spandrel fields share the MaximumWidth and
                                // OtherAssembly properties that Joint also reads.
                                curtainWall.CurtainWallType = ApplicationTypeDetailsVm.SelectedCurtainWallType?.Value;
                                curtainWall.CurtainWallMaxJointWidth = ApplicationTypeDetailsVm.MaximumWidth.Trim();
                                curtainWall.SpandrelAddressingMethod = ApplicationTypeDetailsVm.SelectedMethodSpandrel?.Value;
                                curtainWall.SpandrelAddressingMethodDescription = ApplicationTypeDetailsVm.SpandrelAddressingMethodDescription.Trim();
                                curtainWall.TypeExteriorFacade = ApplicationTypeDetailsVm.TypeExteriorFacadeComment.Trim();
                                curtainWall.UpperTransomFloorHeight = ApplicationTypeDetailsVm.HeightAboveFloor.Trim();
                                curtainWall.LowerTransomFloorHeight = ApplicationTypeDetailsVm.HeightBelowFloor.Trim();
                                curtainWall.CurtainWallConditionDescription = ApplicationTypeDetailsVm.JointConditionComment.Trim();
                                curtainWall.HorizontalAssemblyCurtainWall = ApplicationTypeDetailsVm.SelectedHorizontalAssembly?.Value;
                                curtainWall.OtherAssembly = ApplicationTypeDetailsVm.OtherAssembly.Trim();
                                curtainWall.MinAssemblyThickness = ApplicationTypeDetailsVm.MinimumAssemblyThickness.Trim();
                                curtainWall.DesiredOptionOne = ApplicationTypeDetailsVm.DesiredFsOption1.Trim();
                                curtainWall.DesiredOptionTwo = ApplicationTypeDetailsVm.DesiredFsOption2.Trim();
                                curtainWall.IsJointPenetrated = ApplicationTypeDetailsVm.IsAreTherePenetratingItems;
                                curtainWall.JointPenetratingItemsDescription = ApplicationTypeDetailsVm.PenetratingItemDescription.Trim();
                                // These three vertical-assembly texts are copied without Trim.
                                curtainWall.CurtainWallVerticalAssemblyOtherAssembly = ApplicationTypeDetailsVm.CurtainWallVerticalAssemblyOtherAssembly;
                                curtainWall.CurtainWallVerticalAssemblyStudWidth = ApplicationTypeDetailsVm.CurtainWallVerticalAssemblyStudWidth;
                                curtainWall.MinimumCurtainWallVerticalAssemblyThickness = ApplicationTypeDetailsVm.MinimumCurtainWallVerticalAssemblyThickness;
                                curtainWall.WallAssemblyType = ApplicationTypeDetailsVm.SelectedCurtainWallAssemblyType?.Value;

                                // The vertical-assembly flag is derived from whether a wall
                                // assembly type was picked, never set directly.
                                if (curtainWall.WallAssemblyType != null)
                                {
                                    curtainWall.IsVerticalAssemblyCurtainWall = true;
                                }
                                else
                                {
                                    curtainWall.IsVerticalAssemblyCurtainWall = false;
                                }

                                return curtainWall;

                            // Joint assigns RequestId after ApplicationType, which is the reverse
                            // of the other branches. Both values come from the same sources either
                            // way.
                            case enApplicationType.Joint:
                                JointEJ joint = new JointEJ();
                                FillProfServiceData(_profServiceInfo);
                                joint.ProfessionalServiceInfo = _profServiceInfo;
                                joint.ApplicationType = AssemblyDetailVm.SelectedApplicationType?.Value;
                                joint.RequestId = _profServiceInfo.RequestId;
                                joint.JointFRating = RatingVm.SelectedFRating?.Value;
                                joint.JointAccessibility = AdditionalDetailsVm.SelectedAccessibility?.Value;
                                joint.JointMovement = AdditionalDetailsVm.IsMovement;
                                joint.FirestopCustomDetails = AdditionalDetailsVm.IsFireStopCustomDetail;
                                joint.PA50 = AdditionalDetailsVm.Is50Pa;
                                joint.MaximumJointWidth = ApplicationTypeDetailsVm.MaximumWidth.Trim();
                                joint.FloorAssemblyType = ApplicationTypeDetailsVm.SelectedFloorAssemblyType?.Value;
                                joint.WallAssemblyType1 = ApplicationTypeDetailsVm.SelectedWallAssemblyType?.Value;
                                joint.JointType = ApplicationTypeDetailsVm.SelectedJointType?.Value;
                                joint.HorizontalAssemblyOne = ApplicationTypeDetailsVm.SelectedHorizontalAssembly1?.Value;
                                joint.HorizontalAssemblyTwo = ApplicationTypeDetailsVm.SelectedHorizontalAssembly2?.Value;
                                joint.VerticalAssemblyOne = ApplicationTypeDetailsVm.SelectedVerticalAssemblyType1?.Value;
                                joint.VerticalAssemblyTwo = ApplicationTypeDetailsVm.SelectedVerticalAssemblyType2?.Value;
                                // OtherAssembly feeds HorizontalAssemblyOther here and
                                // OtherAssembly in the CurtainWall branch.
                                joint.HorizontalAssemblyOther = ApplicationTypeDetailsVm.OtherAssembly.Trim();
                                joint.HorizontalAssemblyOneOther = ApplicationTypeDetailsVm.OtherAssembly1.Trim();
                                joint.HorizontalAssemblyTwoOther = ApplicationTypeDetailsVm.OtherAssembly2.Trim();
                                joint.VerticalAssemblyOther = ApplicationTypeDetailsVm.VerticalOtherAssembly.Trim();
                                joint.VerticalAssemblyOneOther = ApplicationTypeDetailsVm.VerticalOtherAssembly1.Trim();
                                joint.VerticalAssemblyTwoOther = ApplicationTypeDetailsVm.VerticalOtherAssembly2.Trim();
                                joint.MinHorizontalAssemblyThickness = ApplicationTypeDetailsVm.MinimumAssemblyThickness.Trim();
                                joint.MinHorizontalAssemblyOneThickness = ApplicationTypeDetailsVm.MinimumAssemblyThickness1.Trim();
                                joint.MinHorizontalAssemblyTwoThickness = ApplicationTypeDetailsVm.MinimumAssemblyThickness2.Trim();
                                joint.MinVerticalAssemblyThickness = ApplicationTypeDetailsVm.VerticalMinimumAssemblyThickness.Trim();
                                joint.MinVerticalAssemblyOneThickness = ApplicationTypeDetailsVm.VerticalMinimumAssemblyThickness1.Trim();
                                joint.MinVerticalAssemblyTwoThickness = ApplicationTypeDetailsVm.VerticalMinimumAssemblyThickness2.Trim();
                                joint.StudWidthVerticalAssembly = ApplicationTypeDetailsVm.VerticalStudWidth.Trim();
                                joint.StudWidthVerticalOneAssembly = ApplicationTypeDetailsVm.VerticalStudWidth1.Trim();
                                joint.StudWidthVerticalTwoAssembly = ApplicationTypeDetailsVm.VerticalStudWidth2.Trim();
                                joint.DesiredFirestopOne = ApplicationTypeDetailsVm.DesiredFsOption1.Trim();
                                joint.DesiredFirestopTwo = ApplicationTypeDetailsVm.DesiredFsOption2.Trim();
                                // The penetrating-items checkbox and its description come from the
                                // same properties that CurtainWall uses.
                                joint.PenetratingItemsConfirm = ApplicationTypeDetailsVm.IsAreTherePenetratingItems;
                                joint.PenetratingItemsSescribe = ApplicationTypeDetailsVm.PenetratingItemDescription.Trim();
                                joint.JointOtherDescription = ApplicationTypeDetailsVm.JointOtherDescription.Trim();

                                return joint;

                            // Steel Protection reads only its own three controls, plus
                            // AssemblyDetailVm for the application type.
                            case enApplicationType.SteelProtection:
                                SteelProtectionEJ steelProtection = new SteelProtectionEJ();
                                FillProfServiceData(_profServiceInfo);
                                steelProtection.ProfessionalServiceInfo = _profServiceInfo;
                                steelProtection.ApplicationType = AssemblyDetailVm.SelectedApplicationType?.Value;
                                steelProtection.RequestId = _profServiceInfo.RequestId;
                                steelProtection.ApplicationDetail = SteelProtectionApplicationDetailsVM.SelectedApplicationDetail?.Value;
                                steelProtection.OtherApplicationDetail = SteelProtectionApplicationDetailsVM.OtherApplicationDetail.Trim();
                                steelProtection.ProductDetail = SteelProtectionApplicationDetailsVM.SelectedProductDetail?.Value;
                                steelProtection.ServiceItem = SteelProtectionApplicationDetailsVM.SelectedServiceItem?.Value;
                                steelProtection.OtherServiceItem = SteelProtectionApplicationDetailsVM.OtherServiceItem.Trim();
                                // The dimensions text and the other-rating text are copied without
                                // Trim. The remaining texts in this branch are trimmed.
                                steelProtection.ServiceItemDimensions = SteelProtectionApplicationDetailsVM.ServiceItemDimentions;
                                steelProtection.SteelProtectionRating = SteelProtectionRatingVM.SelectedRating?.Value;
                                steelProtection.SteelProtectionOtherRating = SteelProtectionRatingVM.RatingDescription;
                                steelProtection.FirestopCustomDetail = SteelProtectionAdditionalDetailsVM.IsFireStopCustomDetail;
                                steelProtection.MultipleServiceItemDetails = SteelProtectionAdditionalDetailsVM.MultipleServiceItemDetails.Trim();
                                steelProtection.UnableToFullyCoatServiceItem = SteelProtectionAdditionalDetailsVM.UnableToFullyCoatServiceItem.Trim();

                                return steelProtection;
                        }

                        // An EJ request whose application type is None, or any unmapped type,
                        // leaves the switch and returns null.
                        break;

                    // A question carries only the shared header: contact, comments, project and
                    // documents.
                    case enProfessionalServicesType.Question:
                        FillProfServiceData(_profServiceInfo);

                        var question = new Question
                        {
                            ProfessionalServiceInfo = _profServiceInfo,
                            RequestId = _profServiceInfo.RequestId
                        };

                        return question;

                    case enProfessionalServicesType.RevisionEJ:
                        RevisionEJ revision = new RevisionEJ();
                        FillProfServiceData(_profServiceInfo);
                        revision.ProfessionalServiceInfo = _profServiceInfo;
                        revision.RequestId = _profServiceInfo.RequestId;
                        // The revision number is taken from the contact step, which shows a
                        // revision field when IsRevision is set during navigation.
                        revision.EjNumber = ContactInformationVm.Revision.Trim();

                        // On an edit, the revision keeps the external ID of the request it
                        // revises.
                        if (Model.ActionState == enAction.Edit)
                        {
                            // In Edit mode the source request's base object must exist, because
                            // this line dereferences it without a null check.
                            revision.OriginalExternalId = Model.ProfessionalServiceInfo.ProfessionalServiceBaseObject.OriginalExternalId;
                        }

                        return revision;
                }
            }
            catch (Exception ex)
            {
                // After a failure nothing is returned from the partially filled object.
                // _profServiceInfo may still hold the fields written before the exception.
                LogService.Log(ex, "", nameof(GetProfServicesData));
            }

            // Reached after an exception or when no case returns.
            return null;
        }

        /// <summary>
        /// Fills the shared request header from the user, the contact step, comments, the project
        /// and the attached files. It is safe to call repeatedly: the ID is kept, and the document
        /// list is rebuilt each time.
        /// </summary>
        private void FillProfServiceData(ProfessionalServiceInfo obj)
        {
            try
            {
                // An ID is generated only once. Later calls keep it, so the draft, the contact
                // check and the final submit all refer to one request.
                if (obj.RequestId == Guid.Empty)
                {
                    // Guid.Empty means no ID has been assigned yet. Every later call finds a
                    // non-empty ID and keeps it.
                    obj.RequestId = Guid.NewGuid();
                }

                // The record ID always mirrors the request ID.
                obj.ID = obj.RequestId;

                obj.ProfessionalServiceType = PSType;
                // Falls back to the email when the user has no full name.
                obj.RequesterLabel = String.IsNullOrWhiteSpace(_userService.CurrentUser.FullName) ? _userService.CurrentUser.Email : _userService.CurrentUser.FullName;
                // The requester email always comes from the signed-in user.
                obj.RequesterEmail = _userService.CurrentUser.Email;
                // The ticket name is read at build time, so a rename in the header reaches every
                // later build.
                obj.TicketName = HeaderVm.TicketName;
                // External users cannot name another contact. Their own label and email are used,
                // and the entered contact email goes to ProjectArchitectEnginner instead.
                obj.ContactName = _userService.IsCurrentUserInternal ? ContactInformationVm.ContactPerson.Trim() : obj.RequesterLabel;
                obj.Email = _userService.IsCurrentUserInternal ? ContactInformationVm.ContactEmail.Trim() : obj.RequesterEmail;
                // The phone number always comes from the contact step, for internal and external
                // users alike.
                obj.ContactPhoneNumber = ContactInformationVm.ContactPhone.Trim();
                // A country phone code must be selected. GetCountryPhoneCodes tries several
                // sources and falls back to the first code in the list.
                obj.CountryPhoneCode = ContactInformationVm.SelectedCountryPhoneCode.Value;
                // The one comment text is written to both AdditionalComments and Comments.
                obj.AdditionalComments = AdditionalCommentVm.Comment.Trim();
                obj.Comments = AdditionalCommentVm.Comment.Trim();

                // A new project object is created on each call, replacing the previous one.
                obj.ProjectObject = new ProfessionalServiceProject()
                {
                    ProjectName = _selectedProject.Name,
                    ProjectAddress = _selectedProject.Address1,
                    ProjectCity = _selectedProject.City,
                    ProjectZip = _selectedProject.ZipCode,
                    ProjectId = _selectedProject.ID.ToString()
                };

                obj.ProjectName = _selectedProject.Name;
                obj.ProjectCity = _selectedProject.City;
                obj.ProjectAddress = _selectedProject.Address1;
                obj.ProjectStateProvince = _selectedProject.State;
                obj.ProjectZip = _selectedProject.ZipCode;

                if (!_userService.IsCurrentUserInternal)
                {
                    obj.ProjectArchitectEnginner = ContactInformationVm.ContactEmail.Trim();
                }

                // The numeric project ID goes into ProjectIdColumn here and into ProjectObject as
                // its string form.
                obj.ProjectIdColumn = _selectedProject.ID;
                obj.AssignProject = true;

                // Cleared first so that repeated calls do not duplicate attachments.
                obj.Documents.Clear();
                // Documents are read from the header loader, not from the review screen.
                foreach (var doc in HeaderVm.DocumentLoaderViewModel.Documents)
                {
                    // Each attachment is read fully into memory and sent as bytes. A missing file
                    // throws, the catch below logs it, and the remaining fields and documents are
                    // left unset.
                    using (var imageStream = File.OpenRead(doc.FilePath))
                    {
                        using (var ms = new MemoryStream())
                        {
                            // The whole file is copied into memory before the document record is
                            // created.
                            imageStream.CopyTo(ms);

                            // Each call gives documents fresh IDs, so the same file gets a new ID
                            // on every build.
                            var newDoc = new Document
                            {
                                ID = Guid.NewGuid(),
                                Name = doc.DocumentName,
                                FilePath = doc.FilePath,
                                UserEmailModifiedBy = obj.RequesterLabel,
                                ProfessionalServiceId = _profServiceInfo.RequestId,
                                Content = ms.ToArray()
                            };

                            obj.Documents.Add(newDoc);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure leaves obj partly filled: fields set before the failing line stay set,
                // and later fields keep their earlier values.
                LogService.Log(ex, "", nameof(FillProfServiceData));
            }
        }

        /// <summary>
        /// Loads the Ej picker lists from local form data. It must run before
        /// GetInitialStepsCollection, which reads _ejFormData.Steps for the standard Ej flows.
        /// </summary>
        private void FillEjViewModels()
        {
            // Each call wraps every data model in a new EJPickerItemViewModel, so lists assigned
            // to different controls never share item instances.
            List<IPickerItemModel> GetPickerItemViewModels(IEnumerable<EJPickerItemDataModel> dataModels)
            {
                return dataModels.Select(x => new EJPickerItemViewModel(x)).ToList<IPickerItemModel>();
            };

            try
            {
                // Form data is read from the local data service, and each navigation replaces it.
                _ejFormData = _dataService.GetEjFormData();

                // Each picker list is replaced by a new list. Any selection that pointed at an old
                // item no longer matches an item in the new list.
                AssemblyDetailVm.ApplicationTypes = GetPickerItemViewModels(_ejFormData.ApplicationTypes);
                RatingVm.FRating = GetPickerItemViewModels(_ejFormData.FRating);
                EndoRatingVm.FRating = GetPickerItemViewModels(_ejFormData.EndoFRating);
                EndoShieldDetailsVm.EndoShieldApplicationDetails = GetPickerItemViewModels(_ejFormData.EndoShieldApplicationDetails);
                EndoShieldDetailsVm.ServiceItems = GetPickerItemViewModels(_ejFormData.ServiceItemTypes);
                AdditionalDetailsVm.Accessibilities = GetPickerItemViewModels(_ejFormData.Accessibilities);
                AdditionalDetailsVm.TRating = GetPickerItemViewModels(_ejFormData.TRating);
                ApplicationTypeDetailsVm.PenetrationTypes = GetPickerItemViewModels(_ejFormData.PenetrationTypes);
                ApplicationTypeDetailsVm.InsulationTypes = GetPickerItemViewModels(_ejFormData.InsulationTypes);
                ApplicationTypeDetailsVm.SleeveTypes = GetPickerItemViewModels(_ejFormData.SleeveTypes);
                ApplicationTypeDetailsVm.JointTypes = GetPickerItemViewModels(_ejFormData.JointTypes);
                ApplicationTypeDetailsVm.CurtainWallTypes = GetPickerItemViewModels(_ejFormData.CurtainWallTypes);
                ApplicationTypeDetailsVm.FloorAssemblyTypes = GetPickerItemViewModels(_ejFormData.FloorAssemblyTypes);
                ApplicationTypeDetailsVm.WallAssemblyTypes = GetPickerItemViewModels(_ejFormData.WallAssemblyTypes);
                ApplicationTypeDetailsVm.WallAssemblyTypesShortList = GetPickerItemViewModels(_ejFormData.WallAssemblyTypesShortList);
                ApplicationTypeDetailsVm.PenetrantTypes = GetPickerItemViewModels(_ejFormData.PenetrantTypes);
                ApplicationTypeDetailsVm.MetallicTypes = GetPickerItemViewModels(_ejFormData.MetallicTypes);
                ApplicationTypeDetailsVm.NonMetallicTypes = GetPickerItemViewModels(_ejFormData.NonMetallicTypes);
                ApplicationTypeDetailsVm.DuctTypes = GetPickerItemViewModels(_ejFormData.DuctTypes);
                ApplicationTypeDetailsVm.StructuralTypes = GetPickerItemViewModels(_ejFormData.StructuralTypes);
                // Penetrants[0] must already exist here. The first penetrant gets its own copies
                // of the sub-type lists.
                ApplicationTypeDetailsVm.Penetrants[0].PenetrantTypes = GetPickerItemViewModels(_ejFormData.PenetrantTypes);
                ApplicationTypeDetailsVm.Penetrants[0].MetallicTypes = GetPickerItemViewModels(_ejFormData.MetallicTypes);
                ApplicationTypeDetailsVm.Penetrants[0].NonMetallicTypes = GetPickerItemViewModels(_ejFormData.NonMetallicTypes);
                ApplicationTypeDetailsVm.Penetrants[0].DuctTypes = GetPickerItemViewModels(_ejFormData.DuctTypes);
                ApplicationTypeDetailsVm.Penetrants[0].StructuralTypes = GetPickerItemViewModels(_ejFormData.StructuralTypes);
                ApplicationTypeDetailsVm.MethodSpandrel = GetPickerItemViewModels(_ejFormData.MethodSpandrel);
                ApplicationTypeDetailsVm.HorizontalAssemblies = GetPickerItemViewModels(_ejFormData.HorizontalAssembly);
                ApplicationTypeDetailsVm.BarrierTypes = GetPickerItemViewModels(_ejFormData.BarrierTypes);
                ApplicationTypeDetailsVm.OpeningTypes = GetPickerItemViewModels(_ejFormData.OpeningTypes);
                // The Steel Protection pickers are filled from their own data lists.
                SteelProtectionApplicationDetailsVM.ApplicationDetails = GetPickerItemViewModels(_ejFormData.SteelProtectionApplicationTypes);
                SteelProtectionApplicationDetailsVM.ProductDetails = GetPickerItemViewModels(_ejFormData.SteelProtectionProductDetails);
                SteelProtectionApplicationDetailsVM.ServiceItems = GetPickerItemViewModels(_ejFormData.SteelProtectionServiceItems);
                SteelProtectionRatingVM.Ratings = GetPickerItemViewModels(_ejFormData.SteelProtectionRatings);

            }
            catch (Exception ex)
            {
                // An exception stops the assignments where it happens. Lists further down stay as
                // they were, and _ejFormData may already be set.
                LogService.Log(ex, "", nameof(FillEjViewModels));
            }
        }

        /// <summary>
        /// Duplicate and Edit take contact values from the saved request and fall back to the
        /// project per field. A new request uses the project values only.
        /// </summary>
        private void PopulateContactInformation()
        {
            // Phone codes are resolved first. The code list and the selected code do not depend on
            // the contact fields set below.
            GetCountryPhoneCodes();

            if (Model.ActionState == enAction.Duplicate || Model.ActionState == enAction.Edit)
            {
                // The null-coalescing operator falls back to the project only on null. An empty
                // string stored on the request is kept as it is.
                ContactInformationVm.ContactPerson = Model.ProfessionalServiceInfo.ContactName ?? _selectedProject.ContactName;
                ContactInformationVm.ContactEmail = Model.ProfessionalServiceInfo.Email ?? _selectedProject.ContactEmail;
                ContactInformationVm.ContactPhone = Model.ProfessionalServiceInfo.ContactPhoneNumber ?? _selectedProject.ContactPhone;
                // The revise flag is true only in Edit mode. Duplicate mode shows the contact step
                // as a new request.
                ContactInformationVm.IsReviseEJ = Model.ActionState == enAction.Edit;
                // A request without a revision object yields an empty string, which the EJ-number
                // rule below treats as nothing stored.
                ContactInformationVm.Revision = Model.ProfessionalServiceInfo.RevisionObject?.EjNumber ?? string.Empty;
                // In Duplicate mode the EJ number is always editable. In Edit mode it is editable
                // only while no number is stored.
                ContactInformationVm.IsEnableEJNumber = Model.ActionState == enAction.Duplicate ? true : ContactInformationVm.Revision.Length > 0 ? false : true;
            }
            else
            {
                // A new request takes all three contact values straight from the project, nulls
                // included.
                ContactInformationVm.ContactPerson = _selectedProject.ContactName;
                ContactInformationVm.ContactEmail = _selectedProject.ContactEmail;
                ContactInformationVm.ContactPhone = _selectedProject.ContactPhone;
            }

            // Resets the visited flags so that validation errors stay hidden until the user
            // touches the fields again.
            ContactInformationVm.WasVisitedEmail = false;
            // The person-name flag and the revision flag are reset along with the email flag.
            ContactInformationVm.WasVisitedPersonName = false;
            ContactInformationVm.WasVisitedRevision = false;
        }

        /// <summary>
        /// Picks the phone code in this order: the one saved on the request, then the project
        /// contact's code, then the user's market country, then the first in the list.
        /// </summary>
        private void GetCountryPhoneCodes()
        {
            // The code list is rebuilt on every call, so a repeated call after a project change
            // replaces the items.
            var codes = _userService.GetCountryPhoneCodes();
            ContactInformationVm.CountryPhoneCodes = codes.Select(x => new CountryPhoneCodesItemViewModel(x)).OfType<IPickerItemModel>().ToList();

            // Selection runs only when the service returned a list.
            if (codes != null)
            {
                // Matching compares DisplayValue exactly. The request's saved code is tried first,
                // then the project contact's code, and Model or the project being null simply
                // yields no match.
                ContactInformationVm.SelectedCountryPhoneCode = ContactInformationVm.CountryPhoneCodes.OfType<CountryPhoneCodesItemViewModel>()?.FirstOrDefault(x => x?.DisplayValue == Model?.ProfessionalServiceInfo?.CountryPhoneCode)
                                                             ?? ContactInformationVm.CountryPhoneCodes.OfType<CountryPhoneCodesItemViewModel>()?.FirstOrDefault(x => x?.DisplayValue == _selectedProject?.ContactPhoneCode); ;

                if (ContactInformationVm.SelectedCountryPhoneCode == null)
                {
                    // The user's market country is compared with each item's isoCodes value.
                    var countryCode = _userService.CurrentUser.MarketOriginalCountry;
                    // With an empty code list, both lookups yield null and no code is selected.
                    ContactInformationVm.SelectedCountryPhoneCode = ContactInformationVm.CountryPhoneCodes.OfType<CountryPhoneCodesItemViewModel>().FirstOrDefault(x => x.Model.isoCodes == countryCode)
                                                                    ?? ContactInformationVm.CountryPhoneCodes.OfType<CountryPhoneCodesItemViewModel>()?.FirstOrDefault();
                }
            }
        }

        /// <summary>
        /// Bumps the numeric suffix of a duplicated ticket name. "Lobby-3" becomes "Lobby-4",
        /// "A-B-12" becomes "A-B-13", and "Lobby" becomes "Lobby-1". "Lobby-x" becomes "Lobby-x-1".
        /// </summary>
        private void ApplyTicketNameForDuplicateRequest()
        {
            // The name always starts from the source request's ticket name, even if the header
            // already held another value.
            HeaderVm.TicketName = Model.ProfessionalServiceInfo.TicketName;

            // Because the match runs right to left, the greedy First group takes everything up to
            // the last dash. Only trailing digits count as Last.
            var exp = new Regex("^(?<First>.+)-(?<Last>\\d+)$", RegexOptions.RightToLeft);

            // A name with no dash, or with non-digits after the last dash, fails the match.
            var m = exp.Match(HeaderVm.TicketName);

            // A successful match always has three groups: the whole match plus First and Last. The
            // second condition therefore holds whenever the first does.
            if (m.Success && m.Groups.Count > 2)
            {
                // Only the digits after the last dash are parsed, so "A-B-12" yields 12.
                var numberAfterDash = m.Groups["Last"].Captures[0].Value.ToInt32();

                // The name is rebuilt with a single dash between First and the incremented number.
                HeaderVm.TicketName = string.Format("{0}-{1}", m.Groups["First"].Captures[0].Value, numberAfterDash + 1);
            }
            else
            {
                // Appending "-1" means a second duplicate of the result, such as "Lobby-1", will
                // become "Lobby-2".
                HeaderVm.TicketName = HeaderVm.TicketName + "-1";
            }
        }

        /// <summary>
        /// Only the Ej subtypes are mapped. Any other object leaves ApplicationType unchanged.
        /// </summary>
        private void FillDataFromDuplicate(ProfessionalServiceBase professionalServiceBase)
        {
            // EJ
            if (professionalServiceBase is PenetrationEJ)
            {
                // A null argument matches none of these checks and leaves ApplicationType
                // unchanged.
                ApplicationType = enApplicationType.Penetration;
            }

            if (professionalServiceBase is JointEJ)
            {
                ApplicationType = enApplicationType.Joint;
            }

            if (professionalServiceBase is CurtainWallEJ)
            {
                ApplicationType = enApplicationType.CurtainWall;
            }

            if (professionalServiceBase is EndoShieldEJ)
            {
                ApplicationType = enApplicationType.EndoShield;
            }

            if (professionalServiceBase is SteelProtectionEJ)
            {
                ApplicationType = enApplicationType.SteelProtection;
            }
        }

        #region BaseStepperedPageViewModel

        /// <summary>
        /// p must not be null. Its type and project are applied before the base navigation, and the
        /// application type only after it.
        /// </summary>
        protected override async Task OnNavigatedProtectedWithModel(CreateProfessionalServiceArgs p)
        {
            // The argument is checked before any state is touched.
            if (p == null)
            {
                throw new ArgumentNullException($"{nameof(CreateProfessionalServiceArgs)} can not be null");
            }

            // PSType is set first because the switch, the icon lookup and the later
            // ApplicationType choice all depend on it.
            PSType = p.ProfessionalServiceType;
            _selectedProject = p.Project;

            if (p.ActionState == enAction.Duplicate)
            {
                // The source ticket name is read from Model, not from p.
                ApplyTicketNameForDuplicateRequest();
            }
            else if (p.ActionState == enAction.Edit)
            {
                // Edit keeps the stored ticket name without adding a suffix.
                HeaderVm.TicketName = Model.ProfessionalServiceInfo.TicketName;
            }

            switch (PSType)
            {
                case enProfessionalServicesType.EJ:
                    // Picker lists and step names are loaded only for the EJ type.
                    FillEjViewModels();
                    break;

                case enProfessionalServicesType.RevisionEJ:
                    // Turns on the revision field of the contact step.
                    ContactInformationVm.IsRevision = true;
                    break;

                case enProfessionalServicesType.Question:
                    // Switches the comments control into its question mode.
                    AdditionalCommentVm.IsQuestion = true;
                    break;
            }

            // The icon is looked up by service type alone.
            HeaderVm.IconName = _professionalService.GetIconNameByProfessionalServiceType(PSType);

            // The application type is still whatever it held before navigation while the base
            // navigation runs.
            await base.OnNavigatedProtectedWithModel(p);
            // Reset to Penetration for Ej and None otherwise. A duplicate then overrides it below
            // with the copied request's type.
            ApplicationType = PSType == enProfessionalServicesType.EJ ? enApplicationType.Penetration : enApplicationType.None;

            // Contact data is filled after the project and action are known. It uses the project
            // from p that was stored above.
            PopulateContactInformation();

            if ((p.ActionState == enAction.Duplicate) && (p.ProfessionalServiceType == enProfessionalServicesType.EJ))
            {
                // For an EJ duplicate, the type of the copied request replaces the Penetration
                // default.
                FillDataFromDuplicate(p.ProfessionalServiceInfo.ProfessionalServiceBaseObject);
            }

            // Copied last. Only the final save reads it.
            IsCreateFromProfessionalServiceTab = p.IsCreateFromProfessionalServiceTab;
        }

        /// <summary>
        /// Going back from the first step reopens project selection, except when editing, where the
        /// page is simply closed.
        /// </summary>
        protected override Task OnBackCommand()
        {
            // Any Back press hides the terms link, including a Back from the review step.
            IsTermsAndConditionsVisible = false;
            try
            {
                // Both step 0 and step 1 count as the first step.
                if (StepIndex <= 1)
                {
                    if (Model.ActionState != enAction.Edit)
                    {
                        // The current project is passed to the dialog. OnSelectProject receives
                        // the dialog result, and the obj => PopAsync callback closes this page
                        // when the dialog invokes it.
                        return _projectServices.ShowProjectSelectionDialog(OnSelectProject, "", _translateExtensionService.Translate("assignment_modal.assign"), enOpeningProjectDialogMode.CreateProfessionalService, _selectedProject, null, obj => _navigationService.PopAsync(), false);
                    }
                    else
                    {
                        // In Edit mode the project cannot be changed, so Back only closes the
                        // page.
                        return _navigationService.PopAsync();
                    }
                }
                else
                {
                    // The index moves back by one without checking for changes. Clearing happens
                    // only on Next or through the change handler.
                    StepIndex--;
                    OnChangedStep();
                }
            }
            catch (Exception ex)
            {
                LogService.Log(ex, "", nameof(OnBackCommand));
            }

            // Returned for the inner-step path and after an exception.
            return Task.CompletedTask;
        }

        /// <summary>
        /// When moving onto the step before review, the request object is rebuilt so that the
        /// review page shows the current answers.
        /// </summary>
        protected override void OnSelectedStepChanged(StepItemViewModel obj)
        {
            try
            {
                // Base handling runs first. The review rebuild below then reads the step index it
                // has set.
                base.OnSelectedStepChanged(obj);
                // Any open header sub-control is collapsed on every step change.
                HeaderVm.CollapseSubControls();

                // Count - 1 is the step just before review, because review is always the last key.
                if (StepIndex == _controlData?[CreateKey(_PSType, _ApplicationType)]?.Count - 1)
                {
                    // The request is rebuilt here as well as in
                    // OnNextCommandFromTheStepBeforeTheLast. Either way of reaching the step gives
                    // the review screen fresh data.
                    _profService = GetProfServicesData();
                    ReviewScreenVm.ApplicationType = ApplicationType;
                    ReviewScreenVm.ProfessionalService = _profService;
                }

                if (!IsLastStep)
                {
                    // IsValid is re-raised on the contact control so its bindings re-read
                    // validity. This is skipped on the review step.
                    ContactInformationVm.RaisePropertyChanged(nameof(ContactInformationViewModel.IsValid));
                }
            }
            catch (Exception ex)
            {
                LogService.Log(ex, "", nameof(OnSelectedStepChanged));
            }
        }

        public override string NextButtonText
        {
            get
            {
                // GetValueOrDefault returns null for an unmapped pair, so the comparison fails and
                // the base text is used. For a 7-step list, the label switches at step 6.
                if (StepIndex == _controlData.GetValueOrDefault(CreateKey(_PSType, _ApplicationType))?.Count - 1)
                {
                    return _translateExtensionService.Translate("ej.buttons.review");
                }

                return base.NextButtonText;
            }
        }

        /// <summary>
        /// The review step's index equals the step count.
        /// </summary>
        protected override bool IsLastStepNow()
        {
            // For the three-step Question list, this is true only at StepIndex 3.
            return StepIndex == _controlData?[CreateKey(_PSType, _ApplicationType)]?.Count;
        }

        /// <summary>
        /// Runs before the index moves, so the accessibility override follows the membrane choice
        /// made on the page being left.
        /// </summary>
        protected override void OnStepIndexChangedStarted()
        {
            SetAssemblyIfNeed();
        }

        protected override void OnStepIndexChangedFinished()
        {
            // The document area in the header is hidden on the review step and shown on every
            // other step.
            HeaderVm.IsShowDocument = !IsLastStep;
        }

        /// <summary>
        /// Index values must match the keys in _controlData. Steel Protection shows application
        /// details before ratings, unlike the Endo-Shield order.
        /// </summary>
        protected override IEnumerable<StepItemViewModel> GetInitialStepsCollection()
        {
            // This is an iterator, so PSType, ApplicationType and _ejFormData are read when the
            // sequence is enumerated, not when the method is called.
            switch (PSType)
            {
                case enProfessionalServicesType.EJ:
                    if (ApplicationType == enApplicationType.SteelProtection)
                    {
                        yield return new StepItemViewModel() { Index = 1, DisplayName = _translateExtensionService.Translate("ej.create.mob_contact_information") };
                        yield return new StepItemViewModel() { Index = 2, DisplayName = _translateExtensionService.Translate("ej.create.assembly_details") };
                        yield return new StepItemViewModel() { Index = 3, DisplayName = _translateExtensionService.Translate("ej.create.application_details") };
                        yield return new StepItemViewModel() { Index = 4, DisplayName = _translateExtensionService.Translate("ej.create.ratings") };
                        yield return new StepItemViewModel() { Index = 5, DisplayName = _translateExtensionService.Translate("ej.create.additional_attributes") };
                        yield return new StepItemViewModel() { Index = 6, DisplayName = _translateExtensionService.Translate("ej.create.additional_comments") };
                        yield return new StepItemViewModel() { Index = 7, DisplayName = _translateExtensionService.Translate("ej.steps.review_submit.name") };
                    }

                    else if (ApplicationType != enApplicationType.EndoShield)
                    {
                        // For Penetration, Joint and CurtainWall, the step names come from the
                        // form data. Their count is expected to match the seven controls
                        // registered for these types.
                        for (int i = 0; i < _ejFormData.Steps.Count(); i++)
                        {
                            // ElementAt walks the sequence from the start on each pass. The Index
                            // values run from 1 up to the number of step names.
                            yield return new StepItemViewModel() { Index = i + 1, DisplayName = _ejFormData.Steps.ElementAt(i) };
                        }
                    }
                    else
                    {
                        yield return new StepItemViewModel() { Index = 1, DisplayName = _translateExtensionService.Translate("ej.create.mob_contact_information") };
                        yield return new StepItemViewModel() { Index = 2, DisplayName = _translateExtensionService.Translate("ej.create.assembly_details") };
                        yield return new StepItemViewModel() { Index = 3, DisplayName = _translateExtensionService.Translate("ej.create.ratings") };
                        yield return new StepItemViewModel() { Index = 4, DisplayName = _translateExtensionService.Translate("ej.create.application_details") };
                        yield return new StepItemViewModel() { Index = 5, DisplayName = _translateExtensionService.Translate("ej.create.additional_attributes") };
                        yield return new StepItemViewModel() { Index = 6, DisplayName = _translateExtensionService.Translate("ej.create.additional_comments") };
                        yield return new StepItemViewModel() { Index = 7, DisplayName = _translateExtensionService.Translate("ej.steps.review_submit.name") };
                    }
                    break;

                case enProfessionalServicesType.Question:
                    yield return new StepItemViewModel() { Index = 1, DisplayName = _translateExtensionService.Translate("services.tickets.questions") };
                    yield return new StepItemViewModel() { Index = 2, DisplayName = _translateExtensionService.Translate("ej.create.comments") };
                    yield return new StepItemViewModel() { Index = 3, DisplayName = _translateExtensionService.Translate("ej.steps.review_submit.name") };
                    break;

                case enProfessionalServicesType.RevisionEJ:
                    yield return new StepItemViewModel() { Index = 1, DisplayName = _translateExtensionService.Translate("services.tickets.ej_revision") };
                    yield return new StepItemViewModel() { Index = 2, DisplayName = _translateExtensionService.Translate("ej.create.additional_comments") };
                    yield return new StepItemViewModel() { Index = 3, DisplayName = _translateExtensionService.Translate("ej.steps.review_submit.name") };
                    break;
            }
        }

        protected override int GetControlDataCount()
        {
            // An unmapped pair throws KeyNotFoundException. This method does not catch it.
            return _controlData[CreateKey(PSType, ApplicationType)].Count;
        }

        protected override void OnTapCommand()
        {
            // Both header popups are hidden before the base tap handling runs.
            HeaderVm.DocumentLoaderViewModel.IsVisible = false;
            HeaderVm.ChangeTicketNameViewModel.IsVisible = false;

            base.OnTapCommand();
        }

        /// <summary>
        /// At step 2 the chosen application type decides the step set for the rest of the flow. If
        /// no type is chosen yet, only the base behavior runs.
        /// </summary>
        protected override void ChangeSteps()
        {
            // Only step 2 can change the step set. Every other step goes straight to the shared
            // handling below.
            if (StepIndex == 2)
            {
                // For Question and RevisionEJ, step 2 is AdditionalCommentVm, so this pattern
                // fails and only the base behavior runs.
                if (_controlData[CreateKey(PSType, ApplicationType)][StepIndex] is AssemblyDetailViewModel detailViewModel
                    && detailViewModel.SelectedApplicationType != null)
                {
                    // A duplicate switched to another application type drops the old typed object.
                    // Only the F rating value carries over to the new type.
                    if (Model.ActionState == enAction.Duplicate && Model.ProfessionalServiceType == enProfessionalServicesType.EJ
                        && ApplicationType != detailViewModel.SelectedApplicationType.ApplicationType)
                    {
                        // change application type
                        // clear steps 3,4,5 data

                        string fRatingValue = null;
                        // The F rating is read from the source's typed object before that object
                        // is dropped.
                        switch (Model.ProfessionalServiceInfo.enApplicationType)
                        {
                            case enApplicationType.CurtainWall:
                                // The source must hold a typed object of its own type, because
                                // this line dereferences it without a null check.
                                fRatingValue = Model.ProfessionalServiceInfo.CurtainWallObject.CurtainWallFRating;
                                // The info is copied before the old object is nulled, so the
                                // record being duplicated is left unchanged.
                                Model.ProfessionalServiceInfo = Model.ProfessionalServiceInfo.Duplicate();
                                Model.ProfessionalServiceInfo.CurtainWallObject = null;
                                break;

                            case enApplicationType.Joint:
                                fRatingValue = Model.ProfessionalServiceInfo.JointObject.JointFRating;
                                Model.ProfessionalServiceInfo = Model.ProfessionalServiceInfo.Duplicate();
                                Model.ProfessionalServiceInfo.JointObject = null;
                                break;

                            case enApplicationType.Penetration:
                                fRatingValue = Model.ProfessionalServiceInfo.PenetrationObject.PenetrationFRating;
                                Model.ProfessionalServiceInfo = Model.ProfessionalServiceInfo.Duplicate();
                                Model.ProfessionalServiceInfo.PenetrationObject = null;
                                break;

                            case enApplicationType.EndoShield:
                                fRatingValue = Model.ProfessionalServiceInfo.EndoShieldObject.EndoShieldFRating;
                                Model.ProfessionalServiceInfo = Model.ProfessionalServiceInfo.Duplicate();
                                Model.ProfessionalServiceInfo.EndoShieldObject = null;
                                break;

                            case enApplicationType.SteelProtection:
                                fRatingValue = Model.ProfessionalServiceInfo.SteelProtectionObject.SteelProtectionRating;
                                Model.ProfessionalServiceInfo = Model.ProfessionalServiceInfo.Duplicate();
                                Model.ProfessionalServiceInfo.SteelProtectionObject = null;
                                break;
                        }

                        // AssemblyDetailVm is the same instance as detailViewModel in every EJ
                        // list, so both name the newly chosen type.
                        switch (AssemblyDetailVm.SelectedApplicationType.ApplicationType)
                        {
                            case enApplicationType.CurtainWall:
                                {
                                    var curtainWall = new CurtainWallEJ();

                                    // Text fields start as empty strings rather than null. Later
                                    // ApplyDuplicate and Trim calls then have a value to work on.
                                    Model.ProfessionalServiceInfo.CurtainWallObject = curtainWall;
                                    curtainWall.CurtainWallMaxJointWidth = string.Empty;
                                    curtainWall.TypeExteriorFacade = string.Empty;
                                    curtainWall.UpperTransomFloorHeight = string.Empty;
                                    curtainWall.LowerTransomFloorHeight = string.Empty;
                                    curtainWall.CurtainWallConditionDescription = string.Empty;
                                    curtainWall.OtherAssembly = string.Empty;
                                    curtainWall.MinAssemblyThickness = string.Empty;
                                    curtainWall.MinimumCurtainWallVerticalAssemblyThickness = string.Empty;
                                    curtainWall.CurtainWallVerticalAssemblyOtherAssembly = string.Empty;
                                    curtainWall.CurtainWallVerticalAssemblyStudWidth = string.Empty;
                                    curtainWall.DesiredOptionOne = string.Empty;
                                    curtainWall.DesiredOptionTwo = string.Empty;
                                    curtainWall.JointPenetratingItemsDescription = string.Empty;

                                    // The carried F rating is written into the new type's own
                                    // rating field.
                                    curtainWall.CurtainWallFRating = fRatingValue;

                                    // The base object is pointed at the new typed object, so both
                                    // properties refer to one instance.
                                    Model.ProfessionalServiceInfo.ProfessionalServiceBaseObject = Model.ProfessionalServiceInfo.CurtainWallObject;
                                    break;
                                }

                            case enApplicationType.Penetration:
                                {
                                    var penetration = new PenetrationEJ();

                                    Model.ProfessionalServiceInfo.PenetrationObject = penetration;
                                    penetration.QuantityPenetratingItem = string.Empty;
                                    penetration.MinBarrierTypeAssemblyThickness = string.Empty;
                                    penetration.MaxInsulationThickness = string.Empty;
                                    penetration.DiameterOpening = string.Empty;
                                    penetration.SizeOpening = string.Empty;
                                    penetration.MinAnnularSpace = string.Empty;
                                    penetration.MaxAnnularSpace = string.Empty;
                                    penetration.MinAnnularSpaceOpening = string.Empty;
                                    penetration.MaxAnnularSpaceOpening = string.Empty;
                                    penetration.PenetrationDesiredFirestopOne = string.Empty;
                                    penetration.PenetrationDesiredFirestopTwo = string.Empty;
                                    penetration.StudWidth = string.Empty;
                                    penetration.MultiplePenetrantsComments = string.Empty;
                                    penetration.BarrierTypeOther = string.Empty;

                                    // A Penetration target receives the carried rating in
                                    // PenetrationFRating.
                                    penetration.PenetrationFRating = fRatingValue;

                                    Model.ProfessionalServiceInfo.ProfessionalServiceBaseObject = Model.ProfessionalServiceInfo.PenetrationObject;
                                    break;
                                }

                            case enApplicationType.Joint:
                                {
                                    var joint = new JointEJ();

                                    Model.ProfessionalServiceInfo.JointObject = joint;

                                    joint.MaximumJointWidth = string.Empty;
                                    joint.HorizontalAssemblyOther = string.Empty;
                                    joint.HorizontalAssemblyOneOther = string.Empty;
                                    joint.HorizontalAssemblyTwoOther = string.Empty;
                                    joint.VerticalAssemblyOther = string.Empty;
                                    joint.VerticalAssemblyOneOther = string.Empty;
                                    joint.VerticalAssemblyTwoOther = string.Empty;
                                    joint.MinHorizontalAssemblyThickness = string.Empty;
                                    joint.MinHorizontalAssemblyOneThickness = string.Empty;
                                    joint.MinHorizontalAssemblyTwoThickness = string.Empty;
                                    joint.MinVerticalAssemblyThickness = string.Empty;
                                    joint.MinVerticalAssemblyOneThickness = string.Empty;
                                    joint.MinVerticalAssemblyTwoThickness = string.Empty;
                                    joint.StudWidthVerticalAssembly = string.Empty;
                                    joint.StudWidthVerticalOneAssembly = string.Empty;
                                    joint.StudWidthVerticalTwoAssembly = string.Empty;
                                    joint.DesiredFirestopOne = string.Empty;
                                    joint.DesiredFirestopTwo = string.Empty;
                                    joint.JointOtherDescription = string.Empty;
                                    joint.PenetratingItemsSescribe = string.Empty;

                                    // A Joint target receives the carried rating in JointFRating.
                                    joint.JointFRating = fRatingValue;

                                    Model.ProfessionalServiceInfo.ProfessionalServiceBaseObject = Model.ProfessionalServiceInfo.JointObject;
                                    break;
                                }

                            case enApplicationType.EndoShield:
                                {
                                    var endoShield = new EndoShieldEJ();

                                    Model.ProfessionalServiceInfo.EndoShieldObject = endoShield;

                                    endoShield.EndoShieldApplication = string.Empty;
                                    endoShield.EndoShieldServiceItem = string.Empty;
                                    endoShield.EndoShieldApplicationOther = string.Empty;
                                    endoShield.EndoShieldServiceOther = string.Empty;
                                    endoShield.MinimumSize = string.Empty;
                                    endoShield.MaximumSize = string.Empty;
                                    endoShield.MultipleServiceItemsWrappingTogether = string.Empty;
                                    endoShield.ServiceItemsNotWrapped = string.Empty;
                                    endoShield.EndoShieldComment = string.Empty;

                                    // An Endo-Shield target receives the carried rating in
                                    // EndoShieldFRating.
                                    endoShield.EndoShieldFRating = fRatingValue;

                                    Model.ProfessionalServiceInfo.ProfessionalServiceBaseObject = Model.ProfessionalServiceInfo.EndoShieldObject;
                                    break;
                                }

                            case enApplicationType.SteelProtection:
                                {
                                    var steelProtection = new SteelProtectionEJ();

                                    Model.ProfessionalServiceInfo.SteelProtectionObject = steelProtection;
                                    steelProtection.ApplicationDetail = string.Empty;
                                    steelProtection.ProductDetail = string.Empty;
                                    steelProtection.ServiceItem = string.Empty;
                                    steelProtection.OtherServiceItem = string.Empty;
                                    steelProtection.ServiceItemDimensions = string.Empty;
                                    steelProtection.SteelProtectionOtherRating = string.Empty;
                                    steelProtection.MultipleServiceItemDetails = string.Empty;
                                    steelProtection.UnableToFullyCoatServiceItem = string.Empty;

                                    // Whatever the source type, its F rating value lands in the
                                    // Steel Protection rating field.
                                    steelProtection.SteelProtectionRating = fRatingValue;

                                    Model.ProfessionalServiceInfo.ProfessionalServiceBaseObject = Model.ProfessionalServiceInfo.SteelProtectionObject;
                                    break;
                                }
                        }
                    }

                    // Every type-dependent control gets the new type before the base step handling
                    // runs.
                    ApplicationType = detailViewModel.SelectedApplicationType.ApplicationType;
                    // AdditionalDetailsVm, ApplicationTypeDetailsVm and the Endo-Shield and Steel
                    // Protection controls all receive the same new type.
                    AdditionalDetailsVm.ApplicationType = ApplicationType;
                    ApplicationTypeDetailsVm.ApplicationType = ApplicationType;
                    EndoShieldAdditionalDetailsVm.ApplicationType = ApplicationType;
                    EndoShieldDetailsVm.ApplicationType = ApplicationType;
                    SteelProtectionApplicationDetailsVM.ApplicationType = ApplicationType;
                }
                else
                {
                    // With no type chosen yet, the step 4 renaming and SetAssemblyIfNeed are both
                    // skipped.
                    base.ChangeSteps();
                    return;
                }
            }

            // Reached after step 2 has a type and for every other step.
            base.ChangeSteps();

            if (PSType == enProfessionalServicesType.EJ)
            {
                // Steps is zero-based here, so Steps[4] is the step with Index 5. It is renamed to
                // the details page for the current type.
                if (StepIndex == 4 && ApplicationType != enApplicationType.EndoShield)
                {
                    if (ApplicationType != enApplicationType.EndoShield && ApplicationType != enApplicationType.SteelProtection)
                    {
                        // Penetration maps to the penetration label, Joint to the joint label, and
                        // any other type reaching here to the curtain wall label.
                        Steps[4].DisplayName = _translateExtensionService.Translate(ApplicationType == enApplicationType.Penetration ? "ej.create.penetration_details" :
                                                                                    ApplicationType == enApplicationType.Joint ? "ej.create.joint_details" : "ej.create.curtain_wall_details");
                    }
                }
            }

            // This runs after the base step change, in addition to the call made before the index
            // moves.
            SetAssemblyIfNeed();
        }

        protected override Task OnBackCommandFromTheFirstStep()
        {
            // The same rule as the first-step branch of OnBackCommand: reopen project selection
            // unless editing.
            if (Model.ActionState != enAction.Edit)
            {
                return _projectServices.ShowProjectSelectionDialog(OnSelectProject, "", _translateExtensionService.Translate("assignment_modal.assign"), enOpeningProjectDialogMode.CreateProfessionalService, _selectedProject, null, obj => _navigationService.PopAsync(), false);
            }

            return _navigationService.PopAsync();
        }

        protected override BaseValidatableStepperItemViewModel GetControlDataByIndex(int index)
        {
            // A step number missing from the live list throws KeyNotFoundException.
            return _controlData[CreateKey(_PSType, _ApplicationType)][index];
        }

        /// <summary>
        /// The draft is posted once. After that, every step-1 Next re-posts the form for the
        /// contact check.
        /// </summary>
        protected override async Task<bool> OnNextCommandFromTheFirstStep()
        {
            // Starts true, so once the draft has been sent, only the contact check decides the
            // result.
            var result = true;

            if (!_isInitialFormRequestWasSent)
            {
                IsBusy = true;
                // The draft post builds the request and copies the project, so the project must
                // already be set.
                result = await PostInitialRequestToWeb();
                IsBusy = false;
                // The flag is set even when the draft post failed, so a failed draft is not
                // retried.
                _isInitialFormRequestWasSent = true;
            }

            IsBusy = true;
            // The non-short-circuit & makes the contact check run even when the draft post failed.
            // Both must succeed before the user can move on.
            result = result & await PostInitialFormToWeb();
            IsBusy = false;

            // A false result is returned to the base class.
            return result;
        }

        /// <summary>
        /// Navigation happens before saving, while the busy indicator is shown. On success, the
        /// summary opens as a duplicate for Ej requests only.
        /// </summary>
        protected override async Task OnNextCommandFromTheLastStep()
        {
            try
            {
                // The request is rebuilt before the busy scope, from the answers as they stand at
                // submit.
                _profService = GetProfServicesData();
                bool result;
                // The scope keeps the busy indicator up for both the navigation and the save
                // inside it.
                using (new ExecuteWithIsBusyOnTheCurrentPage("OnNextCommandFromTheLastStep"))
                {
                    if (!IsCreateFromProfessionalServiceTab)
                    {
                        // Called from a project page, this create page is removed first.
                        await _navigationService.PopAsync(1, false); // create professional service
                    }

                    // The next page is opened before the save is awaited.
                    await _navigationService.Navigate("csManageAssets");
                    // The typed request, the shared info and the project are all passed to the
                    // save.
                    result = await _professionalService.SaveProfessionalService(PSType, ApplicationType, _profService, _profServiceInfo, _selectedProject);
                }

                // On failure no page is popped, and the finally block still closes popups.
                if (result)
                {
                    if (IsCreateFromProfessionalServiceTab)
                    {
                        // professional service tab information
                        await _navigationService.PopAsync(1, false);
                    }

                    // One more page is popped after the save.
                    await _navigationService.PopAsync(1, false);                                                                                           // manage project information

                    if (PSType == enProfessionalServicesType.EJ)
                    {
                        // The summary receives the shared info with the Duplicate action, so it
                        // opens set up to copy the request just saved.
                        await _navigationService.Navigate("csSummaryProfessionalServiceView", new CreateProfessionalServiceArgs(enAction.Duplicate, PSType, _selectedProject, _profServiceInfo), false);
                    }
                }
            }
            catch (Exception ex)
            {
                // Navigation or save failures are logged only. Pages already popped stay popped.
                LogService.Log(ex, "", nameof(OnNextCommandFromTheLastStep));
            }
            finally
            {
                // Runs after both success and failure, so no popup stays open.
                _commandsBus.RaiseCommand(enCommand.ClosePopupCommand);
            }
        }

        /// <summary>
        /// Rebuilds the request for the review page and shows the terms link only on the final
        /// step.
        /// </summary>
        protected override void OnNextCommandFromTheStepBeforeTheLast()
        {
            // This rebuild shares _profServiceInfo with every earlier build, so the request ID
            // shown in review is the one the draft used.
            _profService = GetProfServicesData();
            ReviewScreenVm.ApplicationType = ApplicationType;
            ReviewScreenVm.ProfessionalService = _profService;
            // This is the only place the terms link is turned on.
            IsTermsAndConditionsVisible = true;
        }

        /// <summary>
        /// Changes on the current step are checked before the index advances. Later steps are
        /// cleared while StepIndex still points at the edited step.
        /// </summary>
        protected override void OnNextCommandBeforeTheStepIndexChanging()
        {
            // The held ApplicationType is passed to AdditionalDetailsVm at step 2, unless it is
            // None.
            if (StepIndex == 2 && ApplicationType != enApplicationType.None)
            {
                AdditionalDetailsVm.ApplicationType = ApplicationType;
            }

            // For step 1 the check targets ContactInformationVm. Because all lists share that
            // instance, an edited contact clears the later steps in any flow.
            ClearDataIfChanged(StepIndex);
        }

        protected override void OnNextCommandAfterTheStepIndexChanging(BaseValidatableStepperItemViewModel currentControl)
        {
            // Controls that are not ProfServiceControlBaseViewModel get no duplicate pre-fill.
            if (currentControl is ProfServiceControlBaseViewModel control)
            {
                // In Duplicate mode each step is pre-filled from the copied request when it is
                // first reached.
                if (Model.ActionState == enAction.Duplicate)
                {
                    // In Duplicate mode this receives Model.ProfessionalServiceInfo, which
                    // ChangeSteps may have replaced with a copy holding a fresh typed object.
                    control.ApplyDuplicate(ApplicationType, Model.ProfessionalServiceInfo);
                }
            }
        }

        #endregion BaseStepperedPageViewModel
    }
}
