/*
 * Gathers image asset names into compile-time constants, so views name icons through one class
 * instead of repeating literal strings. Most values are SVG file names that include the extension.
 * Three name PNG files, and several have no extension at all, so each value is used exactly as
 * written. Many entries come in related sets, such as a plain and an Active variant or enabled and
 * disabled states, and a view that shows a change of state needs every constant in its set.
 * Because these are const fields, the compiler copies each value into the calling code, so
 * changing a value takes effect only when that code is rebuilt.
 */
using System.Collections.Generic;

namespace VelvaVan.Core.Constants
{
    public static class Images
    {
        public const string csLOGO                              = "Logo.svg";
        public const string csSEARCH                            = "Search.svg";
        public const string csVIEW_RESULTS                      = "ViewResults.svg";
        public const string csRESET                             = "Revert.svg";
        public const string csDELETE                            = "Delete.svg";
        public const string csCLOSE                             = "Close.svg";
        /// <summary>
        /// These four document-type icons are full SVG file names, unlike the extensionless short
        /// format names further down.
        /// </summary>
        public const string csPDF                               = "DocumentPdf.svg";
        public const string csWORD                              = "DocumentWord.svg";
        public const string csEXCEL                             = "DocumentExcel.svg";
        public const string csHTML                              = "DocumentScript.svg";
        public const string csARROW_RIGHT                       = "ArrowRight.svg";
        public const string csARROW_FORWARD                     = "ArrowForward.svg";
        public const string csCHECKMARK_BOLD                    = "CheckmarkBold.svg";
        /// <summary>
        /// The three step files follow their numeric suffix in order, and the third is bound to
        /// csProfessionalServices rather than to an upper-case name like the first two.
        /// </summary>
        public const string csFIND_SOLUTION_IMAGE               = "step1.svg";
        public const string csSOLUTION_IMAGE                    = "step2.svg";
        public const string csProfessionalServices              = "step3.svg";
        /// <summary>
        /// These three are the only bitmap entries in the class and name PNG files rather than SVG.
        /// </summary>
        public const string csDOT_IN_ACTIVE_IMAGE               = "Dotinactive.png";
        public const string csDOT_IMAGE                         = "Dot.png";
        public const string csCLOSE_IMAGE                       = "DeleteRed.png";
        /// <summary>
        /// Short format names with no extension, one per document or media kind, kept apart from
        /// the full SVG document icons above.
        /// </summary>
        public const string csPDF_IMAGE                         = "PDF";
        public const string csEXCEL_IMAGE                       = "Excel";
        public const string csWORD_IMAGE                        = "Word";
        public const string csPICTURE_IMAGE                     = "Pic";
        public const string csBCF_IMAGE                         = "BCF";
        public const string csDWG_IMAGE                         = "DWG";
        public const string csFILE_IMAGE                        = "File";
        public const string csHPJX_IMAGE                        = "HPJX";
        public const string csHTML_IMAGE                        = "HTML";
        public const string csIFC_IMAGE                         = "IFC";
        public const string csMSG_IMAGE                         = "MSG";
        public const string csNWC_IMAGE                         = "NWC";
        public const string csPPT_IMAGE                         = "PPT";
        public const string csVIDEO_IMAGE                       = "Video";
        public const string csSETTINGS_IMAGE                    = "Settings.svg";
        /// <summary>
        /// These two values carry no extension, unlike the SVG entries around them.
        /// </summary>
        public const string csDROP_DOWN                         = "dropdown";
        public const string csRED_CHECKMARK                     = "red_checkmark";
        public const string csNoSearchWifi                      = "nosearchwifi.svg";
        public const string csQuestion                          = "Question.svg";
        public const string csReviseEJ                          = "Revision.svg";
        public const string csEngineeringJudgement              = "EJ.svg";
        /// <summary>
        /// There are two no-image assets, this extensionless name and the SVG on the next line, and
        /// a caller picks the one that matches the form it loads.
        /// </summary>
        public const string csNoImage                           = "pic_no_image_270px";
        public const string csNoImageSVG                        = "noimage.svg";
        public const string csNoSolutions                       = "nosolutions.svg";
		public const string csGlobus                            = "globus.svg";
		public const string csNoSearchResults                   = "nosearchresults.svg";
        public const string csNoProfessionalServices            = "noprofessionalservices.svg";
        /// <summary>
        /// Sort and filter each have a plain file and an Active file, so showing both states of
        /// either control needs both constants of its pair.
        /// </summary>
        public const string csSortBy                            = "Sort.svg";
        public const string csSortByActive                      = "SortActive.svg";
        public const string csFilterBy                          = "Filter.svg";
        public const string csFilterByActive                    = "FilterActive.svg";
        /// <summary>
        /// The floating circle buttons share the FAB_ prefix in their file names: add, close and
        /// next.
        /// </summary>
        public const string csAddCircleButton                   = "FAB_Add.svg";
        public const string csCloseCircleButton                 = "FAB_Close.svg";
        public const string csNextCircleButton                  = "FAB_Next.svg";
        public const string csBeforeStartSettings               = "BeforeStartSettings.svg";
        public const string csAcceptEULA                        = "AcceptEULA.svg";
        public const string csProduct                           = "Product.svg";
        /// <summary>
        /// The file name is spelled Aproval while the constant is csApproval, and only the value
        /// names the asset.
        /// </summary>
        public const string csApproval                          = "Aproval.svg";
        public const string csNoInternetConnection              = "NoInternet.svg";
        /// <summary>
        /// There is one chevron per direction, and the back arrow on the following line uses its
        /// own ArrowBackward file.
        /// </summary>
        public const string csCHEVRON_UP                        = "ChevronUp.svg";
        public const string csCHEVRON_DOWN                      = "ChevronDown.svg";
        public const string csCHEVRON_LEFT                      = "ChevronLeft.svg";
        public const string csCHEVRON_RIGHT                     = "ChevronRight.svg";
        public const string csBACK                              = "ArrowBackward.svg";
        public const string csENVELOP                           = "Envelop.svg";
        public const string csBRIEFCASE                         = "Briefcase.svg";
        public const string csCONTACTCARD                       = "ContactCard.svg";
        public const string csEMPTYFOLDER                       = "EmptyFolder.svg";
        public const string csADD                               = "Add.svg";
        public const string csATTACHMENT                        = "Attachment.svg";
        public const string csPSMenu                            = "PSMenu";
        public const string csEDIT                              = "Edit.svg";
        public const string csLIST_EDIT                         = "ListEdit.svg";
        public const string csLIST                              = "List.svg";
        public const string csSendMessage                       = "SendMessage.svg";
        public const string csDocuments                         = "Document.svg";
        public const string csDownload                          = "Download.svg";
        /// <summary>
        /// This name begins with upper-case CS, and C# identifiers are case-sensitive, so
        /// references must use that exact casing.
        /// </summary>
        public const string CSDownloadWithoutSpacing            = "DownloadWithoutSpacing.svg";
        public const string csEllipsisMenu                      = "EllipsisMenu.svg";
        public const string csZoomIn                            = "zoomin.svg";
        public const string csZoomOut                           = "zoomout.svg";
        /// <summary>
        /// Grid and list layout icons, followed by a separate sort-by-name icon.
        /// </summary>
        public const string csGridTemplate                      = "grid.svg";
        public const string csListViewTemplate                  = "listview.svg";
        public const string csSortByName                        = "sortByName.svg";
        public const string csINFO                              = "Info.svg";
        public const string csINFORED                           = "InfoRed.svg";
        public const string csHINT                              = "hint.svg";
        public const string csLocation                          = "location.svg";
        public const string csHomeFSS                           = "homeFSS.svg";
        public const string csHome                              = "home.svg";
        /// <summary>
        /// Like csPSMenu above, these two values are extensionless names.
        /// </summary>
        public const string csAddSolutions                      = "search_for_solution_active";
        public const string csAddFSSystems                      = "addFSSystems";
        public const string csDiscussion                        = "discussion.svg";
        public const string csDirectSearch                      = "direct.svg";
        public const string csGuidedSearch                      = "guided.svg";
        public const string csDuplicate                         = "duplicate.svg";
        public const string csSync                              = "sync.svg";
        public const string csRequestReceived                   = "request_received.svg";
        /// <summary>
        /// csCustomValue and csFilledCustomValue form a pair for a custom value before and after it
        /// is filled, backed by mm.svg and check.svg.
        /// </summary>
        public const string csCustomValue                       = "mm.svg";
        public const string csFilledCustomValue                 = "check.svg";
        /// <summary>
        /// Checked and unchecked checkboxes each have a disabled variant, and a red checked variant
        /// exists with no unchecked or disabled counterpart.
        /// </summary>
        public const string csCheckboxChecked                   = "CheckboxChecked.svg";
        public const string csCheckboxCheckedRed                = "CheckboxCheckedRed.svg";
        public const string csCheckboxCheckedDisabled           = "CheckboxCheckedDisabled.svg";
        public const string csCheckboxUnchecked                 = "CheckboxUnchecked.svg";
        public const string csCheckboxUncheckedDisabled         = "CheckboxUncheckedDisabled.svg";
        /// <summary>
        /// The radio button entries cover all four combinations of selected or unselected with
        /// enabled or disabled.
        /// </summary>
        public const string csRadioButtonSelected               = "RadioButtonSelected.svg";
        public const string csRadioButtonSelectedDisabled       = "RadioButtonSelectedDisabled.svg";
        public const string csRadioButtonUnselected             = "RadioButtonUnselected.svg";
        public const string csRadioButtonUnselectedDisabled     = "RadioButtonUnselectedDisabled.svg";
    }
}
