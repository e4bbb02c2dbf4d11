/*
 * Defines navigation route names as string constants. Each value comes from nameof, so every route
 * string is the constant's own identifier, and because C# requires the identifiers in a class to
 * differ, every route string is distinct. Renaming a constant therefore changes the route string
 * itself, while any place that still holds the old text as a literal would no longer match it.
 * Like all const fields, the values are copied into calling code when it is compiled.
 */
namespace VelvaVan.Core.Constants
{
    public static class NavigationRoutes
    {
        /// <summary>
        /// For example, this value is the text csDropDownPopupView with the cs prefix, not
        /// DropDownPopupView.
        /// </summary>
        public const string csDropDownPopupView                                 = nameof(csDropDownPopupView);
        public const string csDirectSearchView                                  = nameof(csDirectSearchView);
        public const string csGSView                                            = nameof(csGSView);
        public const string csSearchResultView                                  = nameof(csSearchResultView);
        public const string csSolutionDetailsView                               = nameof(csSolutionDetailsView);
        public const string csAddCurtainwallEJView                              = nameof(csAddCurtainwallEJView);
        public const string csUserSettingsView                                  = nameof(csUserSettingsView);
		public const string csAddPenetrationEJView                              = nameof(csAddPenetrationEJView);
		public const string csFirstView                                         = nameof(csFirstView);
        public const string csProfessionalServiceView                           = nameof(csProfessionalServiceView);
        public const string csSummaryProfessionalServiceView                    = nameof(csSummaryProfessionalServiceView);
        /// <summary>
        /// The suffixes vary: View, Page, UserDialog or PopUp, or none at all as in csManageAssets.
        /// A suffix is just part of the route string and is not checked anywhere in this class.
        /// </summary>
        public const string csSelectWorkflowRegionPage                          = nameof(csSelectWorkflowRegionPage);
        public const string csEULAPage                                          = nameof(csEULAPage);
        public const string csBeforeStartSettingsPage                           = nameof(csBeforeStartSettingsPage);
        public const string csSelectProjectUserDialog                           = nameof(csSelectProjectUserDialog);
        public const string csSelectActionUserDialog                            = nameof(csSelectActionUserDialog);
        public const string csFilterUserDialog                                  = nameof(csFilterUserDialog);
        public const string csCommentsPage                                      = nameof(csCommentsPage);
        public const string csDocumentsPage                                     = nameof(csDocumentsPage);
        public const string csLoadingPage                                       = nameof(csLoadingPage);
        public const string csReviewPage                                        = nameof(csReviewPage);
        public const string csSecondaryFiltersUserDialog                        = nameof(csSecondaryFiltersUserDialog);
        public const string csProductInfoPopUp                                  = nameof(csProductInfoPopUp);
        public const string csHomeView                                          = nameof(csHomeView);
        public const string csDocumentsCommentsView                             = nameof(csDocumentsCommentsView);
        public const string csCreateProjectView                                 = nameof(csCreateProjectView);
        /// <summary>
        /// With no suffix, this route string is simply csManageAssets.
        /// </summary>
        public const string csManageAssets                                      = nameof(csManageAssets);
        public const string csApplicationInitializationErrorPage                = nameof(csApplicationInitializationErrorPage);
        public const string csCCMSContactDetailsView                            = nameof(csCCMSContactDetailsView);
        public const string csDeleteUserDataView                                = nameof(csDeleteUserDataView);
    }
}
