using System.Collections.Generic;
using System.Collections.ObjectModel;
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
        #region Lists
        private List<IPickerItemModel> _BarrierTypes;
        public List<IPickerItemModel> BarrierTypes
        {
            get => _BarrierTypes;
            set => SetProperty(ref _BarrierTypes, value);
        }

        private List<IPickerItemModel> _CurtainWallTypes;
        public List<IPickerItemModel> CurtainWallTypes
        {
            get => _CurtainWallTypes;
            set => SetProperty(ref _CurtainWallTypes, value);
        }

        private List<IPickerItemModel> _DuctTypes;
        public List<IPickerItemModel> DuctTypes
        {
            get => _DuctTypes;
            set => SetProperty(ref _DuctTypes, value);
        }

        private List<IPickerItemModel> _FloorAssemblyTypes;
        public List<IPickerItemModel> FloorAssemblyTypes
        {
            get => _FloorAssemblyTypes;
            set => SetProperty(ref _FloorAssemblyTypes, value);
        }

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

        private List<IPickerItemModel> _JointTypes;
        public List<IPickerItemModel> JointTypes
        {
            get => _JointTypes;
            set => SetProperty(ref _JointTypes, value);
        }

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

        private List<IPickerItemModel> _PenetrantTypes;
        public List<IPickerItemModel> PenetrantTypes
        {
            get => _PenetrantTypes;
            set => SetProperty(ref _PenetrantTypes, value);
        }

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

        private List<IPickerItemModel> _WallAssemblyTypes;
        public List<IPickerItemModel> WallAssemblyTypes
        {
            get => _WallAssemblyTypes;
            set => SetProperty(ref _WallAssemblyTypes, value);
        }

        private List<IPickerItemModel> _WallAssemblyTypesShortList;
        public List<IPickerItemModel> WallAssemblyTypesShortList
        {
            get => _WallAssemblyTypesShortList;
            set => SetProperty(ref _WallAssemblyTypesShortList, value);
        }
        #endregion

        #region Selections
        private IPickerItemModel _SelectedBarrierType;
        public IPickerItemModel SelectedBarrierType
        {
            get => _SelectedBarrierType;
            set => SetProperty(ref _SelectedBarrierType, value);
        }

        private IPickerItemModel _SelectedCurtainWallAssemblyType;
        public IPickerItemModel SelectedCurtainWallAssemblyType
        {
            get => _SelectedCurtainWallAssemblyType;
            set => SetProperty(ref _SelectedCurtainWallAssemblyType, value);
        }

        private IPickerItemModel _SelectedCurtainWallType;
        public IPickerItemModel SelectedCurtainWallType
        {
            get => _SelectedCurtainWallType;
            set => SetProperty(ref _SelectedCurtainWallType, value);
        }

        private IPickerItemModel _SelectedFloorAssemblyType;
        public IPickerItemModel SelectedFloorAssemblyType
        {
            get => _SelectedFloorAssemblyType;
            set => SetProperty(ref _SelectedFloorAssemblyType, value);
        }

        private IPickerItemModel _SelectedHorizontalAssembly;
        public IPickerItemModel SelectedHorizontalAssembly
        {
            get => _SelectedHorizontalAssembly;
            set => SetProperty(ref _SelectedHorizontalAssembly, value);
        }

        private IPickerItemModel _SelectedHorizontalAssembly1;
        public IPickerItemModel SelectedHorizontalAssembly1
        {
            get => _SelectedHorizontalAssembly1;
            set => SetProperty(ref _SelectedHorizontalAssembly1, value);
        }

        private IPickerItemModel _SelectedHorizontalAssembly2;
        public IPickerItemModel SelectedHorizontalAssembly2
        {
            get => _SelectedHorizontalAssembly2;
            set => SetProperty(ref _SelectedHorizontalAssembly2, value);
        }

        private IPickerItemModel _SelectedInsulationType;
        public IPickerItemModel SelectedInsulationType
        {
            get => _SelectedInsulationType;
            set => SetProperty(ref _SelectedInsulationType, value);
        }

        private IPickerItemModel _SelectedJointType;
        public IPickerItemModel SelectedJointType
        {
            get => _SelectedJointType;
            set => SetProperty(ref _SelectedJointType, value);
        }

        private IPickerItemModel _SelectedMethodSpandrel;
        public IPickerItemModel SelectedMethodSpandrel
        {
            get => _SelectedMethodSpandrel;
            set => SetProperty(ref _SelectedMethodSpandrel, value);
        }

        private IPickerItemModel _SelectedOpeningType;
        public IPickerItemModel SelectedOpeningType
        {
            get => _SelectedOpeningType;
            set => SetProperty(ref _SelectedOpeningType, value);
        }

        private IPickerItemModel _SelectedPenetrationType;
        public IPickerItemModel SelectedPenetrationType
        {
            get => _SelectedPenetrationType;
            set => SetProperty(ref _SelectedPenetrationType, value);
        }

        private IPickerItemModel _SelectedSleeveType;
        public IPickerItemModel SelectedSleeveType
        {
            get => _SelectedSleeveType;
            set => SetProperty(ref _SelectedSleeveType, value);
        }

        private IPickerItemModel _SelectedVerticalAssemblyType1;
        public IPickerItemModel SelectedVerticalAssemblyType1
        {
            get => _SelectedVerticalAssemblyType1;
            set => SetProperty(ref _SelectedVerticalAssemblyType1, value);
        }

        private IPickerItemModel _SelectedVerticalAssemblyType2;
        public IPickerItemModel SelectedVerticalAssemblyType2
        {
            get => _SelectedVerticalAssemblyType2;
            set => SetProperty(ref _SelectedVerticalAssemblyType2, value);
        }

        private IPickerItemModel _SelectedWallAssemblyType;
        public IPickerItemModel SelectedWallAssemblyType
        {
            get => _SelectedWallAssemblyType;
            set => SetProperty(ref _SelectedWallAssemblyType, value);
        }
        #endregion

        #region Values
        private string _AdditionalDetails = string.Empty;
        public string AdditionalDetails
        {
            get => _AdditionalDetails;
            set => SetProperty(ref _AdditionalDetails, value);
        }

        private string _BarrierDescription = string.Empty;
        public string BarrierDescription
        {
            get => _BarrierDescription;
            set => SetProperty(ref _BarrierDescription, value);
        }

        private string _CurtainWallVerticalAssemblyOtherAssembly = string.Empty;
        public string CurtainWallVerticalAssemblyOtherAssembly
        {
            get => _CurtainWallVerticalAssemblyOtherAssembly;
            set => SetProperty(ref _CurtainWallVerticalAssemblyOtherAssembly, value);
        }

        private string _CurtainWallVerticalAssemblyStudWidth = string.Empty;
        public string CurtainWallVerticalAssemblyStudWidth
        {
            get => _CurtainWallVerticalAssemblyStudWidth;
            set => SetProperty(ref _CurtainWallVerticalAssemblyStudWidth, value);
        }

        private string _DesiredFsOption1 = string.Empty;
        public string DesiredFsOption1
        {
            get => _DesiredFsOption1;
            set => SetProperty(ref _DesiredFsOption1, value);
        }

        private string _DesiredFsOption2 = string.Empty;
        public string DesiredFsOption2
        {
            get => _DesiredFsOption2;
            set => SetProperty(ref _DesiredFsOption2, value);
        }

        private string _EndoShieldComments = string.Empty;
        public string EndoShieldComments
        {
            get => _EndoShieldComments;
            set => SetProperty(ref _EndoShieldComments, value);
        }

        private string _HeightAboveFloor = string.Empty;
        public string HeightAboveFloor
        {
            get => _HeightAboveFloor;
            set => SetProperty(ref _HeightAboveFloor, value);
        }

        private string _HeightBelowFloor = string.Empty;
        public string HeightBelowFloor
        {
            get => _HeightBelowFloor;
            set => SetProperty(ref _HeightBelowFloor, value);
        }

        private string _JointConditionComment = string.Empty;
        public string JointConditionComment
        {
            get => _JointConditionComment;
            set => SetProperty(ref _JointConditionComment, value);
        }

        private string _JointOtherDescription = string.Empty;
        public string JointOtherDescription
        {
            get => _JointOtherDescription;
            set => SetProperty(ref _JointOtherDescription, value);
        }

        private string _MaximumAnnularSpace = string.Empty;
        public string MaximumAnnularSpace
        {
            get => _MaximumAnnularSpace;
            set => SetProperty(ref _MaximumAnnularSpace, value);
        }

        private string _MaximumAnnularSpaceOpening = string.Empty;
        public string MaximumAnnularSpaceOpening
        {
            get => _MaximumAnnularSpaceOpening;
            set => SetProperty(ref _MaximumAnnularSpaceOpening, value);
        }

        private string _MaximumInsulationThickness = string.Empty;
        public string MaximumInsulationThickness
        {
            get => _MaximumInsulationThickness;
            set => SetProperty(ref _MaximumInsulationThickness, value);
        }

        private string _MaximumWidth = string.Empty;
        public string MaximumWidth
        {
            get => _MaximumWidth;
            set => SetProperty(ref _MaximumWidth, value);
        }

        private string _MinimumAnnularSpace = string.Empty;
        public string MinimumAnnularSpace
        {
            get => _MinimumAnnularSpace;
            set => SetProperty(ref _MinimumAnnularSpace, value);
        }

        private string _MinimumAnnularSpaceOpening = string.Empty;
        public string MinimumAnnularSpaceOpening
        {
            get => _MinimumAnnularSpaceOpening;
            set => SetProperty(ref _MinimumAnnularSpaceOpening, value);
        }

        private string _MinimumAssemblyThickness = string.Empty;
        public string MinimumAssemblyThickness
        {
            get => _MinimumAssemblyThickness;
            set => SetProperty(ref _MinimumAssemblyThickness, value);
        }

        private string _MinimumAssemblyThickness1 = string.Empty;
        public string MinimumAssemblyThickness1
        {
            get => _MinimumAssemblyThickness1;
            set => SetProperty(ref _MinimumAssemblyThickness1, value);
        }

        private string _MinimumAssemblyThickness2 = string.Empty;
        public string MinimumAssemblyThickness2
        {
            get => _MinimumAssemblyThickness2;
            set => SetProperty(ref _MinimumAssemblyThickness2, value);
        }

        private string _MinimumCurtainWallVerticalAssemblyThickness = string.Empty;
        public string MinimumCurtainWallVerticalAssemblyThickness
        {
            get => _MinimumCurtainWallVerticalAssemblyThickness;
            set => SetProperty(ref _MinimumCurtainWallVerticalAssemblyThickness, value);
        }

        private string _MultiplePenetrantsComments = string.Empty;
        public string MultiplePenetrantsComments
        {
            get => _MultiplePenetrantsComments;
            set => SetProperty(ref _MultiplePenetrantsComments, value);
        }

        private string _OpeningDiameter = string.Empty;
        public string OpeningDiameter
        {
            get => _OpeningDiameter;
            set => SetProperty(ref _OpeningDiameter, value);
        }

        private string _OpeningSize = string.Empty;
        public string OpeningSize
        {
            get => _OpeningSize;
            set => SetProperty(ref _OpeningSize, value);
        }

        private string _OtherAssembly = string.Empty;
        public string OtherAssembly
        {
            get => _OtherAssembly;
            set => SetProperty(ref _OtherAssembly, value);
        }

        private string _OtherAssembly1 = string.Empty;
        public string OtherAssembly1
        {
            get => _OtherAssembly1;
            set => SetProperty(ref _OtherAssembly1, value);
        }

        private string _OtherAssembly2 = string.Empty;
        public string OtherAssembly2
        {
            get => _OtherAssembly2;
            set => SetProperty(ref _OtherAssembly2, value);
        }

        private string _PenetratingItemDescription = string.Empty;
        public string PenetratingItemDescription
        {
            get => _PenetratingItemDescription;
            set => SetProperty(ref _PenetratingItemDescription, value);
        }

        private string _SleeveDescription = string.Empty;
        public string SleeveDescription
        {
            get => _SleeveDescription;
            set => SetProperty(ref _SleeveDescription, value);
        }

        private string _SleeveExtentionBeyondAssembly = string.Empty;
        public string SleeveExtentionBeyondAssembly
        {
            get => _SleeveExtentionBeyondAssembly;
            set => SetProperty(ref _SleeveExtentionBeyondAssembly, value);
        }

        private string _SpandrelAddressingMethodDescription = string.Empty;
        public string SpandrelAddressingMethodDescription
        {
            get => _SpandrelAddressingMethodDescription;
            set => SetProperty(ref _SpandrelAddressingMethodDescription, value);
        }

        private string _StudWidth = string.Empty;
        public string StudWidth
        {
            get => _StudWidth;
            set => SetProperty(ref _StudWidth, value);
        }

        private string _TypeExteriorFacadeComment = string.Empty;
        public string TypeExteriorFacadeComment
        {
            get => _TypeExteriorFacadeComment;
            set => SetProperty(ref _TypeExteriorFacadeComment, value);
        }

        private string _VerticalMinimumAssemblyThickness = string.Empty;
        public string VerticalMinimumAssemblyThickness
        {
            get => _VerticalMinimumAssemblyThickness;
            set => SetProperty(ref _VerticalMinimumAssemblyThickness, value);
        }

        private string _VerticalMinimumAssemblyThickness1 = string.Empty;
        public string VerticalMinimumAssemblyThickness1
        {
            get => _VerticalMinimumAssemblyThickness1;
            set => SetProperty(ref _VerticalMinimumAssemblyThickness1, value);
        }

        private string _VerticalMinimumAssemblyThickness2 = string.Empty;
        public string VerticalMinimumAssemblyThickness2
        {
            get => _VerticalMinimumAssemblyThickness2;
            set => SetProperty(ref _VerticalMinimumAssemblyThickness2, value);
        }

        private string _VerticalOtherAssembly = string.Empty;
        public string VerticalOtherAssembly
        {
            get => _VerticalOtherAssembly;
            set => SetProperty(ref _VerticalOtherAssembly, value);
        }

        private string _VerticalOtherAssembly1 = string.Empty;
        public string VerticalOtherAssembly1
        {
            get => _VerticalOtherAssembly1;
            set => SetProperty(ref _VerticalOtherAssembly1, value);
        }

        private string _VerticalOtherAssembly2 = string.Empty;
        public string VerticalOtherAssembly2
        {
            get => _VerticalOtherAssembly2;
            set => SetProperty(ref _VerticalOtherAssembly2, value);
        }

        private string _VerticalStudWidth = string.Empty;
        public string VerticalStudWidth
        {
            get => _VerticalStudWidth;
            set => SetProperty(ref _VerticalStudWidth, value);
        }

        private string _VerticalStudWidth1 = string.Empty;
        public string VerticalStudWidth1
        {
            get => _VerticalStudWidth1;
            set => SetProperty(ref _VerticalStudWidth1, value);
        }

        private string _VerticalStudWidth2 = string.Empty;
        public string VerticalStudWidth2
        {
            get => _VerticalStudWidth2;
            set => SetProperty(ref _VerticalStudWidth2, value);
        }

        private bool? _IsAreTherePenetratingItems;
        public bool? IsAreTherePenetratingItems
        {
            get => _IsAreTherePenetratingItems;
            set => SetProperty(ref _IsAreTherePenetratingItems, value);
        }

        private bool? _IsInsulationCheck;
        public bool? IsInsulationCheck
        {
            get => _IsInsulationCheck;
            set => SetProperty(ref _IsInsulationCheck, value);
        }

        private bool? _IsSleeveCheck;
        public bool? IsSleeveCheck
        {
            get => _IsSleeveCheck;
            set => SetProperty(ref _IsSleeveCheck, value);
        }

        private bool _IsOtherSleeveType;
        public bool IsOtherSleeveType
        {
            get => _IsOtherSleeveType;
            set => SetProperty(ref _IsOtherSleeveType, value);
        }

        public ObservableCollection<PenetrantViewModel> Penetrants { get; } = new ObservableCollection<PenetrantViewModel>();

        #endregion

        #region Methods

        /// <summary>
        /// The penetrants count as untouched again (after the request took their values).
        /// </summary>
        public void ClearPenetrantIsChange()
        {
            foreach (var penetrant in Penetrants)
                penetrant.IsChanged = false;
        }

        /// <summary>
        /// The penetrants count as not changed by the user since a duplicate filled them in.
        /// </summary>
        public void ClearPenetrantIsChangedDuringDuplicateAction()
        {
            foreach (var penetrant in Penetrants)
                penetrant.IsChangedDuringDuplicateAction = false;
        }

        /// <summary>
        /// Empties what the user picked and typed; the offered lists stay.
        /// </summary>
        public override void ClearData()
        {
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
            IsAreTherePenetratingItems = null;
            IsInsulationCheck = null;
            IsSleeveCheck = null;
            IsOtherSleeveType = false;
            Penetrants.Clear();
        }

        #endregion
    }
}
