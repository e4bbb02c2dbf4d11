/*
 * Holds one wizard step's state in three groups: picker lists supplied from outside, the items and
 * texts the user chose or typed, and a collection of penetrant view models. Every selection and
 * text setter goes through SetChangedProperty, so a real change raises both IsChanged and
 * IsChangedDuringDuplicateAction. The lists, IsOtherSleeveType and WasValidated use plain
 * SetProperty and leave those flags alone. Validate sets WasValidated, then computes IsValid from
 * ApplicationType. ClearData empties the user's input. ApplyDuplicate finds a copied request's
 * values in the lists by Value, so the lists must be filled before it runs, or its selections come
 * out null.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using VelvaVan.Standard.Models.App.Entities.ProfessionalServices;
using VelvaVan.Standard.Models.App.Enums;
using VelvaVan.Standard.Models.Contracts;

namespace VelvaVan.UI.ViewModels
{
    /// <summary>
    /// The wizard step with the details of the application type (penetration, joint or curtain
    /// wall): the lists it offers, what the user picked or typed, and the penetrants. The wizard
    /// fills the lists and reads the values into the request.
    /// </summary>
    public class ApplicationTypeDetailsViewModel : ProfServiceControlBaseViewModel
    {
        #region Constructors

        /// <summary>
        /// The step starts with its first penetrant, whose lists the wizard fills.
        /// </summary>
        public ApplicationTypeDetailsViewModel()
        {
            // ApplyDuplicate reads Penetrants[0] without a check, and ClearData keeps the
            // collection, so this first entry must always be there.
            Penetrants.Add(new PenetrantViewModel { NumberPenetrant = 1 });
        }

        #endregion

        #region Lists
        /// <summary>
        /// Lists are set with SetProperty, not SetChangedProperty, so refilling one neither marks
        /// the step changed nor blocks a later duplicate. Replacing a list does not clear a
        /// selection that came from the old list. ApplyDuplicate picks the penetration's barrier
        /// type from this list.
        /// </summary>
        private List<IPickerItemModel> _BarrierTypes;
        public List<IPickerItemModel> BarrierTypes
        {
            get => _BarrierTypes;
            set => SetProperty(ref _BarrierTypes, value);
        }

        /// <summary>
        /// ApplyDuplicate picks SelectedCurtainWallType from this list.
        /// </summary>
        private List<IPickerItemModel> _CurtainWallTypes;
        public List<IPickerItemModel> CurtainWallTypes
        {
            get => _CurtainWallTypes;
            set => SetProperty(ref _CurtainWallTypes, value);
        }

        /// <summary>
        /// ApplyDuplicate picks the first penetrant's duct type from that penetrant's own
        /// DuctTypes, not from this list.
        /// </summary>
        private List<IPickerItemModel> _DuctTypes;
        public List<IPickerItemModel> DuctTypes
        {
            get => _DuctTypes;
            set => SetProperty(ref _DuctTypes, value);
        }

        /// <summary>
        /// ApplyDuplicate uses this list for three joint selections: the floor assembly and both
        /// horizontal assemblies, one and two.
        /// </summary>
        private List<IPickerItemModel> _FloorAssemblyTypes;
        public List<IPickerItemModel> FloorAssemblyTypes
        {
            get => _FloorAssemblyTypes;
            set => SetProperty(ref _FloorAssemblyTypes, value);
        }

        /// <summary>
        /// The curtain wall's single SelectedHorizontalAssembly is picked from this list. The
        /// joint's numbered horizontal assemblies come from FloorAssemblyTypes instead.
        /// </summary>
        private List<IPickerItemModel> _HorizontalAssemblies;
        public List<IPickerItemModel> HorizontalAssemblies
        {
            get => _HorizontalAssemblies;
            set => SetProperty(ref _HorizontalAssemblies, value);
        }

        private List<IPickerItemModel> _InsulationTypes;
        public List<IPickerItemModel> InsulationTypes
        {
            get => _InsulationTypes;
            set => SetProperty(ref _InsulationTypes, value);
        }

        /// <summary>
        /// ApplyDuplicate picks SelectedJointType from this list.
        /// </summary>
        private List<IPickerItemModel> _JointTypes;
        public List<IPickerItemModel> JointTypes
        {
            get => _JointTypes;
            set => SetProperty(ref _JointTypes, value);
        }

        /// <summary>
        /// As with DuctTypes, the penetrant's metallic pipe is picked from the penetrant's own
        /// list.
        /// </summary>
        private List<IPickerItemModel> _MetallicTypes;
        public List<IPickerItemModel> MetallicTypes
        {
            get => _MetallicTypes;
            set => SetProperty(ref _MetallicTypes, value);
        }

        private List<IPickerItemModel> _MethodSpandrel;
        public List<IPickerItemModel> MethodSpandrel
        {
            get => _MethodSpandrel;
            set => SetProperty(ref _MethodSpandrel, value);
        }

        private List<IPickerItemModel> _NonMetallicTypes;
        public List<IPickerItemModel> NonMetallicTypes
        {
            get => _NonMetallicTypes;
            set => SetProperty(ref _NonMetallicTypes, value);
        }

        private List<IPickerItemModel> _OpeningTypes;
        public List<IPickerItemModel> OpeningTypes
        {
            get => _OpeningTypes;
            set => SetProperty(ref _OpeningTypes, value);
        }

        /// <summary>
        /// The first penetrant's category is picked from that penetrant's PenetrantTypes, not from
        /// this list.
        /// </summary>
        private List<IPickerItemModel> _PenetrantTypes;
        public List<IPickerItemModel> PenetrantTypes
        {
            get => _PenetrantTypes;
            set => SetProperty(ref _PenetrantTypes, value);
        }

        /// <summary>
        /// Validate reads the Value of the item chosen from this list and compares it with
        /// "blank_opening".
        /// </summary>
        private List<IPickerItemModel> _PenetrationTypes;
        public List<IPickerItemModel> PenetrationTypes
        {
            get => _PenetrationTypes;
            set => SetProperty(ref _PenetrationTypes, value);
        }

        private List<IPickerItemModel> _SleeveTypes;
        public List<IPickerItemModel> SleeveTypes
        {
            get => _SleeveTypes;
            set => SetProperty(ref _SleeveTypes, value);
        }

        private List<IPickerItemModel> _StructuralTypes;
        public List<IPickerItemModel> StructuralTypes
        {
            get => _StructuralTypes;
            set => SetProperty(ref _StructuralTypes, value);
        }

        /// <summary>
        /// ApplyDuplicate uses this list for the joint's wall assembly and for both vertical
        /// assemblies, one and two.
        /// </summary>
        private List<IPickerItemModel> _WallAssemblyTypes;
        public List<IPickerItemModel> WallAssemblyTypes
        {
            get => _WallAssemblyTypes;
            set => SetProperty(ref _WallAssemblyTypes, value);
        }

        /// <summary>
        /// The curtain wall's SelectedCurtainWallAssemblyType is picked from this shorter list, not
        /// from WallAssemblyTypes.
        /// </summary>
        private List<IPickerItemModel> _WallAssemblyTypesShortList;
        public List<IPickerItemModel> WallAssemblyTypesShortList
        {
            get => _WallAssemblyTypesShortList;
            set => SetProperty(ref _WallAssemblyTypesShortList, value);
        }
        #endregion

        #region Selections
        /// <summary>
        /// Validate requires this selection for a penetration, together with the penetration type,
        /// the opening type and MinimumAssemblyThickness.
        /// </summary>
        private IPickerItemModel _SelectedBarrierType;
        public IPickerItemModel SelectedBarrierType
        {
            get => _SelectedBarrierType;
            set => SetChangedProperty(ref _SelectedBarrierType, value);
        }

        /// <summary>
        /// Used only by a curtain wall; its items come from WallAssemblyTypesShortList.
        /// </summary>
        private IPickerItemModel _SelectedCurtainWallAssemblyType;
        public IPickerItemModel SelectedCurtainWallAssemblyType
        {
            get => _SelectedCurtainWallAssemblyType;
            set => SetChangedProperty(ref _SelectedCurtainWallAssemblyType, value);
        }

        /// <summary>
        /// Validate requires this selection for a curtain wall.
        /// </summary>
        private IPickerItemModel _SelectedCurtainWallType;
        public IPickerItemModel SelectedCurtainWallType
        {
            get => _SelectedCurtainWallType;
            set => SetChangedProperty(ref _SelectedCurtainWallType, value);
        }

        private IPickerItemModel _SelectedFloorAssemblyType;
        public IPickerItemModel SelectedFloorAssemblyType
        {
            get => _SelectedFloorAssemblyType;
            set => SetChangedProperty(ref _SelectedFloorAssemblyType, value);
        }

        /// <summary>
        /// Validate requires this selection for a curtain wall. Joints use
        /// SelectedHorizontalAssembly1 and 2 instead.
        /// </summary>
        private IPickerItemModel _SelectedHorizontalAssembly;
        public IPickerItemModel SelectedHorizontalAssembly
        {
            get => _SelectedHorizontalAssembly;
            set => SetChangedProperty(ref _SelectedHorizontalAssembly, value);
        }

        private IPickerItemModel _SelectedHorizontalAssembly1;
        public IPickerItemModel SelectedHorizontalAssembly1
        {
            get => _SelectedHorizontalAssembly1;
            set => SetChangedProperty(ref _SelectedHorizontalAssembly1, value);
        }

        private IPickerItemModel _SelectedHorizontalAssembly2;
        public IPickerItemModel SelectedHorizontalAssembly2
        {
            get => _SelectedHorizontalAssembly2;
            set => SetChangedProperty(ref _SelectedHorizontalAssembly2, value);
        }

        /// <summary>
        /// Validate requires this selection only when IsInsulationCheck is true.
        /// </summary>
        private IPickerItemModel _SelectedInsulationType;
        public IPickerItemModel SelectedInsulationType
        {
            get => _SelectedInsulationType;
            set => SetChangedProperty(ref _SelectedInsulationType, value);
        }

        private IPickerItemModel _SelectedJointType;
        public IPickerItemModel SelectedJointType
        {
            get => _SelectedJointType;
            set => SetChangedProperty(ref _SelectedJointType, value);
        }

        /// <summary>
        /// The curtain wall's spandrel method, which Validate requires.
        /// </summary>
        private IPickerItemModel _SelectedMethodSpandrel;
        public IPickerItemModel SelectedMethodSpandrel
        {
            get => _SelectedMethodSpandrel;
            set => SetChangedProperty(ref _SelectedMethodSpandrel, value);
        }

        /// <summary>
        /// Validate requires this selection for a penetration.
        /// </summary>
        private IPickerItemModel _SelectedOpeningType;
        public IPickerItemModel SelectedOpeningType
        {
            get => _SelectedOpeningType;
            set => SetChangedProperty(ref _SelectedOpeningType, value);
        }

        private IPickerItemModel _SelectedPenetrationType;
        public IPickerItemModel SelectedPenetrationType
        {
            get => _SelectedPenetrationType;
            set => SetChangedProperty(ref _SelectedPenetrationType, value);
        }

        private IPickerItemModel _SelectedSleeveType;
        public IPickerItemModel SelectedSleeveType
        {
            get => _SelectedSleeveType;
            // IsOtherSleeveType is recomputed on every assignment, even one that changes nothing.
            // It tests the item's Option key, not its Value. An item whose Option is
            // "ej.create.other" makes it true, while any other item, or null, makes it false.
            set
            {
                SetChangedProperty(ref _SelectedSleeveType, value);
                // The null-conditional gives null for a null item, and null never equals the text,
                // so clearing the selection turns the flag off.
                IsOtherSleeveType = value?.Option == "ej.create.other";
            }
        }

        private IPickerItemModel _SelectedVerticalAssemblyType1;
        public IPickerItemModel SelectedVerticalAssemblyType1
        {
            get => _SelectedVerticalAssemblyType1;
            set => SetChangedProperty(ref _SelectedVerticalAssemblyType1, value);
        }

        private IPickerItemModel _SelectedVerticalAssemblyType2;
        public IPickerItemModel SelectedVerticalAssemblyType2
        {
            get => _SelectedVerticalAssemblyType2;
            set => SetChangedProperty(ref _SelectedVerticalAssemblyType2, value);
        }

        private IPickerItemModel _SelectedWallAssemblyType;
        public IPickerItemModel SelectedWallAssemblyType
        {
            get => _SelectedWallAssemblyType;
            set => SetChangedProperty(ref _SelectedWallAssemblyType, value);
        }
        #endregion

        #region Values
        /// <summary>
        /// Every text starts as an empty string rather than null, matching what ClearData and
        /// ApplyDuplicate store. For a penetration, ApplyDuplicate fills this field from
        /// QuantityPenetratingItem.
        /// </summary>
        private string _AdditionalDetails = string.Empty;
        public string AdditionalDetails
        {
            get => _AdditionalDetails;
            set => SetChangedProperty(ref _AdditionalDetails, value);
        }

        /// <summary>
        /// ApplyDuplicate fills this field from the penetration's BarrierTypeOther.
        /// </summary>
        private string _BarrierDescription = string.Empty;
        public string BarrierDescription
        {
            get => _BarrierDescription;
            set => SetChangedProperty(ref _BarrierDescription, value);
        }

        private string _CurtainWallVerticalAssemblyOtherAssembly = string.Empty;
        public string CurtainWallVerticalAssemblyOtherAssembly
        {
            get => _CurtainWallVerticalAssemblyOtherAssembly;
            set => SetChangedProperty(ref _CurtainWallVerticalAssemblyOtherAssembly, value);
        }

        private string _CurtainWallVerticalAssemblyStudWidth = string.Empty;
        public string CurtainWallVerticalAssemblyStudWidth
        {
            get => _CurtainWallVerticalAssemblyStudWidth;
            set => SetChangedProperty(ref _CurtainWallVerticalAssemblyStudWidth, value);
        }

        /// <summary>
        /// One field serves all three application types: ApplyDuplicate fills it from the
        /// penetration's, the joint's or the curtain wall's first desired fire-stop option.
        /// </summary>
        private string _DesiredFsOption1 = string.Empty;
        public string DesiredFsOption1
        {
            get => _DesiredFsOption1;
            set => SetChangedProperty(ref _DesiredFsOption1, value);
        }

        private string _DesiredFsOption2 = string.Empty;
        public string DesiredFsOption2
        {
            get => _DesiredFsOption2;
            set => SetChangedProperty(ref _DesiredFsOption2, value);
        }

        private string _EndoShieldComments = string.Empty;
        public string EndoShieldComments
        {
            get => _EndoShieldComments;
            set => SetChangedProperty(ref _EndoShieldComments, value);
        }

        /// <summary>
        /// For a curtain wall, ApplyDuplicate fills this field from UpperTransomFloorHeight;
        /// HeightBelowFloor is filled from LowerTransomFloorHeight.
        /// </summary>
        private string _HeightAboveFloor = string.Empty;
        public string HeightAboveFloor
        {
            get => _HeightAboveFloor;
            set => SetChangedProperty(ref _HeightAboveFloor, value);
        }

        private string _HeightBelowFloor = string.Empty;
        public string HeightBelowFloor
        {
            get => _HeightBelowFloor;
            set => SetChangedProperty(ref _HeightBelowFloor, value);
        }

        private string _JointConditionComment = string.Empty;
        public string JointConditionComment
        {
            get => _JointConditionComment;
            set => SetChangedProperty(ref _JointConditionComment, value);
        }

        private string _JointOtherDescription = string.Empty;
        public string JointOtherDescription
        {
            get => _JointOtherDescription;
            set => SetChangedProperty(ref _JointOtherDescription, value);
        }

        /// <summary>
        /// Filled for a penetration from MaxAnnularSpace. The "Opening" variants below hold the
        /// opening's own annular space.
        /// </summary>
        private string _MaximumAnnularSpace = string.Empty;
        public string MaximumAnnularSpace
        {
            get => _MaximumAnnularSpace;
            set => SetChangedProperty(ref _MaximumAnnularSpace, value);
        }

        private string _MaximumAnnularSpaceOpening = string.Empty;
        public string MaximumAnnularSpaceOpening
        {
            get => _MaximumAnnularSpaceOpening;
            set => SetChangedProperty(ref _MaximumAnnularSpaceOpening, value);
        }

        /// <summary>
        /// Validate requires a non-blank value here only when IsInsulationCheck is true.
        /// </summary>
        private string _MaximumInsulationThickness = string.Empty;
        public string MaximumInsulationThickness
        {
            get => _MaximumInsulationThickness;
            set => SetChangedProperty(ref _MaximumInsulationThickness, value);
        }

        /// <summary>
        /// Shared by joints and curtain walls, and Validate requires it for both. ApplyDuplicate
        /// fills it from MaximumJointWidth or CurtainWallMaxJointWidth.
        /// </summary>
        private string _MaximumWidth = string.Empty;
        public string MaximumWidth
        {
            get => _MaximumWidth;
            set => SetChangedProperty(ref _MaximumWidth, value);
        }

        private string _MinimumAnnularSpace = string.Empty;
        public string MinimumAnnularSpace
        {
            get => _MinimumAnnularSpace;
            set => SetChangedProperty(ref _MinimumAnnularSpace, value);
        }

        private string _MinimumAnnularSpaceOpening = string.Empty;
        public string MinimumAnnularSpaceOpening
        {
            get => _MinimumAnnularSpaceOpening;
            set => SetChangedProperty(ref _MinimumAnnularSpaceOpening, value);
        }

        /// <summary>
        /// Shared by all three types: the penetration's barrier thickness, the joint's horizontal
        /// assembly thickness, or the curtain wall's assembly thickness. Only a penetration
        /// requires it. Whitespace counts as empty, so "  " fails while "4" passes.
        /// </summary>
        private string _MinimumAssemblyThickness = string.Empty;
        public string MinimumAssemblyThickness
        {
            get => _MinimumAssemblyThickness;
            set => SetChangedProperty(ref _MinimumAssemblyThickness, value);
        }

        /// <summary>
        /// The numbered thickness, stud width and other-assembly fields belong to a joint's first
        /// and second horizontal or vertical assemblies.
        /// </summary>
        private string _MinimumAssemblyThickness1 = string.Empty;
        public string MinimumAssemblyThickness1
        {
            get => _MinimumAssemblyThickness1;
            set => SetChangedProperty(ref _MinimumAssemblyThickness1, value);
        }

        private string _MinimumAssemblyThickness2 = string.Empty;
        public string MinimumAssemblyThickness2
        {
            get => _MinimumAssemblyThickness2;
            set => SetChangedProperty(ref _MinimumAssemblyThickness2, value);
        }

        private string _MinimumCurtainWallVerticalAssemblyThickness = string.Empty;
        public string MinimumCurtainWallVerticalAssemblyThickness
        {
            get => _MinimumCurtainWallVerticalAssemblyThickness;
            set => SetChangedProperty(ref _MinimumCurtainWallVerticalAssemblyThickness, value);
        }

        private string _MultiplePenetrantsComments = string.Empty;
        public string MultiplePenetrantsComments
        {
            get => _MultiplePenetrantsComments;
            set => SetChangedProperty(ref _MultiplePenetrantsComments, value);
        }

        private string _OpeningDiameter = string.Empty;
        public string OpeningDiameter
        {
            get => _OpeningDiameter;
            set => SetChangedProperty(ref _OpeningDiameter, value);
        }

        private string _OpeningSize = string.Empty;
        public string OpeningSize
        {
            get => _OpeningSize;
            set => SetChangedProperty(ref _OpeningSize, value);
        }

        /// <summary>
        /// Holds the joint's HorizontalAssemblyOther or the curtain wall's OtherAssembly, depending
        /// on which request was duplicated.
        /// </summary>
        private string _OtherAssembly = string.Empty;
        public string OtherAssembly
        {
            get => _OtherAssembly;
            set => SetChangedProperty(ref _OtherAssembly, value);
        }

        private string _OtherAssembly1 = string.Empty;
        public string OtherAssembly1
        {
            get => _OtherAssembly1;
            set => SetChangedProperty(ref _OtherAssembly1, value);
        }

        private string _OtherAssembly2 = string.Empty;
        public string OtherAssembly2
        {
            get => _OtherAssembly2;
            set => SetChangedProperty(ref _OtherAssembly2, value);
        }

        /// <summary>
        /// Used by joints and curtain walls alike. ApplyDuplicate fills it from
        /// PenetratingItemsSescribe or JointPenetratingItemsDescription.
        /// </summary>
        private string _PenetratingItemDescription = string.Empty;
        public string PenetratingItemDescription
        {
            get => _PenetratingItemDescription;
            set => SetChangedProperty(ref _PenetratingItemDescription, value);
        }

        private string _SleeveDescription = string.Empty;
        public string SleeveDescription
        {
            get => _SleeveDescription;
            set => SetChangedProperty(ref _SleeveDescription, value);
        }

        private string _SleeveExtentionBeyondAssembly = string.Empty;
        public string SleeveExtentionBeyondAssembly
        {
            get => _SleeveExtentionBeyondAssembly;
            set => SetChangedProperty(ref _SleeveExtentionBeyondAssembly, value);
        }

        private string _SpandrelAddressingMethodDescription = string.Empty;
        public string SpandrelAddressingMethodDescription
        {
            get => _SpandrelAddressingMethodDescription;
            set => SetChangedProperty(ref _SpandrelAddressingMethodDescription, value);
        }

        private string _StudWidth = string.Empty;
        public string StudWidth
        {
            get => _StudWidth;
            set => SetChangedProperty(ref _StudWidth, value);
        }

        private string _TypeExteriorFacadeComment = string.Empty;
        public string TypeExteriorFacadeComment
        {
            get => _TypeExteriorFacadeComment;
            set => SetChangedProperty(ref _TypeExteriorFacadeComment, value);
        }

        private string _VerticalMinimumAssemblyThickness = string.Empty;
        public string VerticalMinimumAssemblyThickness
        {
            get => _VerticalMinimumAssemblyThickness;
            set => SetChangedProperty(ref _VerticalMinimumAssemblyThickness, value);
        }

        private string _VerticalMinimumAssemblyThickness1 = string.Empty;
        public string VerticalMinimumAssemblyThickness1
        {
            get => _VerticalMinimumAssemblyThickness1;
            set => SetChangedProperty(ref _VerticalMinimumAssemblyThickness1, value);
        }

        private string _VerticalMinimumAssemblyThickness2 = string.Empty;
        public string VerticalMinimumAssemblyThickness2
        {
            get => _VerticalMinimumAssemblyThickness2;
            set => SetChangedProperty(ref _VerticalMinimumAssemblyThickness2, value);
        }

        private string _VerticalOtherAssembly = string.Empty;
        public string VerticalOtherAssembly
        {
            get => _VerticalOtherAssembly;
            set => SetChangedProperty(ref _VerticalOtherAssembly, value);
        }

        private string _VerticalOtherAssembly1 = string.Empty;
        public string VerticalOtherAssembly1
        {
            get => _VerticalOtherAssembly1;
            set => SetChangedProperty(ref _VerticalOtherAssembly1, value);
        }

        private string _VerticalOtherAssembly2 = string.Empty;
        public string VerticalOtherAssembly2
        {
            get => _VerticalOtherAssembly2;
            set => SetChangedProperty(ref _VerticalOtherAssembly2, value);
        }

        private string _VerticalStudWidth = string.Empty;
        public string VerticalStudWidth
        {
            get => _VerticalStudWidth;
            set => SetChangedProperty(ref _VerticalStudWidth, value);
        }

        private string _VerticalStudWidth1 = string.Empty;
        public string VerticalStudWidth1
        {
            get => _VerticalStudWidth1;
            set => SetChangedProperty(ref _VerticalStudWidth1, value);
        }

        private string _VerticalStudWidth2 = string.Empty;
        public string VerticalStudWidth2
        {
            get => _VerticalStudWidth2;
            set => SetChangedProperty(ref _VerticalStudWidth2, value);
        }

        /// <summary>
        /// Null means the question is unanswered. ApplyDuplicate copies the request's nullable
        /// answer as it is, including null.
        /// </summary>
        private bool? _IsAreTherePenetratingItems;
        public bool? IsAreTherePenetratingItems
        {
            get => _IsAreTherePenetratingItems;
            set => SetChangedProperty(ref _IsAreTherePenetratingItems, value);
        }

        /// <summary>
        /// Validate checks only for true, so null and false both leave the insulation fields
        /// optional.
        /// </summary>
        private bool? _IsInsulationCheck;
        public bool? IsInsulationCheck
        {
            get => _IsInsulationCheck;
            set => SetChangedProperty(ref _IsInsulationCheck, value);
        }

        /// <summary>
        /// Only true makes SelectedSleeveType required.
        /// </summary>
        private bool? _IsSleeveCheck;
        public bool? IsSleeveCheck
        {
            get => _IsSleeveCheck;
            set => SetChangedProperty(ref _IsSleeveCheck, value);
        }

        /// <summary>
        /// Derived from SelectedSleeveType. It uses plain SetProperty, so a change here never marks
        /// the step changed.
        /// </summary>
        private bool _IsOtherSleeveType;
        public bool IsOtherSleeveType
        {
            get => _IsOtherSleeveType;
            set => SetProperty(ref _IsOtherSleeveType, value);
        }

        /// <summary>
        /// The collection is get-only and is never replaced. Validate walks every entry, while
        /// ApplyDuplicate fills only the first.
        /// </summary>
        public ObservableCollection<PenetrantViewModel> Penetrants { get; } = new ObservableCollection<PenetrantViewModel>();

        #endregion

        /// <summary>
        /// Set once Next checked the step: from then on the required fields show their message.
        /// </summary>
        private bool _WasValidated;
        /// <summary>
        /// Plain SetProperty, so showing or hiding the messages does not count as a user change.
        /// </summary>
        public bool WasValidated
        {
            get => _WasValidated;
            set => SetProperty(ref _WasValidated, value);
        }

        #region Methods

        /// <summary>
        /// Stores what the user picked or typed; a change marks the step changed (the wizard then
        /// clears the steps after it) and keeps a duplicate's values from overwriting it.
        /// </summary>
        private void SetChangedProperty<T>(ref T backingStore, T value, [CallerMemberName] string propertyName = "")
        {
            // Both flags are raised only when SetProperty reports a change. Nothing in this method
            // lowers them again.
            if (SetProperty(ref backingStore, value, propertyName))
            {
                IsChanged = true;
                // ApplyDuplicate returns early while this flag is true, so the user's own edits
                // are not overwritten by a copied request.
                IsChangedDuringDuplicateAction = true;
            }
        }

        /// <summary>
        /// The penetrants count as untouched again (after the request took their values).
        /// </summary>
        public void ClearPenetrantIsChange()
        {
            // Only the penetrants' flags are reset; the step's own IsChanged is left as it is.
            foreach (var penetrant in Penetrants)
                penetrant.IsChanged = false;
        }

        /// <summary>
        /// The penetrants count as not changed by the user since a duplicate filled them in.
        /// </summary>
        public void ClearPenetrantIsChangedDuringDuplicateAction()
        {
            // The step's own IsChangedDuringDuplicateAction is not reset here.
            foreach (var penetrant in Penetrants)
                penetrant.IsChangedDuringDuplicateAction = false;
        }

        /// <summary>
        /// The fields the application type asks for must be filled: a penetration its type, its
        /// penetrant (unless a blank opening), the insulation or sleeve type once either is
        /// checked, the barrier, the assembly thickness and the opening; a joint its type and
        /// width; a curtain wall its type, spandrel method, width and horizontal assembly.
        /// </summary>
        public override Task Validate()
        {
            // Set before the checks, so the messages appear even when the step turns out invalid.
            WasValidated = true;
            switch (ApplicationType)
            {
                case enApplicationType.Penetration:
                    // Each later check uses &=, so a field found missing earlier keeps IsValid
                    // false.
                    IsValid = SelectedPenetrationType != null && SelectedBarrierType != null && SelectedOpeningType != null
                        && !string.IsNullOrWhiteSpace(MinimumAssemblyThickness);
                    // Example: insulation is checked and an insulation type is chosen, but
                    // MaximumInsulationThickness is "". IsValid becomes false even though every
                    // base field is filled.
                    if (IsInsulationCheck == true)
                        IsValid &= SelectedInsulationType != null && !string.IsNullOrWhiteSpace(MaximumInsulationThickness);
                    if (IsSleeveCheck == true)
                        IsValid &= SelectedSleeveType != null;
                    // With no penetration type chosen, the null-conditional gives null, which is
                    // not "blank_opening", so the penetrants are still validated.
                    if (SelectedPenetrationType?.Value != "blank_opening")
                    {
                        // The loop does not stop at the first invalid penetrant, so every
                        // penetrant runs its own Validate and can show its messages.
                        foreach (var penetrant in Penetrants)
                        {
                            // The penetrant's Validate must run before its IsValid is read;
                            // otherwise the value left from an earlier run would be used.
                            penetrant.Validate();
                            IsValid &= penetrant.IsValid;
                        }
                    }
                    break;
                case enApplicationType.Joint:
                    // Only the type and the width are checked; the floor and wall assemblies stay
                    // optional.
                    IsValid = SelectedJointType != null && !string.IsNullOrWhiteSpace(MaximumWidth);
                    break;
                case enApplicationType.CurtainWall:
                    // The curtain wall's wall assembly type and its texts are not checked.
                    IsValid = SelectedCurtainWallType != null && SelectedMethodSpandrel != null && SelectedHorizontalAssembly != null
                        && !string.IsNullOrWhiteSpace(MaximumWidth);
                    break;
                default:
                    // None, EndoShield and SteelProtection, and any other value, need nothing
                    // here.
                    IsValid = true;
                    break;
            }

            // The work is synchronous, so an already completed task is returned.
            return Task.CompletedTask;
        }

        /// <summary>
        /// Empties what the user picked and typed; the offered lists stay, and so does the first
        /// penetrant, emptied.
        /// </summary>
        public override void ClearData()
        {
            // Each assignment goes through its setter, so a field that held a value raises
            // IsChanged on its way to empty. Setting SelectedSleeveType to null also turns
            // IsOtherSleeveType off.
            SelectedBarrierType = null;
            SelectedCurtainWallAssemblyType = null;
            SelectedCurtainWallType = null;
            SelectedFloorAssemblyType = null;
            SelectedHorizontalAssembly = null;
            SelectedHorizontalAssembly1 = null;
            SelectedHorizontalAssembly2 = null;
            SelectedInsulationType = null;
            SelectedJointType = null;
            SelectedMethodSpandrel = null;
            SelectedOpeningType = null;
            SelectedPenetrationType = null;
            SelectedSleeveType = null;
            SelectedVerticalAssemblyType1 = null;
            SelectedVerticalAssemblyType2 = null;
            SelectedWallAssemblyType = null;
            // Texts go back to an empty string rather than null, which is their starting value.
            AdditionalDetails = string.Empty;
            BarrierDescription = string.Empty;
            CurtainWallVerticalAssemblyOtherAssembly = string.Empty;
            CurtainWallVerticalAssemblyStudWidth = string.Empty;
            DesiredFsOption1 = string.Empty;
            DesiredFsOption2 = string.Empty;
            EndoShieldComments = string.Empty;
            HeightAboveFloor = string.Empty;
            HeightBelowFloor = string.Empty;
            JointConditionComment = string.Empty;
            JointOtherDescription = string.Empty;
            MaximumAnnularSpace = string.Empty;
            MaximumAnnularSpaceOpening = string.Empty;
            MaximumInsulationThickness = string.Empty;
            MaximumWidth = string.Empty;
            MinimumAnnularSpace = string.Empty;
            MinimumAnnularSpaceOpening = string.Empty;
            MinimumAssemblyThickness = string.Empty;
            MinimumAssemblyThickness1 = string.Empty;
            MinimumAssemblyThickness2 = string.Empty;
            MinimumCurtainWallVerticalAssemblyThickness = string.Empty;
            MultiplePenetrantsComments = string.Empty;
            OpeningDiameter = string.Empty;
            OpeningSize = string.Empty;
            OtherAssembly = string.Empty;
            OtherAssembly1 = string.Empty;
            OtherAssembly2 = string.Empty;
            PenetratingItemDescription = string.Empty;
            SleeveDescription = string.Empty;
            SleeveExtentionBeyondAssembly = string.Empty;
            SpandrelAddressingMethodDescription = string.Empty;
            StudWidth = string.Empty;
            TypeExteriorFacadeComment = string.Empty;
            VerticalMinimumAssemblyThickness = string.Empty;
            VerticalMinimumAssemblyThickness1 = string.Empty;
            VerticalMinimumAssemblyThickness2 = string.Empty;
            VerticalOtherAssembly = string.Empty;
            VerticalOtherAssembly1 = string.Empty;
            VerticalOtherAssembly2 = string.Empty;
            VerticalStudWidth = string.Empty;
            VerticalStudWidth1 = string.Empty;
            VerticalStudWidth2 = string.Empty;
            // Null puts the yes/no questions back to unanswered, not to "no".
            IsAreTherePenetratingItems = null;
            IsInsulationCheck = null;
            IsSleeveCheck = null;
            // SelectedSleeveType = null has already made this false; assigning it again keeps the
            // step's reset complete by itself.
            IsOtherSleeveType = false;
            // For each penetrant only the category and the visited marks are reset. Anything else
            // the penetrant clears follows from its own category setter.
            foreach (var penetrant in Penetrants)
            {
                penetrant.SelectedPenetrantType = null;
                penetrant.ClearWasVisited();
            }

            // The required-field messages stay hidden until Validate runs again.
            WasValidated = false;
            // This must come last, because the setters above raised IsChanged while they emptied
            // the fields.
            IsChanged = false;
        }

        /// <summary>
        /// Fills the step from the request a duplicate copies, unless the user changed it since.
        /// </summary>
        internal override void ApplyDuplicate(enApplicationType applicationType, ProfessionalServiceInfo professionalServiceInfo)
        {
            // The whole step is skipped, not merged, once any field was changed since the flag was
            // last cleared.
            if (IsChangedDuringDuplicateAction)
                return;

            // Matches on Value, with ordinal string equality. A null list, or no match, gives
            // null, and that null still overwrites the current selection.
            IPickerItemModel Pick(List<IPickerItemModel> items, string value) => items?.FirstOrDefault(x => x.Value == value);

            // The switch tests the runtime type of the copied object. Any other type matches no
            // case, and the step is left as it was.
            switch (professionalServiceInfo.ProfessionalServiceBaseObject)
            {
                // These assignments go through the same setters, so they raise IsChanged and
                // IsChangedDuringDuplicateAction themselves. A second call then returns early at
                // the check above unless the flag is reset in between.
                case PenetrationEJ penetration:
                    SelectedPenetrationType = Pick(PenetrationTypes, penetration.PenetrationType);
                    SelectedInsulationType = Pick(InsulationTypes, penetration.InsulationType);
                    // Through its setter, this pick also updates IsOtherSleeveType.
                    SelectedSleeveType = Pick(SleeveTypes, penetration.SleeveType);
                    SelectedBarrierType = Pick(BarrierTypes, penetration.BarrierType);
                    SelectedOpeningType = Pick(OpeningTypes, penetration.OpeningType);
                    // Set after the pickers. Validate reads these flags, while the sleeve and
                    // insulation selections are filled whatever the flags say.
                    IsSleeveCheck = penetration.Sleeve;
                    IsInsulationCheck = penetration.Insulation;
                    AdditionalDetails = penetration.QuantityPenetratingItem ?? string.Empty;
                    SleeveExtentionBeyondAssembly = penetration.SleeveExtentionBeyondAssembly ?? string.Empty;
                    SleeveDescription = penetration.SleeveDescription ?? string.Empty;
                    // For a penetration, the shared thickness field takes the barrier type's
                    // minimum assembly thickness.
                    MinimumAssemblyThickness = penetration.MinBarrierTypeAssemblyThickness ?? string.Empty;
                    MaximumInsulationThickness = penetration.MaxInsulationThickness ?? string.Empty;
                    OpeningDiameter = penetration.DiameterOpening ?? string.Empty;
                    OpeningSize = penetration.SizeOpening ?? string.Empty;
                    MinimumAnnularSpace = penetration.MinAnnularSpace ?? string.Empty;
                    MaximumAnnularSpace = penetration.MaxAnnularSpace ?? string.Empty;
                    MinimumAnnularSpaceOpening = penetration.MinAnnularSpaceOpening ?? string.Empty;
                    MaximumAnnularSpaceOpening = penetration.MaxAnnularSpaceOpening ?? string.Empty;
                    DesiredFsOption1 = penetration.PenetrationDesiredFirestopOne ?? string.Empty;
                    DesiredFsOption2 = penetration.PenetrationDesiredFirestopTwo ?? string.Empty;
                    StudWidth = penetration.StudWidth ?? string.Empty;
                    MultiplePenetrantsComments = penetration.MultiplePenetrantsComments ?? string.Empty;
                    BarrierDescription = penetration.BarrierTypeOther ?? string.Empty;

                    // The penetrant's category resets its sub-type and sizes, so it goes first.
                    var penetrant = Penetrants[0];
                    // Only the first penetrant is filled, from the fields ending in _0. The cast
                    // gives null when the matched item is not an EJPickerItemViewModel.
                    penetrant.SelectedPenetrantType = Pick(penetrant.PenetrantTypes, penetration.PenetrantCategory_0) as EJPickerItemViewModel;
                    penetrant.SelectedMetallicType = Pick(penetrant.MetallicTypes, penetration.PenetrantMetallicPipe_0) as EJPickerItemViewModel;
                    penetrant.SelectedNonMetallicType = Pick(penetrant.NonMetallicTypes, penetration.PenetrantNonMetallicPipe_0) as EJPickerItemViewModel;
                    penetrant.SelectedDuctType = Pick(penetrant.DuctTypes, penetration.PenetrantDuct_0) as EJPickerItemViewModel;
                    penetrant.SelectedStructuralType = Pick(penetrant.StructuralTypes, penetration.PenetrantMechanicalSupport_0) as EJPickerItemViewModel;
                    // The sizes and cable fill are written after the category, so the reset the
                    // category triggers does not wipe them.
                    penetrant.MaximumSizePenetration = penetration.PenetrantMaxPenetrantSize_0 ?? string.Empty;
                    penetrant.MinimumSizePenetration = penetration.PenetrantMinPenetrantSize_0 ?? string.Empty;
                    penetrant.PercentCableFill = penetration.PenetrantPercentCableFill_0 ?? string.Empty;
                    break;

                // Horizontal picks use FloorAssemblyTypes and vertical picks use
                // WallAssemblyTypes, matching the lists these selections are offered from.
                case JointEJ joint:
                    SelectedJointType = Pick(JointTypes, joint.JointType);
                    SelectedFloorAssemblyType = Pick(FloorAssemblyTypes, joint.FloorAssemblyType);
                    SelectedWallAssemblyType = Pick(WallAssemblyTypes, joint.WallAssemblyType1);
                    SelectedHorizontalAssembly1 = Pick(FloorAssemblyTypes, joint.HorizontalAssemblyOne);
                    SelectedHorizontalAssembly2 = Pick(FloorAssemblyTypes, joint.HorizontalAssemblyTwo);
                    SelectedVerticalAssemblyType1 = Pick(WallAssemblyTypes, joint.VerticalAssemblyOne);
                    SelectedVerticalAssemblyType2 = Pick(WallAssemblyTypes, joint.VerticalAssemblyTwo);
                    // MaximumWidth is the only text Validate requires for a joint.
                    MaximumWidth = joint.MaximumJointWidth ?? string.Empty;
                    OtherAssembly = joint.HorizontalAssemblyOther ?? string.Empty;
                    OtherAssembly1 = joint.HorizontalAssemblyOneOther ?? string.Empty;
                    OtherAssembly2 = joint.HorizontalAssemblyTwoOther ?? string.Empty;
                    VerticalOtherAssembly = joint.VerticalAssemblyOther ?? string.Empty;
                    VerticalOtherAssembly1 = joint.VerticalAssemblyOneOther ?? string.Empty;
                    VerticalOtherAssembly2 = joint.VerticalAssemblyTwoOther ?? string.Empty;
                    MinimumAssemblyThickness = joint.MinHorizontalAssemblyThickness ?? string.Empty;
                    MinimumAssemblyThickness1 = joint.MinHorizontalAssemblyOneThickness ?? string.Empty;
                    MinimumAssemblyThickness2 = joint.MinHorizontalAssemblyTwoThickness ?? string.Empty;
                    VerticalMinimumAssemblyThickness = joint.MinVerticalAssemblyThickness ?? string.Empty;
                    VerticalMinimumAssemblyThickness1 = joint.MinVerticalAssemblyOneThickness ?? string.Empty;
                    VerticalMinimumAssemblyThickness2 = joint.MinVerticalAssemblyTwoThickness ?? string.Empty;
                    VerticalStudWidth = joint.StudWidthVerticalAssembly ?? string.Empty;
                    VerticalStudWidth1 = joint.StudWidthVerticalOneAssembly ?? string.Empty;
                    VerticalStudWidth2 = joint.StudWidthVerticalTwoAssembly ?? string.Empty;
                    DesiredFsOption1 = joint.DesiredFirestopOne ?? string.Empty;
                    DesiredFsOption2 = joint.DesiredFirestopTwo ?? string.Empty;
                    // A nullable answer is copied as it is, so an unanswered question in the copy
                    // stays unanswered here.
                    IsAreTherePenetratingItems = joint.PenetratingItemsConfirm;
                    PenetratingItemDescription = joint.PenetratingItemsSescribe ?? string.Empty;
                    JointOtherDescription = joint.JointOtherDescription ?? string.Empty;
                    break;

                // The curtain wall's wall assembly is picked from WallAssemblyTypesShortList, and
                // its horizontal assembly from HorizontalAssemblies.
                case CurtainWallEJ curtainWall:
                    SelectedCurtainWallType = Pick(CurtainWallTypes, curtainWall.CurtainWallType);
                    SelectedMethodSpandrel = Pick(MethodSpandrel, curtainWall.SpandrelAddressingMethod);
                    SelectedHorizontalAssembly = Pick(HorizontalAssemblies, curtainWall.HorizontalAssemblyCurtainWall);
                    SelectedCurtainWallAssemblyType = Pick(WallAssemblyTypesShortList, curtainWall.WallAssemblyType);
                    // This is the same MaximumWidth field a joint uses, filled here from the
                    // curtain wall's maximum joint width.
                    MaximumWidth = curtainWall.CurtainWallMaxJointWidth ?? string.Empty;
                    SpandrelAddressingMethodDescription = curtainWall.SpandrelAddressingMethodDescription ?? string.Empty;
                    TypeExteriorFacadeComment = curtainWall.TypeExteriorFacade ?? string.Empty;
                    HeightAboveFloor = curtainWall.UpperTransomFloorHeight ?? string.Empty;
                    HeightBelowFloor = curtainWall.LowerTransomFloorHeight ?? string.Empty;
                    JointConditionComment = curtainWall.CurtainWallConditionDescription ?? string.Empty;
                    OtherAssembly = curtainWall.OtherAssembly ?? string.Empty;
                    MinimumAssemblyThickness = curtainWall.MinAssemblyThickness ?? string.Empty;
                    DesiredFsOption1 = curtainWall.DesiredOptionOne ?? string.Empty;
                    DesiredFsOption2 = curtainWall.DesiredOptionTwo ?? string.Empty;
                    // The curtain wall's IsJointPenetrated answer goes into the same nullable
                    // field as a joint's PenetratingItemsConfirm.
                    IsAreTherePenetratingItems = curtainWall.IsJointPenetrated;
                    PenetratingItemDescription = curtainWall.JointPenetratingItemsDescription ?? string.Empty;
                    CurtainWallVerticalAssemblyOtherAssembly = curtainWall.CurtainWallVerticalAssemblyOtherAssembly ?? string.Empty;
                    CurtainWallVerticalAssemblyStudWidth = curtainWall.CurtainWallVerticalAssemblyStudWidth ?? string.Empty;
                    // None of the three curtain-wall vertical assembly fields is checked by
                    // Validate.
                    MinimumCurtainWallVerticalAssemblyThickness = curtainWall.MinimumCurtainWallVerticalAssemblyThickness ?? string.Empty;
                    break;
            }
        }

        #endregion
    }
}
