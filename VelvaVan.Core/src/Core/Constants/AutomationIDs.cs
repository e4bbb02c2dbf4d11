/*
 * Holds a flat set of identifier strings, one public static field each, loosely grouped by screen:
 * search type and mode, result page controls, item text, asset management, project creation fields
 * and a block of EJ-prefixed entries. Nothing here reads or combines the values; the rest of the
 * program reaches them by field name. These are static readonly fields rather than const, so each
 * value is read from this class at runtime. Editing a value therefore reaches every user without
 * recompiling them, but the fields cannot be used as attribute arguments or switch case labels.
 */
namespace VelvaVan.Core.Constants
{
    public static class AutomationIDs
    {
        /// <summary>
        /// Most values are the field name with the cs prefix dropped, e.g. csSearchType_Search
        /// gives "SearchType_Search"; the exceptions marked below break that pattern, so check the
        /// value rather than inferring it from the name.
        /// </summary>
        public static readonly string csSearchType_Search = "SearchType_Search";
        public static readonly string csSearchType_Settings = "SearchType_Settings";
        public static readonly string csDirect = "Direct";
        public static readonly string csGuided = "Guided";
        public static readonly string csSearchType_Add_Solution = "SearchType_Add_Solution";
        public static readonly string csSearchType_Manage_Assets = "SearchType_Manage_Assets";
        /// <summary>
        /// This value and several nearby start with a lowercase letter while the field name does
        /// not; the string as written is the identifier, so copy it verbatim rather than rebuilding
        /// it from the field name.
        /// </summary>
        public static readonly string csSearch_Now = "search_Now";
        public static readonly string csStart_Over = "start_Over";
        public static readonly string csGuidedSearch_Back = "guidedSearch_Back";
        public static readonly string csResultpage_Sort = "resultpage_Sort";
        public static readonly string csResultpage_GridView = "resultpage_GridView";
        public static readonly string csResultpage_ListView = "resultpage_ListView";
        public static readonly string csResultpage_Filter = "resultpage_Filter";
        public static readonly string csTitleID = "TitleID";
        public static readonly string csSubTitleID = "SubTitleID";
        public static readonly string csItemDescriptionID = "ItemDescriptionID";
        public static readonly string csSave_Solutions = "Save_Solutions";
        public static readonly string csProject_Back = "project_Back";
        public static readonly string csSaveWithoutAssigningToASolution = "SaveWithoutAssigningToASolution";
        public static readonly string csAssetsManager_Solutions = "AssetsManager_Solutions";
        public static readonly string csAssetsManager_Projects = "AssetsManager_Projects";
        public static readonly string csAssetsManager_DiscardSelected = "AssetsManager_DiscardSelected";
        public static readonly string csAssetsManager_AssignSelected = "AssetsManager_AssignSelected";
        /// <summary>
        /// This field and cGSStepper carry a single c prefix instead of cs, but as with the others
        /// the prefix belongs only to the field name and their values carry none.
        /// </summary>
        public static readonly string cSelectUntitled = "SelectUntitled";
        public static readonly string csItemTitleID = "ItemTitleID";
        public static readonly string csItemSubDescriptionID = "ItemSubDescriptionID";
        public static readonly string csItemSubTitleID = "ItemSubTitleID";
        public static readonly string csSearch_Back = "Search_Back";
        public static readonly string csDirectSearch_TextBox = "DirectSearch_TextBox";
        public static readonly string csSkip = "Skip";
        public static readonly string csNext = "Next";
        /// <summary>
        /// The value does not follow the field name: csAdditionalFilter yields "ADF_ID".
        /// </summary>
        public static readonly string csAdditionalFilter = "ADF_ID";
        /// <summary>
        /// The only value ending in an underscore; keep that character when editing, since every
        /// user of the field receives the string exactly as written.
        /// </summary>
        public static readonly string csID = "ID_";
        public static readonly string csDelete = "Delete";
        public static readonly string csAssignTo = "AssignTo";
        public static readonly string csFilter = "Filter";
        /// <summary>
        /// Singular field name, plural value: csSetting gives "Settings".
        /// </summary>
        public static readonly string csSetting = "Settings";
        public static readonly string csSort = "Sort";
        public static readonly string csSelectProject = "SelectProject";
        public static readonly string csSearch_Projects = "Search_Projects";
        public static readonly string csCreateProjects = "CreateProjects";
        public static readonly string csOk = "Ok";
        public static readonly string csCancel = "Cancel";
        /// <summary>
        /// Unlike the others, this value keeps the cs prefix of its field name, giving
        /// "csPopupTitle".
        /// </summary>
        public static readonly string csPopupTitle = "csPopupTitle";
        public static readonly string csProjectAddress1 = "ProjectAddress1";
        public static readonly string csProjectAddress2 = "ProjectAddress2";
        public static readonly string csProjectCity = "ProjectCity";
        public static readonly string csProjectPostalCode = "ProjectPostalCode";
        public static readonly string csProjectState = "ProjectState";
        public static readonly string csProjectName = "ProjectName";
        public static readonly string csCountryDropDown = "CountryDropDown";
        public static readonly string csFirestopSelectorLabel = "FirestopSelectorLabel";
        public static readonly string csFirestopLabel = "FirestopLabel";
        public static readonly string cGSStepper = "GSStepper";
        public static readonly string csDirectSearchItemSelection = "DirectSearchItemSelection";
        public static readonly string csEJLRating = "EJLRating";
        public static readonly string csEJWRating = "EJWRating";
        public static readonly string csEJPipe = "EJPipe";
        public static readonly string csEJFirestopCustom = "EJFirestopCustom";
        public static readonly string csEJ50Pa = "EJ50Pa";
        public static readonly string csEJMovement = "EJMovement";
        public static readonly string csEJTRating = "EJTRating";
        public static readonly string csEJAttachDocument = "EJAttachDocument";
    }
}
