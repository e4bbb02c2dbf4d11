/*
 * Holds the fixed translation keys the app passes to its text lookup. They sit in one static class
 * of string constants, plus a second class of prefixes for keys assembled at runtime. Nothing here
 * runs or keeps state. Each member is a public const, so the C# compiler copies its value into
 * every assembly that uses it, and a changed value only takes effect in code rebuilt against it.
 * Values come in three shapes: dotted paths, bare PascalCase names, and names that repeat the
 * cs-prefixed identifier. A key therefore can't be inferred from a constant's name and must be
 * read from its value. Several constants hold the same value, which ties their displayed text
 * together.
 */
namespace VelvaVan.Core.Constants
{
    /// <summary>
    /// Keys into the translation tables, not display text; changing a value breaks the lookup
    /// unless the table key changes with it. Some keys are dotted paths and others are bare names,
    /// so both forms must exist in the tables.
    /// </summary>
    public static class TranslationsConstants
    {
       

        /// <summary>
        /// The key sits under fs_cs, while csNotFound further down uses fs_s with the same
        /// not_found_page.not_found path, so these are two separate table entries that can hold
        /// different text.
        /// </summary>
        public const string NoGuidedSearchResultInfoLabel = "fs_cs.not_found_page.not_found";//"No results found";
        /// <summary>
        /// A bare key equal to the constant's own name, unlike the guided-search label above, which
        /// is dotted; the two no-result labels come from differently shaped entries.
        /// </summary>
        public const string NoDirectSearchResultInfoLabel = "NoDirectSearchResultInfoLabel";
        /// <summary>
        /// Same key as csHiltioffersLabel; both constants resolve to one text, so editing that
        /// translation changes both places.
        /// </summary>
        public const string EltezaOfferTestedSolutionLabel = "fs_cs.warning_disclaimer.message";

        /// <summary>
        /// Bare key, distinct from the dotted generic required key held by both csFieldIsRequired
        /// and csRequired: three constants, but only two table entries between them.
        /// </summary>
        public const string RequiredField = "RequiredField";

        /// <summary>
        /// The value reverses the name's word order, RequiredFRating giving FRatingRequired, so
        /// searching the tables for the constant's name finds nothing.
        /// </summary>
        public const string RequiredFRating = "FRatingRequired";
        /// <summary>
        /// These three keys equal their constant names letter for letter, so renaming the constant
        /// and changing the key are separate edits that must be kept in step by hand.
        /// </summary>
        public const string InsulationTypeRequired = "InsulationTypeRequired";
        public const string SleeveTypeRequired = "SleeveTypeRequired";
        public const string EmailRequired = "EmailRequired";
        /// <summary>
        /// Maps to the generic create-form email error key, not to a bare name like EmailRequired.
        /// </summary>
        public const string EmailIsInvaid = "ej.create.error.email_address";
        /// <summary>
        /// Sits beside the invalid-email key under ej.create.error, so both email errors come from
        /// one key family while EmailRequired stays a bare name.
        /// </summary>
        public const string EmailIsElteza = "ej.create.error.is_elteza_email";
        /// <summary>
        /// The key ends in generic.phone and shares the ej.create.error.generic path with the
        /// required-field key below, rather than having a phone-specific path.
        /// </summary>
        public const string csPhoneIsInvaid = "ej.create.error.generic.phone";
        public const string csFieldIsRequired = "ej.create.error.generic.required";
        /// <summary>
        /// Bare key in a group where the surrounding errors are mostly dotted paths.
        /// </summary>
        public const string MaximumValueIsInvalid = "MaximumValueIsInvalid";

        /// <summary>
        /// The key ends in t_rating_other_descr under rating_type, while csf_rating_other further
        /// down ends in rating_type.other; same sub-path, different entries.
        /// </summary>
        public const string TRatingOther = "ej.create.rating_type.t_rating_other_descr";
        /// <summary>
        /// Nested under sleeve_type, while SleeveOther on the next line sits directly under
        /// ej.create; the two sleeve keys are not siblings.
        /// </summary>
        public const string DescribeSleeveDetail = "ej.create.sleeve_type.other_details";
        public const string SleeveOther = "ej.create.sleeve_other";

        /// <summary>
        /// The key name does not match the meaning in the trailing comment; the text comes from
        /// whatever "error_moving" holds.
        /// </summary>
        public const string csSomethingWentWrong = "error_moving";//something-went-wrong

        /// <summary>
        /// Project and ProjectInfo share a trailing label but point at different keys, project and
        /// project_info, so their texts can diverge.
        /// </summary>
        public const string Project = "ej.create.project";//Project
        public const string ProjectInfo = "ej.create.project_info";//Project
        /// <summary>
        /// A single lowercase segment with no path; csStatusColon further down is a separate entry
        /// under project_page.solutions.
        /// </summary>
        public const string csStatus = "status";

        /// <summary>
        /// These keys drop the cs prefix from the identifier, e.g. csFilterNameAZ gives
        /// FilterNameAZ, unlike csTapTheButtonPlus below, which keeps it.
        /// </summary>
        public const string csFilterNameAZ = "FilterNameAZ";
        public const string csFilterNameZA = "FilterNameZA";
        public const string csDateCreated = "DateCreated";

        /// <summary>
        /// Sort and Reset are bare keys while Apply and Filter are dotted, so one group of
        /// sort/filter labels draws from two key shapes.
        /// </summary>
        public const string csSort = "Sort";
        public const string csReset = "Reset";
        public const string csApply = "wizard.apply";
        /// <summary>
        /// Joining csAdditionalFilterPrefix "fs_s.additional-filters." with "filter" yields exactly
        /// this value, which fs_s_additional_filters_filter also holds, so three routes reach one
        /// entry.
        /// </summary>
        public const string csFilter = "fs_s.additional-filters.filter";

        /// <summary>
        /// Ticket state keys are the shared prefix plus the state's text, e.g.
        /// "project_page.tickets.state.ej." + "Draft" gives this value; the suffix's capitalisation
        /// must match the table.
        /// </summary>
        public const string csDraft = "project_page.tickets.state.ej.Draft";
        /// <summary>
        /// The key contains a space, so it must be matched exactly, space included, against the
        /// table.
        /// </summary>
        public const string csInProcess = "project_page.tickets.state.ej.In Progress";
        /// <summary>
        /// The suffix is Complete, not Completed; csMarkdownComplete uses the same suffix under
        /// ej.markdown, so the two keys differ only in their prefix.
        /// </summary>
        public const string csCompleted = "project_page.tickets.state.ej.Complete";

        /// <summary>
        /// The error group shares details.error.; title and message are whole texts, while the
        /// three argument_ keys below are separate entries for the thing that failed.
        /// </summary>
        public const string csError = "details.error.title"; //Something went wrong
        public const string csSendingError = "details.error.message";
        /// <summary>
        /// The argument_comment, argument_document and argument_request keys keep an argument_ part
        /// that the constant names csComment, csDocument and csRequest leave out.
        /// </summary>
        public const string csComment = "details.error.argument_comment";
        public const string csDocument = "details.error.argument_document";
        public const string csRequest = "details.error.argument_request";

        /// <summary>
        /// Shares the "project_page.tickets.state.ej." prefix with the other ticket states; the
        /// suffix appears to carry the state name, spaces included.
        /// </summary>
        public const string csPendingInformation = "project_page.tickets.state.ej.Info Needed";
        /// <summary>
        /// The key is the identifier with the cs prefix dropped.
        /// </summary>
        public const string csSolutionAssignedToProject = "SolutionAssignedToProject";
        

        /// <summary>
        /// csEdit and csAssignLabel come from unrelated paths, details and assignment_modal;
        /// csAssignLabel's value equals assignment_modal_assign, so both show one text.
        /// </summary>
        public const string csEdit = "details.edit";//Edit
        public const string csAssignLabel = "assignment_modal.assign";//Assign

        /// <summary>
        /// The two remove labels use different keys, fs_s.remove and ej.buttons.mob_remove, and can
        /// carry different wording.
        /// </summary>
        public const string csRemove = "fs_s.remove";//Remove
        public const string csRemoveLabel = "ej.buttons.mob_remove";

        /// <summary>
        /// The key ends in services under dashboard.solutions_services; csProfServices uses
        /// fs_mobile.prof_services, a separate entry.
        /// </summary>
        public const string csProfessionalService = "dashboard.solutions_services.services";//Professional Services
        public const string csSummary = "ej.create.summary";
        public const string csRepeat = "ej.buttons.mob_repeat";
        
        public const string csDone = "ej.buttons.done";

        /// <summary>
        /// The add-another, caption and text keys are three separate entries; caption and text
        /// share the ej.buttons.add_ticket_ stem.
        /// </summary>
        public const string csAddAnotherEJ = "ej.create.mob_add_another_ej";
        public const string csNewEJRequest = "ej.buttons.add_ticket_caption";
        public const string csContinueRequestingNewEJs = "ej.buttons.add_ticket_text";
        
        /// <summary>
        /// The key repeats the identifier including its cs prefix; the constants up to
        /// csGoToManagedAssetsTab follow that shape.
        /// </summary>
        public const string csTapTheButtonPlus = "csTapTheButtonPlus";

        public const string csFindASolution = "csFindASolution";
        public const string csSelectGuidedSearch = "csSelectGuidedSearch";
        public const string csUnassignedSolutions = "csUnassignedSolutions";
        public const string csAssignedSolutions = "csAssignedSolutions";
        public const string csGoToManagedAssetsTab = "csGoToManagedAssetsTab";

        /// <summary>
        /// The three request-type labels live under services.tickets.; csEngineeringJudgement's
        /// value is the leading text of the revision key, so only an exact comparison tells the two
        /// apart.
        /// </summary>
        public const string csQuestion = "services.tickets.questions";// Questions
        public const string csRevisionEngineeringJudgement= "services.tickets.ej_revision";// Revision of Engineering Judgement
        public const string csEngineeringJudgement = "services.tickets.ej";// Engineering Judgement
        /// <summary>
        /// The request number and send-to labels sit under ej.create.
        /// </summary>
        public const string csEJNumber = "ej.create.ej_number";
        public const string csSendTo = "ej.create.submit_to"; //Your request will be sent to
        public const string csEJSubmitted = "ej.create.mob_ej_submitted";
        /// <summary>
        /// The success message for this request type is dotted while this failure message is bare;
        /// the question and revision pairs below are bare on both sides.
        /// </summary>
        public const string csEJNotSubmitted = "csEJNotSubmitted";
        public const string csQuestionSubmitted = "csQuestionSubmitted";
        public const string csQuestionNotSubmitted = "csQuestionNotSubmitted";
        public const string csEjRevisionSubmitted = "csEjRevisionSubmitted";
        public const string csEjRevisionNotSubmitted = "csEjRevisionNotSubmitted";

        /// <summary>
        /// Both connectivity keys repeat their identifiers exactly, spelling included, so the table
        /// entries must match them letter for letter.
        /// </summary>
        public const string csNoInternetConnection = "csNoInternetConnection";
        public const string csYouSeedInternetConnectionToUseSearch = "csYouSeedInternetConnectionToUseSearch";

        public const string csProceed = "details.proceed";
        
        /// <summary>
        /// Empty-list message and hint are bare keys named after their identifiers.
        /// </summary>
        public const string csNoProfessionalServicesRequests = "csNoProfessionalServicesRequests";
        public const string csTapButtonCreateRequest = "csTapButtonCreateRequest";

        /// <summary>
        /// Bare key equal to the identifier.
        /// </summary>
        public const string csInternalDBError = "csInternalDBError";

        /// <summary>
        /// Initial and Initial Request are separate entries; one value is the leading text of the
        /// other, so only exact comparison separates them.
        /// </summary>
        public const string csCancelled = "project_page.tickets.state.ej.Cancelled";
        public const string csInitial = "project_page.tickets.state.ej.Initial";
        public const string csInitialRequest = "project_page.tickets.state.ej.Initial Request";
        public const string csReceived = "project_page.tickets.state.ej.Received";
        public const string csArchived = "project_page.tickets.state.ej.Archived";

        /// <summary>
        /// The key contains a space; keep it verbatim.
        /// </summary>
        public const string csExternalError = "ej.state.External Error";
        /// <summary>
        /// Shares the External Error suffix with csExternalError but sits under ej.markdown instead
        /// of ej.state; the two are separate entries.
        /// </summary>
        public const string csExternalErrorMessage = "ej.markdown.External Error";

        //Buttons
        public const string csResend = "ej.buttons.resend";

        /// <summary>
        /// Reuses a key from the admin console's feature flag page for a general value label.
        /// </summary>
        public const string csValue = "admin_console.feature_flag_page.value";//Value

        public const string csRegion = "ej.create.region";//Regions
        public const string csCustomValue = "fs_cs.custom_value";//Custom value

        public const string csLogOut = "settings_menu.logout";//Log out
        public const string csCountry = "fs_s.company.label.country";
        /// <summary>
        /// The phone code label lives under ej.create, while csCountry comes from
        /// fs_s.company.label.
        /// </summary>
        public const string csCountryPhoneCode = "ej.create.country_phone_code";
        /// <summary>
        /// Bare key inside a group of otherwise dotted country and region labels.
        /// </summary>
        public const string csPleaseSelectCountry = "csPleaseSelectCountry";

        //Settings
        public const string csLanguage = "personal-settings.languages";
        /// <summary>
        /// The settings keys use a hyphenated personal-settings segment, so an underscore spelling
        /// would not match.
        /// </summary>
        public const string csTimezone = "personal-settings.timezone";
        public const string csUnits = "personal-settings.units";
        public const string csCurrency = "personal-settings.currency";

        /// <summary>
        /// Bare key equal to the identifier.
        /// </summary>
        public const string csOperationWasNotCompleted = "csOperationWasNotCompleted";

        //triangle popup Labels

        public const string csAccept = "wizard.accept";//Accept
        /// <summary>
        /// Most of the legal popup keys are bare identifiers; only csAccept and csPrivacyPolicy
        /// point at dotted paths.
        /// </summary>
        public const string csAcceptEULAText = "csAcceptEULAText";
        public const string csSeeThe = "csSeeThe";
        public const string csEULA = "csEULA"; 
        public const string csPrivacyPolicyDocument = "csPrivacyPolicyDocument";
        /// <summary>
        /// Same key as csPrivacypolicyLabel.
        /// </summary>
        public const string csPrivacyPolicy = "settings_menu.policy";//Privacy Policy
        public const string csTermsOfUse = "csTermsOfUse";


        /// <summary>
        /// Despite the email wording in the name, the key lives under validate_user.
        /// </summary>
        public const string csEmailNotRecognizedUser = "validate_user.invalid_user";
        /// <summary>
        /// The bare key here and the dotted csEJInfomationLabel are separate entries; both keep the
        /// Infomation spelling of the name.
        /// </summary>
        public const string csInfomationLabel = "InfomationLabel";
        public const string csEJInfomationLabel = "ej.create.mob_information";
        public const string csLogoutConfirmationLabel = "LogoutConfirmationLabel";

        /// <summary>
        /// New-solution names, empty-project messages and the unassigned label each come from a
        /// different page's path.
        /// </summary>
        public const string csNewSolutionLabel = "add_solution_panel.default_name";
        public const string csNoProjectsAvailableLabel = "dashboard.projects-navigation.empty-project-list";
        public const string csTapOnAddButtonToCreateProject = "csTapOnAddButtonToCreateProject";
        public const string csUnassignedLabel = "fs_s.dashboard.unassigned";
        /// <summary>
        /// The snake_case names mirror their keys with dots and hyphens turned to underscores, e.g.
        /// assignment_modal.add_project becomes assignment_modal_add_project; each duplicates a
        /// cs-prefixed constant's value.
        /// </summary>
        public const string assignment_modal_add_project = "assignment_modal.add_project";
        public const string assignment_modal_assign = "assignment_modal.assign";
        public const string dashboard_projects_navigation_modals_cancel = "dashboard.projects-navigation.modals.cancel";
        public const string fs_s_additional_filters_filter = "fs_s.additional-filters.filter";

        

        /// <summary>
        /// The solution selection and delete prompts are bare, while the removal confirmation is
        /// dotted under fs_mobile.
        /// </summary>
        public const string csPleaseSelectSolutionLabel = "PleaseSelectSolutionLabel";
        public const string csDoyouwanttodeleteSolutionLabel = "DoyouwanttodeleteSolutionLabel";
        public const string csSolutionHasBeenRemoved = "fs_mobile.solution_removed";

        /// <summary>
        /// The document dialog's cancel and select buttons come from ej.buttons mob_ keys, not the
        /// shared modal keys.
        /// </summary>
        public const string csCancelDocument = "ej.buttons.mob_cancel";
        public const string csSelectDocument = "ej.buttons.mob_select";
       
        /// <summary>
        /// Holds the same value as dashboard_projects_navigation_modals_cancel, so editing that
        /// entry changes both.
        /// </summary>
        public const string csCancelLabel = "dashboard.projects-navigation.modals.cancel";

        /// <summary>
        /// The two back labels use different keys and can show different text.
        /// </summary>
        public const string csBackLabel = "assignment_modal.back";
        public const string csEJBackLabel = "ej.buttons.mob_back";
        
        /// <summary>
        /// Yes and No come from sharing.modal and Delete from solution_details, even where they
        /// appear in one dialog.
        /// </summary>
        public const string csDeleteLabel = "solution_details.delete";
        public const string csYesLabel = "sharing.modal.yes";
        public const string csNoLabel = "sharing.modal.no";
        public const string csSelectLabel = "user_lookup_modal.select";

        /// <summary>
        /// Two save labels with different keys: solution details and the request form.
        /// </summary>
        public const string csSaveLabel = "fs_s.solution_details.modal_buttons.save";
        public const string csSaveRequest = "ej.buttons.mob_save";

        public const string csNextLabel = "ej.buttons.next";

        /// <summary>
        /// Bare keys; the Label suffix is part of the key text.
        /// </summary>
        public const string csPleaseSelectSolutionDiscardLabel = "PleaseSelectSolutionDiscardLabel";

        public const string csPleaseselectfromLabel = "PleaseselectfromLabel";
        /// <summary>
        /// Approval and attachment labels share fs_s.application.
        /// </summary>
        public const string csApprovalLabel = "fs_s.application.approval";
        public const string csApprovalAttachmentLabel = "fs_s.application.attachment";
        public const string csPressagainLabel = "PressagainLabel";
        /// <summary>
        /// Dotted under fs_mobile, unlike most bare keys nearby.
        /// </summary>
        public const string csNetworkIssueOccured = "fs_mobile.network_issue";

        /// <summary>
        /// These keys drop the cs prefix, except csAddFSSystems, which keeps it.
        /// </summary>
        public const string csAddLabel = "AddLabel";
        public const string csAddFSSystems = "csAddFSSystems";
        public const string csFavoritesLabel = "FavoritesLabel";

        /// <summary>
        /// The three PDF labels are bare keys ending in Label.
        /// </summary>
        public const string csApprovalPDFLabel = "ApprovalPDFLabel";
        public const string csTypicalPDFLabel = "TypicalPDFLabel";
        public const string csPdfcontentLabel = "PdfcontentLabel";
        /// <summary>
        /// Same key as EltezaOfferTestedSolutionLabel.
        /// </summary>
        public const string csHiltioffersLabel = "fs_cs.warning_disclaimer.message";

        /// <summary>
        /// The key is the identifier without cs.
        /// </summary>
        public const string csSelectValue = "SelectValue";

        //Fields
        public const string csApplicationTypelabel = "ej.create.application_type";
        /// <summary>
        /// The rating field labels share ej.create, while the other-rating option sits deeper,
        /// under rating_type.
        /// </summary>
        public const string cs_rating = "ej.create.rating";
        public const string csf_rating = "ej.create.f_rating";
        public const string csf_rating_other = "ej.create.rating_type.other";
        public const string cst_rating = "ej.create.t_rating";
        public const string csl_rating = "ej.create.l_rating";
        /// <summary>
        /// The _2 suffix is part of the key and must be kept as written.
        /// </summary>
        public const string csPenetrationType = "ej.create.penetration_type_2";
        /// <summary>
        /// The key path says category, not type; keep it as is.
        /// </summary>
        public const string cspenetrant_type = "ej.create.penetrant.category";//Penetrating item type*
        /// <summary>
        /// The other-assembly and other-joint labels are separate entries from the minimum
        /// thickness label.
        /// </summary>
        public const string csMinimumassemblythicknessLabel = "ej.create.min_assembly_thickness";//Minimum assembly thickness
        public const string csOtherAssemblyLabel = "ej.create.other_assembly_thickness";
        public const string csOtherJointLabel = "ej.create.other_joint";
        /// <summary>
        /// The penetrant category options share ej.create.penetrant.; csstructural maps to
        /// mechanical_support, so go by the value, not the name.
        /// </summary>
        public const string csmetallic_pipe = "ej.create.penetrant.metallic"; //Metallic
        public const string csnon_metallic_pipe = "ej.create.penetrant.non_metallic"; //Non metallic
        public const string csduct = "ej.create.penetrant.duct"; //Duct
        public const string csstructural = "ej.create.penetrant.mechanical_support"; //Multiple item of mix types / Structural support
        public const string csInsulation = "ej.create.insulation"; //Insulation
        /// <summary>
        /// A bare key in an otherwise dotted field group.
        /// </summary>
        public const string csQuantityLabel = "QuantityLabel"; //Quantity
        public const string csSleeveLabel = "ej.create.sleeve"; //Sleeve
        /// <summary>
        /// The sleeve type label is nested under sleeve_type, csSleeveLabel is one level up, and
        /// SleeveTypeRequired is bare: three shapes for one field.
        /// </summary>
        public const string cssleeve_type = "ej.create.sleeve_type.sleeve"; //Sleeve type
        public const string csSleeveExtensionBeyondAssembly = "ej.create.sleeve_extension_beyond_assembly";
        public const string csDesiredfirestopoption1Label = "ej.create.desired_firestop_one"; //Desired firestop option 1
        public const string csDesiredfirestopoption2Label = "ej.create.desired_firestop_two";//Desired firestop option 2
        public const string csCommentsLabel = "ej.create.comments";//Comments
        public const string csMovementLabel = "ej.create.movement";//Movement
        /// <summary>
        /// The curtain wall and joint-width field labels use distinct ej.create keys.
        /// </summary>
        public const string cscurtain_wall_type = "ej.create.curtain_wall_type"; //Curtain wall attributes
        public const string csMaximumJointWidthLabel = "ej.create.max_joint_width";    //Maximum joint width
        public const string csAretherepenetratingitemstoconsiderLabel = "ej.create.are_there_penetrating_items"; //Are there penetrating items to consider?                                                                                                           
        /// <summary>
        /// The vertical-joint question key is separate from the horizontal and vertical assembly
        /// type labels below.
        /// </summary>
        public const string csIsVerticalAssemblyJoint = "ej.create.is_vertical_assembly_joint";

        /// <summary>
        /// The document removal title and its confirmation text are separate mob_ entries.
        /// </summary>
        public const string csRemoveDocumentLabel = "ej.create.mob_remove_document";//Remove document
        public const string csAreYouSureRemoveDocument = "ej.create.mob_are_you_sure_remove_document";//Are you sure you want to remove document
        public const string csContactInformation = "ej.create.mob_contact_information";


        //Sections
        public const string csAssemblyDetails = "ej.create.assembly_details";
        /// <summary>
        /// The section headers share ej.create.; the placeholder keys carry a _placeholder suffix
        /// and are separate from their section's label.
        /// </summary>
        public const string csRatings = "ej.create.ratings";
        /// <summary>
        /// The key's wording differs from the constant's name; read the value rather than the name.
        /// </summary>
        public const string csRatingsOther = "ej.create.endoshield_rating_type_other_descr";
        public const string csAddNote = "ej.create.add_note_placeholder";
        public const string csApplicationDetails = "ej.create.application_details";//Application Details
        public const string csAdditionalDetails = "ej.create.additional_attributes";//Additional details
        public const string csPenetrationDetails = "ej.create.penetration_details";//Penetration Details
        public const string csJointDetails = "ej.create.joint_details"; //Joint Details
        public const string csCurtainWallDetails = "ej.create.curtain_wall_details";
        public const string csAdditionalComments = "ej.create.additional_comments"; //Additional Comments
        public const string csAdditionalCommentsPlaceholder = "ej.create.additional_comments_placeholder";

        /// <summary>
        /// The requester and contact fields use ej.create keys, separate from the project-creation
        /// contact keys further down.
        /// </summary>
        public const string csRequester = "ej.create.requester";//Requester
        public const string csContactPerson = "ej.create.contact_person"; //Contact person
        public const string csContactEmail = "ej.create.contact_email";//Contact Email
        public const string csContactPhone = "ej.create.contact_phone";//Contact Phone

        /// <summary>
        /// Both labels share a trailing comment but end in _penetrant and _joint, two separate
        /// entries.
        /// </summary>
        public const string csPenetrationAccessibility = "ej.create.access_for_installation_penetrant";//Access for installation
        public const string csJointAccessibility = "ej.create.access_for_installation_joint";//Access for installation
        public const string csjoint_type = "ej.create.joint_type"; //Joint type
        /// <summary>
        /// Same key as csHorizontalAssembly; both show the same text.
        /// </summary>
        public const string csfloor_or_ceiling_assembly = "ej.create.horizontal_assembly_joints";
        /// <summary>
        /// The one and two variants share a trailing comment but use separate keys, so each can
        /// carry its own text.
        /// </summary>
        public const string csHorizontalAssembly1 = "ej.create.horizontal_assembly_joints_one"; //Floor or  ceiling  joint assembly type*
        public const string csHorizontalAssembly2 = "ej.create.horizontal_assembly_joints_two";//Floor or  ceiling  joint assembly type*
        public const string cswall_assembly = "ej.create.vertical_assembly_joint"; //Wall assembly type*
        /// <summary>
        /// Same one/two split as the horizontal pair, under vertical_assembly_joint.
        /// </summary>
        public const string csVerticalAssembly1 = "ej.create.vertical_assembly_joint_one"; //Wall assembly type*
        public const string csVerticalAssembly2 = "ej.create.vertical_assembly_joint_two";//Wall assembly type*

        /// <summary>
        /// The review step name lives under ej.steps, the submit button under ej.buttons.
        /// </summary>
        public const string csReviewSubmit = "ej.steps.review_submit.name";
        public const string csSubmit = "ej.buttons.submit";
        public const string csPrivacypolicyLabel = "settings_menu.policy";
        /// <summary>
        /// Bare key ending in Label.
        /// </summary>
        public const string csDatarightsLabel = "DatarightsLabel";

        /// <summary>
        /// Upload and photo buttons use mob_ keys under ej.buttons.
        /// </summary>
        public const string csUploadFile = "ej.buttons.mob_upload_file";//Upload File
        public const string csUploadPhoto = "ej.buttons.mob_upload_photo";//Upload Photo
        public const string csTakePhotoLabel = "ej.buttons.mob_take_photo";//Take photo
        /// <summary>
        /// Dotted under ej.create, while the size and extension errors below are bare keys.
        /// </summary>
        public const string csErrorDatalengthLabel = "ej.create.mob_error_datalength";//File name is too long.Please rename it and try again
        /// <summary>
        /// Bare key; the limit in the trailing text lives in the table entry, not in this constant.
        /// </summary>
        public const string csErrorAllDocSizeLabel = "ErrorAllDocSizeLabel";//Sum of files can't be bigger than 5MB
        /// <summary>
        /// The duplication error lives outside the ej.create path used by the neighbouring file
        /// errors.
        /// </summary>
        public const string csErrorFileDuplication = "carina_document.error_duplication";//File with the same name has been already uploaded.Please rename it and try again
        /// <summary>
        /// The key keeps the Extention spelling of the identifier.
        /// </summary>
        public const string csExtentionLabel = "ExtentionLabel";//File extension is not acceptable.Please select another file
        /// <summary>
        /// The camera and continue messages are bare keys ending in Label.
        /// </summary>
        public const string csCannotcontinueLabel = "CannotcontinueLabel";//Cannot continue
        public const string csNoCameraLabel = "NoCameraLabel";//No Camera
        public const string csNocameraavailableLabel = "NocameraavailableLabel";//Camera isn't available
        /// <summary>
        /// The key equals the identifier, cs included.
        /// </summary>
        public const string csOK = "csOK";

        public const string csFireStopSelectorLabel = "fs_cs.dashboard.fire_protection";

        /// <summary>
        /// csAttachments holds the bare AttachmentsLabel key while csAttachmentsLabel holds a
        /// dotted key, so the Label suffix in a name doesn't predict the key's shape.
        /// </summary>
        public const string csAttachments = "AttachmentsLabel";
        public const string csAttachmentsLabel = "ej.create.mob_attachments";
        public const string csAddMoreLabel = "ej.buttons.mob_add_more";
        
        public const string csCommentsRequired = "csCommentsRequired";
        public const string csTypeAMessage = "csTypeAMessage";

        public const string csReview = "ej.buttons.review";

        public const string csPreviousSearchResults = "csPreviousSearchResults";

        //Fields section
        public const string csMethodForAddressingSpandrel = "ej.create.spandrel_addressing_method"; //Method for addressing spandrel*
        /// <summary>
        /// Same key as csfloor_or_ceiling_assembly.
        /// </summary>
        public const string csHorizontalAssembly = "ej.create.horizontal_assembly_joints"; //Horizontal assembly type*
        /// <summary>
        /// Bare key amid dotted field keys.
        /// </summary>
        public const string csValueIsInvalid = "csValueIsInvalid";
        public const string csWRating = "ej.create.w_rating"; //W-Rating
        /// <summary>
        /// Shares the movement trailing text with csMovementLabel, but pipe_movement and movement
        /// are separate entries.
        /// </summary>
        public const string csPipeMovement = "ej.create.pipe_movement"; //Movement
        /// <summary>
        /// Same key as csFcdEndoShieldAdditionalAttributes.
        /// </summary>
        public const string csFCD = "ej.create.fcd"; //FCD
        /// <summary>
        /// The key starts with a digit segment, 50_pa, and must be kept as written.
        /// </summary>
        public const string cs50PA = "ej.create.50_pa"; //Opposite Side Pressurized
        /// <summary>
        /// The Transom names map to upper_floor and lower_floor keys; go by the value.
        /// </summary>
        public const string csHeightUpperTransom = "ej.create.height_upper_floor"; //Height - Upper floor
        public const string csHeightLowerTransom = "ej.create.height_lower_floor"; //Height - Lower floor
        /// <summary>
        /// csDocumentsComments is bare while csDocuments is dotted.
        /// </summary>
        public const string csDocumentsComments = "csDocumentsComments";
        public const string csDocuments = "ej.buttons.mob_documents";//Documents
        public const string csJointPenetratingItemsDescription = "ej.create.joint_penetrating_items_description"; //Description of joint penetrating items
        public const string csTypeExteriorFacade = "ej.create.type_exterior_facade"; //Type of exterior facade
        /// <summary>
        /// Same key as csJointOtherDescription.
        /// </summary>
        public const string csDescribeJointCondition = "ej.create.curtain_wall_descr"; //Description of joint condition


        /// <summary>
        /// The opening labels mix opening_type.title with size_opening and diameter_opening, so no
        /// single opening prefix covers them.
        /// </summary>
        public const string csOpeningTypeLabel = "ej.create.opening_type.title"; //Opening Type
        public const string csOpeningSize = "ej.create.size_opening"; //Opening Size
        public const string csOpeningDiameter = "ej.create.diameter_opening";//Opening diameter
        public const string csBarrierType = "ej.create.barrier_type_penetrations";//Barrier type
        public const string csStudWidth = "ej.create.stud_width";//Stud width

        /// <summary>
        /// Percent-fill and penetrant size keys sit flat under ej.create.
        /// </summary>
        public const string csPercentCableFill = "ej.create.percent_cable_fill";//Circumscribed cable bundle percent fill
        public const string csMinSizePenetrant = "ej.create.min_penetrant_size";//Minimum penetrant size
        public const string csMaxSizePenetrant = "ej.create.max_penetrant_size";//Maximum penetrant size
        public const string csMinimumAnnularSpace = "ej.create.min_annular_space";//Minimum annular space
        public const string csMaximumAnnularSpace = "ej.create.max_annular_space";//Maximum annular space

        /// <summary>
        /// The Opening variants share trailing text with the two annular space labels above but use
        /// separate keys ending in _opening.
        /// </summary>
        public const string csMinimumAnnularSpaceOpening = "ej.create.min_annular_space_opening";//Minimum annular space
        public const string csMaximumAnnularSpaceOpening = "ej.create.max_annular_space_opening";//Maximum annular space

        /// <summary>
        /// The key repeats insulation_type as a path segment and its last name.
        /// </summary>
        public const string csInsulationType = "ej.create.insulation_type.insulation_type";//Insulation type

        public const string csMaximumInsulationThickness = "ej.create.max_insulation_thickness"; //Maximum insulation thickness
        /// <summary>
        /// The tooltip key ends in _comment_tooltip although the constant is named as a
        /// description.
        /// </summary>
        public const string csMultiplePenetratsDescription = "ej.create.multiple_penetrations_comment_tooltip"; //Multiple penetrations – as configured – from within one metal jacket?
        /// <summary>
        /// Reuses the curtain wall description key, so the label shows that text.
        /// </summary>
        public const string csJointOtherDescription = "ej.create.curtain_wall_descr"; //Joint type: please describe

        /// <summary>
        /// Same key as csFieldIsRequired.
        /// </summary>
        public const string csRequired = "ej.create.error.generic.required";//This field is required

        /// <summary>
        /// additional_details differs from csAdditionalDetails, which maps to
        /// additional_attributes.
        /// </summary>
        public const string csAdditionalDetailsLabel = "ej.create.additional_details";

        /// <summary>
        /// The created label lives under solution, while the next key is bare.
        /// </summary>
        public const string csCreated = "solution.created";//Created
        public const string csProfessionalServiceCanNotBeOpened = "csProfessionalServiceCanNotBeOpened";

        public const string csSettings = "settings_menu.settings";// Settings
        /// <summary>
        /// Bare key next to the dotted settings label.
        /// </summary>
        public const string csMaybeLater = "csMaybeLater";

        /// <summary>
        /// A bare lowercase unit key.
        /// </summary>
        public const string csMillimeter = "millimeter";

        /// <summary>
        /// csTYPICALLabel and csTypical use different keys, typical_system and typical.
        /// </summary>
        public const string csTYPICALLabel = "fs_s.typical_system";
        public const string csTypical = "fs_s.typical";//Typical
        public const string csNotFound = "fs_s.not_found_page.not_found";//No solutions were found
        public const string csNotFoundContactText = "fs_s.not_found_page.contact_text";//You can receive technical assistance to find solutions by
        /// <summary>
        /// The not-found page keys share fs_s.not_found_page.; send_email_text and send_email are
        /// separate entries.
        /// </summary>
        public const string csNotFoundSendEmailText = "fs_s.not_found_page.send_email_text";
        public const string csNotFoundSendEmail = "fs_s.not_found_page.send_email";//sending an email;
        public const string csNotFoundCreateEj = "fs_s.not_found_page.ej_button";//creating an Engineering Judgement request
        public const string csNotFoundHNAdescription = "fs_s.not_found_page.description";

        /// <summary>
        /// A bare snake_case key with no path.
        /// </summary>
        public const string csSecondaryProducts = "secondary_products";


        /// <summary>
        /// The markdown status keys share ej.markdown. with the status text as suffix, spaces
        /// included; In Review appears only in this family.
        /// </summary>
        public const string csMarkdownCancelled = "ej.markdown.Cancelled";//Request cancelled
        public const string csMarkdownComplete = "ej.markdown.Complete";//Completed
        public const string csMarkdownInReview = "ej.markdown.In Review";// In Review
        public const string csMarkdownInProgress = "ej.markdown.In Progress";//"In Progress"
        /// <summary>
        /// Result and Results are separate entries.
        /// </summary>
        public const string csMarkdownResult = "ej.markdown.Result";
        public const string csMarkdownResults = "ej.markdown.Results";
        public const string csMarkdownReceived = "ej.markdown.Received";
        public const string csMarkdownInfoNeeded = "ej.markdown.Info Needed";


        /// <summary>
        /// System trade and UL labels share the application path.
        /// </summary>
        public const string csSystemTrade = "application.system_trade";
        public const string csSystemUL = "application.system_ul";
        /// <summary>
        /// Same key as csEndoShieldApplicationDetails.
        /// </summary>
        public const string csEndoShieldDetails = "ej.create.endo_shield_application";
        public const string csEndoShieldApplicationDetails = "ej.create.endo_shield_application";
        /// <summary>
        /// Same key as csServiceItem.
        /// </summary>
        public const string csServiceItemEndoShieldDetails = "ej.create.service_item";
        /// <summary>
        /// The minimum and maximum size keys extend the service_item stem with _minimum_size and
        /// _maximum_size.
        /// </summary>
        public const string csServiceItemMinimumSizeEndoShieldDetails = "ej.create.service_item_minimum_size";
        public const string csServiceItemMaximumSizeEndoShieldDetails = "ej.create.service_item_maximum_size";
        public const string csFcdEndoShieldAdditionalAttributes = "ej.create.fcd";
        /// <summary>
        /// A hint key directly under ej.create.
        /// </summary>
        public const string csCanadaHint = "ej.create.canada_hint";
        public const string csMultipleServiceItemsWrappingTogetherEndoShieldAdditionalAttributes = "ej.create.multiple_service_items_wrapping_together";
        /// <summary>
        /// Each wrapping and not-wrapped attribute has its own _hint entry beside it.
        /// </summary>
        public const string csMultipleServiceItemsWrappingTogetherHintEndoShieldAdditionalAttributes = "ej.create.multiple_service_items_wrapping_together_hint";
        public const string csServiceItemsNotWrappedEndoShieldAdditionalAttributes = "ej.create.service_items_not_wrapped";
        public const string csServiceItemsNotWrappedHintEndoShieldAdditionalAttributes = "ej.create.service_items_not_wrapped_hint";
        public const string csOtherServiceItemTypes = "ej.create.service_item_types.other";
        public const string csOtherEndoShieldApplicationDetails = "ej.create.endo_shield_application_type.other";
        /// <summary>
        /// The last segment, otherDescription, is camelCase, unlike the snake_case segments around
        /// it.
        /// </summary>
        public const string csOtherDescriptionServiceItemTypes = "ej.create.service_item_types.otherDescription";
        public const string csOtherDescriptionEndoShield = "ej.create.endo_shield_application_type.describe_other";
        /// <summary>
        /// Dimension, multiple-item and coating fields each pair a label with a _placeholder or
        /// _hint entry.
        /// </summary>
        public const string csServiceItemDimensions = "ej.create.service_item_dimensions";
        public const string csServiceItemDimensionsPlaceholder = "ej.create.service_item_dimensions_placeholder";
        public const string csMultipleServiceItemDetails = "ej.create.multiple_service_item_details";
        public const string csMultipleServiceItemDetailsHint = "ej.create.multiple_service_item_details_hint";
        public const string csUnableToFullyCoatServiceItem = "ej.create.unable_to_fully_coat_service_item";
        public const string csUnableToFullyCoatServiceItemHint = "ej.create.unable_to_fully_coat_service_item_hint";
        public const string csProductDetails = "ej.create.product_details";

        public const string csServiceItem = "ej.create.service_item";
        /// <summary>
        /// The generic other option and the other-detail fields live directly under ej.create,
        /// apart from the service_item_types.other key above.
        /// </summary>
        public const string csOther = "ej.create.other";
        public const string csOtherApplicationDetails = "ej.create.other_application_details";
        public const string csOtherApplicationDetailsPlaceholder = "ej.create.other_application_details_placeholder";
        public const string csOtherServiceItem = "ej.create.other_service_item";
        public const string csOtherServiceItemPlaceholder = "ej.create.other_service_item_placeholder";
        /// <summary>
        /// Separate from csRatingsOther and the rating_type other keys.
        /// </summary>
        public const string csOtherRating = "ej.create.other_rating";

        /// <summary>
        /// The restricted-access modal texts are bare keys equal to their identifiers; the Hol
        /// variants each have their own entry.
        /// </summary>
        public const string csRestrictAccessModalTitle = "csRestrictAccessModalTitle";
        public const string csRestrictAccessModalLogout = "csRestrictAccessModalLogout";
        public const string csRestrictAccessModalParagraph = "csRestrictAccessModalParagraph";
        public const string csRestrictAccessModalHolUs = "csRestrictAccessModalHolUs";
        public const string csRestrictAccessModalHolCanada = "csRestrictAccessModalHolCanada";
        public const string csRestrictAccessModalHolGermany = "csRestrictAccessModalHolGermany";
        public const string csRestrictAccessModalHolOther = "csRestrictAccessModalHolOther";

        /// <summary>
        /// Bare keys equal to their identifiers.
        /// </summary>
        public const string csPleaseVisitPlatformPhone = "csPleaseVisitPlatformPhone";
        public const string csPleaseVisit = "csPleaseVisit";
        public const string csToCreateProject = "csToCreateProject";

        /// <summary>
        /// The status-with-colon label comes from project_page.solutions, separate from csStatus.
        /// </summary>
        public const string csStatusColon = "project_page.solutions.status";
        public const string csSaveSolutions = "fs_s.dashboard.save_solutions";
        /// <summary>
        /// Assign and save-without-assign are bare, while the save-solutions label is dotted.
        /// </summary>
        public const string csAssignToProject = "csAssignToProject";
        public const string csSaveWithoutAssign = "csSaveWithoutAssign";
        /// <summary>
        /// Mixes shapes: a dotted fs_mobile path followed by a cs-prefixed name.
        /// </summary>
        public const string csSolutionWillSaveInManageAssets = "fs_mobile.csSolutionsToUntitledProject";
        public const string csUntitled = "fs_mobile.csUntitled";


        /// <summary>
        /// The closed comments label comes from comment_block.disabled_title.
        /// </summary>
        public const string csClosedCommentsAndDocuments = "comment_block.disabled_title";

        /// <summary>
        /// The sort option keys are bare identifiers.
        /// </summary>
        public const string csSecondaryFilters = "csSecondaryFilters";
        public const string csPopularDefault = "csPopularDefault";
        public const string csMostRelevant = "csMostRelevant";
        public const string csDefault = "csDefault";
        /// <summary>
        /// A prefix, not a full key, ending in a dot; callers append a filter name to build the
        /// key.
        /// </summary>
        public const string csAdditionalFilterPrefix = "fs_s.additional-filters.";

        //Tutorial
        public const string csProduct = "fs_s.solution_draft.product.title";
        /// <summary>
        /// The tutorial labels reuse keys from solution_draft, project_page and welcome_modal.
        /// </summary>
        public const string csFeature = "fs_s.solution_draft.features";
        public const string csInfo = "project_page.info.title";
        public const string csSkip = "welcome_modal.btn_skip";


        /// <summary>
        /// csAssetsManager and csManageAssets are separate bare keys.
        /// </summary>
        public const string csAssetsManager = "csAssetsManager";
        public const string csManageAssets = "csManageAssets";
        /// <summary>
        /// Solutions, projects and search-type labels come from three different paths.
        /// </summary>
        public const string csSolutions = "fs_s.solutions";
        public const string csProjects = "side_menu.navigation.projects";
        public const string csSelectSearchType = "fs_s.dashboard.search_type.select_type";

        /// <summary>
        /// A bare snake_case key.
        /// </summary>
        public const string csConstructionPlatform = "platform_title";
        public const string csHome = "fs_s.dashboard.back_home";//back to home
        /// <summary>
        /// The component version labels are bare keys equal to their identifiers.
        /// </summary>
        public const string csComponentVersion = "csComponentVersion";

        public const string csEngineeringJudgementComponentVersion = "csEngineeringJudgementComponentVersion";
        public const string csFirestopSelectorComponentVersion = "csFirestopSelectorComponentVersion";

        /// <summary>
        /// Download and close use unrelated paths, pdf_viewer and ej.buttons.
        /// </summary>
        public const string csDownload = "fs_s.pdf_viewer.download";
        public const string csClose = "ej.buttons.mob_close";

        /// <summary>
        /// Bare key equal to the identifier.
        /// </summary>
        public const string csRevise = "csRevise";

        /// <summary>
        /// Both keys repeat their identifiers, suffixes included.
        /// </summary>
        public const string csTapOnAddButtonToCreateSolutionsJALLALIA = "csTapOnAddButtonToCreateSolutionsJALLALIA";
        public const string csTapOnAddButtonToCreateSolutionsE3 = "csTapOnAddButtonToCreateSolutionsE3";
        public const string csManageSolution = "csManageSolution";
        /// <summary>
        /// The duplicate label comes from the mob_copy key.
        /// </summary>
        public const string csDuplicate = "ej.buttons.mob_copy";//Duplicate

        /// <summary>
        /// The default ticket name and the ticket name label use different paths.
        /// </summary>
        public const string csTicketName = "tickets.create_ticket_panel.default_name";//Untitled
        public const string csTicketNameLabel = "details.header.request_name";

        /// <summary>
        /// The plain search label is bare and the request form search is dotted.
        /// </summary>
        public const string csSearchLabel = "SearchLabel";
        public const string csEJSearchLabel = "ej.create.mob_search";

        /// <summary>
        /// The project creation labels mix fs_s, details, ej.create, add_project, project.create
        /// and project.edit-project paths, so no single prefix covers the form.
        /// </summary>
        public const string csCreateProject = "fs_s.project_modal.new_project";
        public const string csAddress = "details.form.address";
        public const string csContactPersonForm = "ej.create.contact";//Contact
        public const string csCompany = "ej.create.company";//Company
        public const string csContactPersonBlock = "add_project.contact_person_section"; //Contact person ;
        /// <summary>
        /// The assign-me label comes from the edit-project path.
        /// </summary>
        public const string csAssignMe = "project.edit-project.contact_person.assign";
        public const string csAddProject = "assignment_modal.add_project";
        public const string csCreateProjectContactPerson = "project.create.contact_person.name"; //Contact person
        public const string csCreateProjectContactEmail = "project.create.contact_person.email"; //Email
        public const string csCreateProjectContactPhone = "project.create.contact_person.phone"; //Phone
        /// <summary>
        /// The address, postal code, city, state and name labels for creating a project reuse
        /// edit-project keys.
        /// </summary>
        public const string csCreateProjectAddress1 = "project.edit-project.address-1-label"; //Address 1
        public const string csCreateProjectAddress2 = "project.edit-project.address-2-label"; //Address 2
        public const string csCreateProjectPostalCode = "project.edit-project.zip-code-label"; //Postal code
        public const string csCreateProjectCity = "project.edit-project.city-label"; //City
        public const string csCreateProjectState = "project.edit-project.state-label"; //State
        public const string csCreateProjectName = "project.edit-project.name-label";
        /// <summary>
        /// Validation text comes from ticket.validation, not from a project path.
        /// </summary>
        public const string csCreateProjectNameValidation = "ticket.validation.alphanumeric";
        public const string csCreateNewProject= "project.new";
        /// <summary>
        /// Both contact errors share details.form.error.
        /// </summary>
        public const string csContactNotFound = "details.form.error.contact_not_found";
        public const string csContactNotRegistered = "details.form.error.contact_not_registered";
        /// <summary>
        /// Bare key equal to the identifier.
        /// </summary>
        public const string csTapOnSelectAProjectToCreateProject = "csTapOnSelectAProjectToCreateProject";

        /// <summary>
        /// The two legal text halves are separate entries, legal_text_1 and legal_text_2.
        /// </summary>
        public const string csTermsPartI = "ej.buttons.legal_text_1";
        public const string csTermsPartII = "ej.buttons.legal_text_2";

        /// <summary>
        /// The undo label comes from the solution details toast messages.
        /// </summary>
        public const string csUndo = "fs_s.solution_details.toast_messages.undo";//Undo

        /// <summary>
        /// fs_mobile keys; the csFind and csRequest keys below keep a cs-prefixed name after the
        /// dot.
        /// </summary>
        public const string csProfServices = "fs_mobile.prof_services";
        public const string csFirestopSolutions = "fs_mobile.fs_solutions";
        public const string csAssignTo = "fs_mobile.assign_to";

        public const string csFindFirestopSolutions = "fs_mobile.csFindFirestopSolutions";
        public const string csRequestProfessionalServices = "fs_mobile.csRequestProfessionalServices";

        /// <summary>
        /// Select project comes from the save-for-later modal path.
        /// </summary>
        public const string csSelectProject = "fs_s.manage_solutions.save_for_later_modal.select_project";//Select project
        /// <summary>
        /// These sort keys are dotted fs_mobile paths ending in cs-prefixed names, while
        /// csDateCreated above is bare, so paired sort options use different key shapes.
        /// </summary>
        public const string csRecentlyModified = "fs_mobile.csRecentlyModified";
        public const string csRecentlyCreated = "fs_mobile.csRecentlyCreated";
        public const string csDateModified = "fs_mobile.csDateModified";

        /// <summary>
        /// The search placeholder and guidance keys come from fs_s, fs_mobile and fs_cs.
        /// </summary>
        public const string csSearchByProductOrApproval = "fs_s.autocompleteplaceholder";
        public const string csSearchWithVisualGuidance = "fs_mobile.search_guidance"; //or choose search with visual guidance
        public const string csToStartPleaseSelectPenetrationType = "fs_mobile.search_start"; //To start, please select a 'Penetration Type'
        public const string csViewResults = "fs_cs.view_results";

        /// <summary>
        /// csDownloadFiles and csDownloadFiles2 are separate entries under different paths.
        /// </summary>
        public const string csDownloadFiles = "fs_mobile.download_files";
        public const string csDownloadFiles2 = "carina_document.download_document";
        public const string csDownloading = "fs_mobile.downloading";
        public const string csClearAll = "fs_s.manage_solutions.clear_all";
        public const string csAssign = "add_solution_panel.items.assign";
        public const string csDownloaded = "fs_mobile.downloaded";
        /// <summary>
        /// Shares fs_cs.warning_disclaimer with the disclaimer message key; this one is the title.
        /// </summary>
        public const string csWarning = "fs_cs.warning_disclaimer.title";
        public const string csPleaseTryAgainLater = "fs_mobile.try_again";
        /// <summary>
        /// The download and storage messages are mostly fs_mobile keys; the two Local ones below
        /// are bare.
        /// </summary>
        public const string csDueToTemporaryTechnicalIssueSomeFilesHaveNotBeenDownloaded = "fs_mobile.file_were_now_downloaded";
        public const string csNotEnoughSpace = "fs_mobile.not_enough_space";
        public const string csFreeUpSpace = "fs_mobile.free_up_space";
        public const string csDueToTemporaryTechnicalIssueTheFileWasNotDownloaded = "fs_mobile.technical_issue";
        public const string csDownloadCancelled = "fs_mobile.cancelled";
        public const string csClearSomeSpaceInStorage = "fs_mobile.clear_some_space";
        /// <summary>
        /// Bare keys, separate from the dotted fs_mobile storage messages above.
        /// </summary>
        public const string csClearSomeSpaceInStorageLocal = "csClearSomeSpaceInStorageLocal";
        public const string csNotEnoughStorageLocal = "csNotEnoughStorageLocal";

        /// <summary>
        /// The key spells privilege differently from the identifier; go by the value.
        /// </summary>
        public const string csInsufficientDeletePrivilage = "fs_mobile.insufficient_delete_privilege";

        /// <summary>
        /// The account and data deletion labels all sit under fs_mobile.
        /// </summary>
        public const string csDeleteAccountAndData = "fs_mobile.delete_account_and_data";
        public const string csDataWithinFS = "fs_mobile.data_within_fs";
        public const string csDeleteMyFSData = "fs_mobile.delete_my_fs_data";
        public const string csDeleteAllEltezaData = "fs_mobile.delete_all_elteza_data";
        public const string csDataAcrossElteza = "fs_mobile.data_across_elteza";
        /// <summary>
        /// The misspelling is part of the key and must match the table.
        /// </summary>
        public const string csDeleteCacheAndCookies = "fs_mobile.delete_cache_and_cokkies";

        /// <summary>
        /// The key's last segment is spelled decription; the table must match that spelling.
        /// </summary>
        public const string csDeleteYourAccountDescription = "fs_mobile.delete_your_account_decription";
        /// <summary>
        /// Separate from the delete-description key above, though the wording is close.
        /// </summary>
        public const string csRemoveYourAccountDescription = "fs_mobile.remove_your_account_description";
        
        /// <summary>
        /// Logout-after-delete and duration notes are separate fs_mobile entries.
        /// </summary>
        public const string csLogOutAfterDelete = "fs_mobile.log_out_after_delete";
        public const string csDeleteDuration = "fs_mobile.delete_duration";
        /// <summary>
        /// The misspelling is part of the key and must match the table.
        /// </summary>
        public const string csDeleteFSConfirm = "fs_mobile.delet_fs_confirm";
        /// <summary>
        /// The keys read can_not_undone, which must be matched exactly.
        /// </summary>
        public const string csActionCannotBeUndone = "fs_mobile.action_can_not_undone";
        public const string csDeleteData = "fs_mobile.delete_data";
        /// <summary>
        /// The success key extends delete_data with _success; both are separate entries.
        /// </summary>
        public const string csDeleteDataSuccess = "fs_mobile.delete_data_success";
        public const string csUninstallToComplete = "fs_mobile.uninstall_to_complete";
        /// <summary>
        /// The key spells succesfully with one s before the fully ending; keep it verbatim.
        /// </summary>
        public const string csDeleteRequestSubmittedSuccessfully = "fs_mobile.delete_request_submitted_succesfully";
        public const string csDeletionProcessDescription = "fs_mobile.deletion_process_description";
        /// <summary>
        /// The last of the deletion keys, also under fs_mobile.
        /// </summary>
        public const string csDeleteAccountWithElteza = "fs_mobile.delete_account_with_elteza";

        //FS/CP
        public const string csWoodSolutionMessage = "fs_cs.info_disclaimer";


        //Settings
        public const string csNewApplicationAvailable = "fs_mobile.new_application_available";
        /// <summary>
        /// The click-to-update key extends new_application_available with a suffix but is its own
        /// entry.
        /// </summary>
        public const string csClickToUpdate = "fs_mobile.new_application_available_click_to_update";
        public const string csUpdateNow = "fs_mobile.update_now";
        /// <summary>
        /// Update-now and close-app button keys under fs_mobile.
        /// </summary>
        public const string csCloseApp = "fs_mobile.close_app";


    }

    /// <summary>
    /// Prefixes for building keys at runtime. Only csProfile ends in a dot, so the other two need
    /// their separator added by the caller.
    /// </summary>
    public static class TranslationsPrefixes
    {
        /// <summary>
        /// Joining with a name needs no separator, e.g. this prefix plus "name" gives
        /// "fs_s.profile.name".
        /// </summary>
        public const string csProfile = "fs_s.profile.";
        /// <summary>
        /// Without a separator, joining "type" gives "fs_technical_infotype", so the caller must
        /// add one.
        /// </summary>
        public const string csTechnicalInfo = "fs_technical_info";
        /// <summary>
        /// A bare snake_case stem; "system_info" plus "." plus "name" gives "system_info.name" only
        /// when the dot is added.
        /// </summary>
        public const string csSystemInfo = "system_info";
    }
}
