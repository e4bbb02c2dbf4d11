/*
 * Builds resource names for the app's image files, each a fixed prefix followed by a file name,
 * and exposes them as public static fields. Every field gets its value once, during type
 * initialization, by passing a file name through GetFullResourceIconName. csBACK_IMAGE instead
 * returns a bare file name chosen per platform on each read, and csBACK_ICON wraps that choice in
 * the prefix. Fields are fixed no later than the first read of any of them, so the platform
 * service csBACK_IMAGE queries must be available by then, or csBACK_ICON keeps the non-iOS arrow
 * for the whole run.
 */
namespace VelvaVan.Core.Constants
{
    using System.Collections.Generic;
    using Pelvilix.Enums;
    using Pelvilix.Services;
    using Pelvilix.Services.Contracts;

    public static class Icons
    {
        public static string GetFullResourceIconName(string imageName)
        {
            return "resource://VelvaVan.UI.Resources.Images." + imageName;
        }

        /// <summary>
        /// Returns only a file name, without the resource prefix, and recomputes it on every read.
        /// The ?. chain yields null when DependencyService.Instance is null, and comparing that
        /// null with enPlatform.iOS is false, so with no service instance the result is
        /// "ArrowBackward.svg", the same as on any non-iOS platform. On iOS it is
        /// "ChevronLeft.svg", the same file used by csCHEVRON_LEFT_ICON.
        /// </summary>
        public static string csBACK_IMAGE => DependencyService.Instance?.Get<IEssentialsService>().DeviceRuntimePlatform == enPlatform.iOS ? "ChevronLeft.svg" : "ArrowBackward.svg";
        public static readonly string csSORT_BY_ICON = GetFullResourceIconName("Sort.svg");
        public static readonly string csSORT_BY_ACTIVE_ICON = GetFullResourceIconName("SortActive.svg");
        public static readonly string csFILTER_BY_ICON = GetFullResourceIconName("Filter.svg");
        public static readonly string csFILTER_BY_ACTIVE_ICON = GetFullResourceIconName("FilterActive.svg");
        public static readonly string csSETTING_ICON = GetFullResourceIconName("Settings.svg");
        public static readonly string csCHEVRON_UP_ICON = GetFullResourceIconName("ChevronUp.svg");
        public static readonly string csCHEVRON_DOWN_ICON = GetFullResourceIconName("ChevronDown.svg");
        public static readonly string csBACK_ICON = GetFullResourceIconName(csBACK_IMAGE);
        public static readonly string csCHEVRON_RIGHT_ICON = GetFullResourceIconName("ChevronRight.svg");
        public static readonly string csCHEVRON_LEFT_ICON = GetFullResourceIconName("ChevronLeft.svg");
        public static readonly string csSEARCH_ICON = GetFullResourceIconName("Search.svg");
        public static readonly string csVIEWRESULTS_ICON = GetFullResourceIconName("ViewResults.svg");
        public static readonly string csRESET_ICON = GetFullResourceIconName("Revert.svg");
        public static readonly string csDELETE_ICON = GetFullResourceIconName("Delete.svg");
        public static readonly string csCLOSE_ICON = GetFullResourceIconName("Close.svg");
        public static readonly string csPDF_ICON = GetFullResourceIconName("DocumentPdf.svg"); 
        public static readonly string csHTML_ICON = GetFullResourceIconName("DocumentScript.svg");
        public static readonly string csWORD_ICON = GetFullResourceIconName("DocumentWord.svg");
        public static readonly string csEXCEL_ICON = GetFullResourceIconName("DocumentExcel.svg");
        public static readonly string csARROW_RIGHT_ICON = GetFullResourceIconName("ArrowRight.svg");
        public static readonly string csLOGO_ICON = GetFullResourceIconName("Logo.svg");
        public static readonly string csCHECKMARK_BOLD_ICON = GetFullResourceIconName("CheckmarkBold.svg");
        public static readonly string csENVELOP_ICON = GetFullResourceIconName("Envelop.svg");
        public static readonly string csBRIEFCASE_ICON = GetFullResourceIconName("Briefcase.svg");
        public static readonly string csCONTACTCARD_ICON = GetFullResourceIconName("ContactCard.svg");
        public static readonly string csEMPTYFOLDER_ICON = GetFullResourceIconName("EmptyFolder.svg");
        public static readonly string csQUESTION_ICON = GetFullResourceIconName("Question.svg");
        public static readonly string csREVISE_ENGINEERING_JUDGEMENT_ICON = GetFullResourceIconName("Revision.svg");
        public static readonly string csENGINEERING_JUDGEMENT_ICON = GetFullResourceIconName("EJ.svg");
        public static readonly string csDOCUMENT_ICON = GetFullResourceIconName("Document.svg");
        public static readonly string csADD_ICON = GetFullResourceIconName("Add.svg");
        public static readonly string csATTACHMENT_ICON = GetFullResourceIconName("Attachment.svg");
        public static readonly string csSEND_MESSAGE_ICON = GetFullResourceIconName("SendMessage.svg");
        public static readonly string csDOWNLOAD_ICON = GetFullResourceIconName("Download.svg");
        public static readonly string csDOWNLOADWithoutSpacing_ICON = GetFullResourceIconName("DownloadWithoutSpacing.svg");
        /// <summary>
        /// Field names say CIRCLE_BUTTON while the files carry a FAB_ prefix; these are separate
        /// files from the plain Add.svg and Close.svg behind csADD_ICON and csCLOSE_ICON.
        /// </summary>
        public static readonly string csADD_CIRCLE_BUTTON_ICON = GetFullResourceIconName("FAB_Add.svg");
        public static readonly string csCLOSE_CIRCLE_BUTTON_ICON = GetFullResourceIconName("FAB_Close.svg");
        public static readonly string csNEXT_CIRCLE_BUTTON_ICON = GetFullResourceIconName("FAB_Next.svg");
        public static readonly string csPRODUCT_ICON = GetFullResourceIconName("Product.svg");
        /// <summary>
        /// Field and file names do not always share wording, so trace an image by its file name:
        /// this field loads "Aproval.svg", and csHINT_RED_ICON below loads "hint.svg".
        /// </summary>
        public static readonly string csAPPROVAL_ICON = GetFullResourceIconName("Aproval.svg");
        public static readonly string csELLIPSE_MENU_ICON = GetFullResourceIconName("EllipsisMenu.svg");
        public static readonly string csEDIT_ICON = GetFullResourceIconName("Edit.svg");
        public static readonly string csLIST_EDIT_ICON = GetFullResourceIconName("ListEdit.svg");
        public static readonly string csLIST_ICON = GetFullResourceIconName("List.svg");
        public static readonly string csNO_INTERNET_ICON = GetFullResourceIconName("NoInternet.svg");
        public static readonly string csARROW_FORWARD_ICON = GetFullResourceIconName("ArrowForward.svg");
        /// <summary>
        /// From here several fields drop the _ICON suffix and the file names turn lowercase; the
        /// prefix and concatenation are unchanged.
        /// </summary>
        public static readonly string csZoomIn = GetFullResourceIconName("zoomin.svg");
        public static readonly string csZoomOut = GetFullResourceIconName("zoomout.svg");
        public static readonly string csGridTemplate = GetFullResourceIconName("grid.svg");
        public static readonly string csListViewTemplate = GetFullResourceIconName("listview.svg");
        public static readonly string csSortByName = GetFullResourceIconName("sortByName.svg");  
        public static readonly string csINFO_ICON = GetFullResourceIconName("Info.svg");
        public static readonly string csINFO_RED_ICON = GetFullResourceIconName("InfoRed.svg");
        public static readonly string csHINT_RED_ICON = GetFullResourceIconName("hint.svg");
        public static readonly string csLOCATION_ICON = GetFullResourceIconName("location.svg");
        /// <summary>
        /// csHOME_ICON loads "homeFSS.svg" while csHOMEHNA_ICON loads "home.svg", so the plainer
        /// field name does not get the plainer file.
        /// </summary>
        public static readonly string csHOME_ICON = GetFullResourceIconName("homeFSS.svg");
        public static readonly string csHOMEHNA_ICON = GetFullResourceIconName("home.svg");
        public static readonly string csDISCUSSION_ICON = GetFullResourceIconName("discussion.svg");
        public static readonly string csDIRECT_SEARCH_ICON = GetFullResourceIconName("direct.svg");
        public static readonly string csGUIDED_SEARCH_ICON = GetFullResourceIconName("guided.svg");
        public static readonly string csDUPLICATE_ICON = GetFullResourceIconName("duplicate.svg");
        public static readonly string csSYNC_ICON = GetFullResourceIconName("sync.svg");
        /// <summary>
        /// The checkbox and the radio button each have four fields for checked or unchecked,
        /// enabled or disabled, and the checkbox adds a red checked variant; nothing derives one
        /// state from another, so callers pick the field.
        /// </summary>
        public static readonly string csCHECKED_CHECKBOX_ICON = GetFullResourceIconName("CheckboxChecked.svg");
        public static readonly string csCHECKED_CHECKBOX_RED_ICON = GetFullResourceIconName("CheckboxCheckedRed.svg");
        public static readonly string csUNCHECKED_CHECKBOX_ICON = GetFullResourceIconName("CheckboxUnchecked.svg");
        public static readonly string csCHECKED_DISABLED_CHECKBOX_ICON = GetFullResourceIconName("CheckboxCheckedDisabled.svg");
        public static readonly string csUNCHECKED_DISABLED_CHECKBOX_ICON = GetFullResourceIconName("CheckboxUncheckedDisabled.svg");
        public static readonly string csRADIOBUTTON_SELECTED_ICON = GetFullResourceIconName("RadioButtonSelected.svg");
        public static readonly string csRADIOBUTTON_UNSELECTED_ICON = GetFullResourceIconName("RadioButtonUnselected.svg");
        public static readonly string csRADIOBUTTON_SELECTED_DISABLED_ICON = GetFullResourceIconName("RadioButtonSelectedDisabled.svg");
        public static readonly string csRADIOBUTTON_UNSELECTED_DISABLED_ICON = GetFullResourceIconName("RadioButtonUnselectedDisabled.svg");
        /// <summary>
        /// These fields use a _RESOURCE_IMAGE suffix for larger illustrations but go through the
        /// same prefix as the icons.
        /// </summary>
        public static readonly string csACCEPT_EULA_RESOURCE_IMAGE = GetFullResourceIconName("AcceptEULA.svg");
        public static readonly string csBEFORE_START_SETTING_RESOURCE_IMAGE = GetFullResourceIconName("BeforeStartSettings.svg");
        public static readonly string csGLOBUS_RESOURCE_IMAGE = GetFullResourceIconName("globus.svg");
        public static readonly string csNO_PROFESSIONAL_SERVICE_RESOURCE_IMAGE = GetFullResourceIconName("noprofessionalservices.svg");
        public static readonly string csNO_SEARCH_RESULT_RESOURCE_IMAGE = GetFullResourceIconName("nosearchresults.svg");
        public static readonly string csNO_SEARCH_WIFI_RESOURCE_IMAGE = GetFullResourceIconName("nosearchwifi.svg");
        public static readonly string csNO_SOLUTIONS_RESOURCE_IMAGE = GetFullResourceIconName("nosolutions.svg");
        /// <summary>
        /// Three numbered step files back these fields in order: step1, step2, step3.
        /// </summary>
        public static readonly string csFIND_SOLUTION_RESOURCE_IMAGE = GetFullResourceIconName("step1.svg");
        public static readonly string csSOLUTION_RESOURCE_IMAGE = GetFullResourceIconName("step2.svg");
        public static readonly string csPROFESSIONAL_SERVICE_RESOURCE_IMAGE = GetFullResourceIconName("step3.svg");
        public static readonly string csREQUEST_RECEIVED_IMAGE = GetFullResourceIconName("request_received.svg");
        /// <summary>
        /// The custom value image and its filled counterpart load "mm.svg" and "check.svg", names
        /// that do not echo their fields.
        /// </summary>
        public static readonly string csCUSTOM_VALUE_RESOURCE_IMAGE = GetFullResourceIconName("mm.svg");
        public static readonly string csFILLED_CUSTOM_VALUE_RESOURCE_IMAGE = GetFullResourceIconName("check.svg");
    }
}
