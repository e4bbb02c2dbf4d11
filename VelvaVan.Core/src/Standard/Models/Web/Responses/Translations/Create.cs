/*
 * Maps one JSON object onto settable properties through Newtonsoft.Json: each attribute gives the
 * exact JSON key, and the property beneath it receives that key's value on reading and supplies it
 * on writing. Most keys hold plain text. A few use other types from the program, and the value
 * under contact_person takes the generic parameter chosen by whoever names the class. There are no
 * methods, no shared state and no required call order. Every property has a public getter and
 * setter, so nothing here checks or limits values once they are assigned.
 */
using Newtonsoft.Json;

namespace VelvaVan.Standard.Models.Web.Responses.Translations
{
    /// <summary>
    /// Generic only for ContactPerson; every other property keeps its fixed type whatever T is.
    /// Newtonsoft.Json creates instances through the implicit public parameterless constructor and
    /// then assigns matching keys one by one, so a property whose key is absent keeps its default:
    /// null for the nullable members and default(T) for ContactPerson. With the serializer's
    /// default settings, keys that match no attribute are skipped rather than rejected. If a key
    /// appears twice, the later value is assigned last and wins.
    /// </summary>
    public class Create<T>
    {
        /// <summary>
        /// The attribute string decides which key binds here, not the property name, both when
        /// reading and when writing. Renaming a property in C# therefore leaves the JSON shape
        /// unchanged, while editing the string changes which key is read and emitted. Keys in this
        /// class mix snake_case, kebab-case and camelCase, and each binds only to the spelling
        /// given in its attribute. A JSON null and a missing add_project both leave this property
        /// null, so the object alone cannot tell the two apart.
        /// </summary>
        [JsonProperty("add_project")]
        public string? AddProject { get; set; }

        /// <summary>
        /// A C# identifier cannot begin with a digit, so the key 50_pa can bind only through the
        /// attribute, to a property whose name starts with letters. Those leading letters have no
        /// effect on the JSON key read or written.
        /// </summary>
        [JsonProperty("50_pa")]
        public string? The50_Pa { get; set; }

        [JsonProperty("access_for_installation")]
        public string? AccessForInstallation { get; set; }

        [JsonProperty("access_for_installation_joint")]
        public string? AccessForInstallationJoint { get; set; }

        [JsonProperty("access_for_installation_penetrant")]
        public string? AccessForInstallationPenetrant { get; set; }

        [JsonProperty("accessibility")]
        public string? Accessibility { get; set; }

        /// <summary>
        /// One of the few members that is not a string. The value under accessibility_type must
        /// convert into AccessibilityType, and a value the serializer cannot convert makes it throw
        /// instead of leaving this null. The property stays null when the key is absent or holds
        /// null.
        /// </summary>
        [JsonProperty("accessibility_type")]
        public AccessibilityType? AccessibilityType { get; set; }

        [JsonProperty("add_another_penetrant_type")]
        public string? AddAnotherPenetrantType { get; set; }

        [JsonProperty("additional_comments")]
        public string? AdditionalComments { get; set; }

        [JsonProperty("additional_comments_placeholder")]
        public string? AdditionalCommentsPlaceholder { get; set; }

        [JsonProperty("additional_details")]
        public string? AdditionalDetails { get; set; }

        [JsonProperty("additional_attributes")]
        public string? AdditionalAttributes { get; set; }

        [JsonProperty("additional_documents")]
        public string? AdditionalDocuments { get; set; }

        [JsonProperty("additional_documents_view")]
        public string? AdditionalDocumentsView { get; set; }

        [JsonProperty("address")]
        public string? Address { get; set; }

        [JsonProperty("aluminum_spandrel_panel")]
        public string? AluminumSpandrelPanel { get; set; }

        [JsonProperty("aluminum_framed_curtain_wall")]
        public string? AluminumFlamedCurtainWall { get; set; }

        [JsonProperty("annular_space")]
        public string? AnnularSpace { get; set; }

        [JsonProperty("annular_space_penetrants")]
        public string? AnnularSpacePenetrants { get; set; }

        [JsonProperty("application_details")]
        public string? ApplicationDetails { get; set; }

        [JsonProperty("application_details_assembly")]
        public string? ApplicationDetailsAssembly { get; set; }

        [JsonProperty("application_type")]
        public string? ApplicationType { get; set; }

        [JsonProperty("are_there_penetrating_items")]
        public string? AreTherePenetratingItems { get; set; }

        /// <summary>
        /// Four keys share the assembly_conc_mtl_deck prefix but bind independently. A value under
        /// one of them never fills the other three, and the later concrete_over_metal_deck keys are
        /// also separate properties.
        /// </summary>
        [JsonProperty("assembly_conc_mtl_deck")]
        public string? AssemblyConcMtlDeck { get; set; }

        [JsonProperty("assembly_conc_mtl_deck_parallel")]
        public string? AssemblyConcMtlDeckParallel { get; set; }

        [JsonProperty("assembly_conc_mtl_deck_parallel_and_perpendicular")]
        public string? AssemblyConcMtlDeckParallelAndPerpendicular { get; set; }

        [JsonProperty("assembly_conc_mtl_deck_perpendicular")]
        public string? AssemblyConcMtlDeckPerpendicular { get; set; }

        [JsonProperty("assembly_concrete_floor")]
        public string? AssemblyConcreteFloor { get; set; }

        [JsonProperty("assembly_concrete_floor_wall")]
        public string? AssemblyConcreteFloorWall { get; set; }

        [JsonProperty("assembly_concrete_stair")]
        public string? AssemblyConcreteStair { get; set; }

        [JsonProperty("assembly_concrete_wall")]
        public string? AssemblyConcreteWall { get; set; }

        [JsonProperty("assembly_details")]
        public string? AssemblyDetails { get; set; }

        [JsonProperty("assembly_gyp_shaft_wall")]
        public string? AssemblyGypShaftWall { get; set; }

        [JsonProperty("assembly_gypsum_wall")]
        public string? AssemblyGypsumWall { get; set; }

        [JsonProperty("assembly_hollow_core_floor")]
        public string? AssemblyHollowCoreFloor { get; set; }

        [JsonProperty("assembly_mass_timber_floor")]
        public string? AssemblyMassTimberFloor { get; set; }

        [JsonProperty("assembly_mass_timber_wall")]
        public string? AssemblyMassTimberWall { get; set; }

        [JsonProperty("assembly_roof")]
        public string? AssemblyRoof { get; set; }

        [JsonProperty("assembly_steel_column")]
        public string? AssemblySteelColumn { get; set; }

        [JsonProperty("assembly_steel_framed_floor")]
        public string? AssemblySteelFramedFloor { get; set; }

        [JsonProperty("assembly_structural_steel_member")]
        public string? AssemblyStructuralSteelMember { get; set; }

        /// <summary>
        /// assembly_thickness, min_assembly_thickness and other_assembly_thickness are three
        /// unrelated string keys. None is computed from another, and nothing here compares them.
        /// </summary>
        [JsonProperty("assembly_thickness")]
        public string? AssemblyThickness { get; set; }

        [JsonProperty("assembly_type")]
        public string? AssemblyType { get; set; }

        [JsonProperty("assembly_wood_framed_floor")]
        public string? AssemblyWoodFramedFloor { get; set; }

        [JsonProperty("assembly_wood_floor")]
        public string? AssemblyWoodFloor { get; set; }

        [JsonProperty("barrier")]
        public string? Barrier { get; set; }

        [JsonProperty("barrier_type_penetrations")]
        public string? BarrierTypePenetrations { get; set; }

        [JsonProperty("barrier_type_other")]
        public string? BarrierTypeOther { get; set; }

        [JsonProperty("blank_opening")]
        public string? BlankOpening { get; set; }

        /// <summary>
        /// Hyphens cannot appear in C# identifiers, so bottom-of-wall binds only through this
        /// attribute. The same holds for every other kebab-case key below, such as head-of-wall and
        /// floor-to-floor.
        /// </summary>
        [JsonProperty("bottom-of-wall")]
        public string? BottomOfWall { get; set; }

        [JsonProperty("canada_hint")]
        public string? CanadaHint { get; set; }

        [JsonProperty("choose_date")]
        public string? ChooseDate { get; set; }

        [JsonProperty("city")]
        public string? City { get; set; }

        [JsonProperty("comments")]
        public string? Comments { get; set; }

        [JsonProperty("company")]
        public string? Company { get; set; }

        [JsonProperty("company_type")]
        public string? CompanyType { get; set; }

        /// <summary>
        /// company_type_2 is its own key with its own value. Nothing in this class copies it from
        /// company_type or relates the two, and the same applies to the other keys ending in _2.
        /// </summary>
        [JsonProperty("company_type_2")]
        public string? CompanyType2 { get; set; }

        [JsonProperty("concrete")]
        public string? Concrete { get; set; }

        [JsonProperty("concrete_block_wall")]
        public string? ConcreteBlockWall { get; set; }

        [JsonProperty("concrete_floor")]
        public string? ConcreteFloor { get; set; }

        [JsonProperty("concrete_floor_min")]
        public string? ConcreteFloorMin { get; set; }

        [JsonProperty("concrete_hollow_floor")]
        public string? ConcreteHollowFloor { get; set; }

        [JsonProperty("concrete_over_metal_deck")]
        public string? ConcreteOverMetalDeck { get; set; }

        [JsonProperty("concrete_over_metal_deck_parallel")]
        public string? ConcreteOverMetalDeckParallel { get; set; }

        [JsonProperty("concrete_over_metal_deck_perpendicular")]
        public string? ConcreteOverMetalDeckPerpendicular { get; set; }

        [JsonProperty("concrete_panel_with_steel_framing")]
        public string? ConcretePanelWithSteelFraming { get; set; }

        [JsonProperty("concrete_tilt_up_panel")]
        public string? ConcreteTiltUpPanel { get; set; }

        [JsonProperty("concrete_stair_case")]
        public string? ConcreteStairCase { get; set; }

        [JsonProperty("concrete_wall")]
        public string? ConcreteWall { get; set; }

        [JsonProperty("concrete_wall_block_wall")]
        public string? ConcreteWallBlockWall { get; set; }

        [JsonProperty("confirm")]
        public string? Confirm { get; set; }

        [JsonProperty("confirm_checklist")]
        public string? ConfirmChecklist { get; set; }

        [JsonProperty("confirm_data")]
        public string? ConfirmData { get; set; }

        [JsonProperty("contact_email")]
        public string? ContactEmail { get; set; }

        [JsonProperty("contact_email_label")]
        public string? ContactEmailLabel { get; set; }

        [JsonProperty("contact_name")]
        public string? ContactName { get; set; }

        [JsonProperty("contact_name_btn")]
        public string? ContactNameBtn { get; set; }

        [JsonProperty("continuity-head-of-wall")]
        public string? ContinuityHeadOfWall { get; set; }

        [JsonProperty("desired_firestop_one")]
        public string? DesiredFirestopOne { get; set; }

        [JsonProperty("desired_firestop_two")]
        public string? DesiredFirestopTwo { get; set; }

        [JsonProperty("diameter_opening")]
        public string? DiameterOpening { get; set; }

        /// <summary>
        /// The only member typed by T, and the only one without a nullable marker, so a missing
        /// contact_person leaves default(T): null for a reference type, zero for a numeric one.
        /// Example: reading {"contact_person":"text"} as Create&lt;string&gt; sets ContactPerson to
        /// "text". Reading the same JSON as Create&lt;int&gt; fails because "text" cannot convert
        /// to an integer. Reading {} as Create&lt;int&gt; gives 0. T must therefore match whatever
        /// shape the contact_person value has in the JSON being read.
        /// </summary>
        [JsonProperty("contact_person")]
        public T ContactPerson { get; set; }

        [JsonProperty("contact_person_label")]
        public string? ContactPersonLabel { get; set; }

        [JsonProperty("contact_phone")]
        public string? ContactPhone { get; set; }

        [JsonProperty("contact_phone_label")]
        public string? ContactPhoneLabel { get; set; }

        [JsonProperty("contacts")]
        public string? Contacts { get; set; }

        [JsonProperty("contractor")]
        public string? Contractor { get; set; }

        [JsonProperty("country")]
        public string? Country { get; set; }

        [JsonProperty("curtain_wall")]
        public string? CurtainWall { get; set; }

        [JsonProperty("curtain_wall_descr")]
        public string? CurtainWallDescr { get; set; }

        [JsonProperty("curtain_wall_details")]
        public string? CurtainWallDetails { get; set; }

        [JsonProperty("curtain_wall_insulation")]
        public string? CurtainWallInsulation { get; set; }

        [JsonProperty("curtain_wall_type")]
        public string? CurtainWallType { get; set; }

        [JsonProperty("description")]
        public string? Description { get; set; }

        [JsonProperty("desired_option_one")]
        public string? DesiredOptionOne { get; set; }

        [JsonProperty("desired_option_two")]
        public string? DesiredOptionTwo { get; set; }

        [JsonProperty("ej_number")]
        public string? EjNumber { get; set; }

        /// <summary>
        /// email, email_address and contact_email are three separate keys. Each property reflects
        /// only its own key, so data sent under one of them leaves the other two null.
        /// </summary>
        [JsonProperty("email")]
        public string? Email { get; set; }

        [JsonProperty("email_address")]
        public string? EmailAddress { get; set; }

        [JsonProperty("email_text")]
        public string? EmailText { get; set; }

        [JsonProperty("endo_sheild")]
        public string? EndoShield { get; set; }

        [JsonProperty("endo_shield_details")]
        public string? EndoShieldDetails { get; set; }

        [JsonProperty("endo_shield_details_placeholder")]
        public string? EndoShieldDetailsPlaceholder { get; set; }

        [JsonProperty("endo_shield_resources_link_caption")]
        public string? EndoShieldResourcesLinkCaption { get; set; }

        /// <summary>
        /// Typed as Error rather than string, so a value under the error key must convert into that
        /// type. The property is null when the JSON has no error key or sends null there.
        /// </summary>
        [JsonProperty("error")]
        public Error? Error { get; set; }

        [JsonProperty("expedited")]
        public string? Expedited { get; set; }

        [JsonProperty("expediter")]
        public string? Expediter { get; set; }

        [JsonProperty("exterior_gypsum_with_brick_facade")]
        public string? ExteriorGypsumWithBrickFacade { get; set; }

        [JsonProperty("exterior_gypsum_with_eifs_facade")]
        public string? ExteriorGypsumWithEifsFacade { get; set; }

        [JsonProperty("exterior_gypsum_with_steel_aluminum_siding")]
        public string? ExteriorGypsumWithSteelAluminumSiding { get; set; }

        [JsonProperty("exterior_gypsum_with_steel_stud_framing")]
        public string? ExteriorGypsumWithSteelStudFramings { get; set; }

        [JsonProperty("exterior_gypsum_with_brick_or_stone_facade")]
        public string? ExteriorGypsumWithBrickOrStoneFacade { get; set; }

        [JsonProperty("exterior_gypsum_with_stone_facade")]
        public string? ExteriorGypsumWithStoneFacade { get; set; }

        /// <summary>
        /// f_rating, l_rating, t_rating and w_rating are plain strings. Nothing in this class
        /// parses them or links them to the separate rating_type member.
        /// </summary>
        [JsonProperty("f_rating")]
        public string? FRating { get; set; }

        [JsonProperty("fcd")]
        public string? Fcd { get; set; }

        /// <summary>
        /// Whatever sits under file arrives as a string. A JSON object or array here would not
        /// convert to string, and the serializer would throw rather than skip it.
        /// </summary>
        [JsonProperty("file")]
        public string? File { get; set; }

        [JsonProperty("floor")]
        public string? Floor { get; set; }

        [JsonProperty("floor-to-floor")]
        public string? FloorToFloor { get; set; }

        [JsonProperty("floor-to-wall")]
        public string? FloorToWall { get; set; }

        [JsonProperty("floor_horizontal_assembly")]
        public string? FloorHorizontalAssembly { get; set; }

        [JsonProperty("floor_or_ceiling_assembly")]
        public string? FloorOrCeilingAssembly { get; set; }

        [JsonProperty("floor_or_ceiling_assembly_one")]
        public string? FloorOrCeilingAssemblyOne { get; set; }

        [JsonProperty("floor_or_ceiling_assembly_two")]
        public string? FloorOrCeilingAssemblyTwo { get; set; }

        [JsonProperty("fpe_drawing")]
        public string? FpeDrawing { get; set; }

        [JsonProperty("gfrc_spandrel_panel")]
        public string? GfrcSpandrelPanel { get; set; }

        [JsonProperty("glass_fiber_reinforced_concrete")]
        public string? GlassFiberReinforcedConcrete { get; set; }

        [JsonProperty("glass_spandrel_panel")]
        public string? GlassSpandrelPanel { get; set; }

        [JsonProperty("glass_spandrel_panel_with_steel_back_pan")]
        public string? GlassSpandrelPanelWithSteelBackPan { get; set; }

        [JsonProperty("granite_spandrel_panel")]
        public string? GraniteSpandrelPanel { get; set; }

        [JsonProperty("gypsum_shaft_wall")]
        public string? GypsumShaftWall { get; set; }

        [JsonProperty("gypsum_wall")]
        public string? GypsumWall { get; set; }

        [JsonProperty("head-of-wall")]
        public string? HeadOfWall { get; set; }

        [JsonProperty("height_lower_floor")]
        public string? HeightLowerFloor { get; set; }

        [JsonProperty("height_upper_floor")]
        public string? HeightUpperFloor { get; set; }

        [JsonProperty("hierarchy_assignment")]
        public string? HierarchyAssignment { get; set; }

        [JsonProperty("elteza_account")]
        public string? EltezaAccount { get; set; }

        [JsonProperty("hollow_core_concrete_floor")]
        public string? HollowCoreConcreteFloor { get; set; }

        [JsonProperty("horizontal_assembly")]
        public string? HorizontalAssembly { get; set; }

        [JsonProperty("horizontal_assembly_joints")]
        public string? HorizontalAssemblyJoints { get; set; }

        [JsonProperty("horizontal_assembly_joints_one")]
        public string? HorizontalAssemblyJointsOne { get; set; }

        [JsonProperty("horizontal_assembly_joints_two")]
        public string? HorizontalAssemblyJointsTwo { get; set; }

        [JsonProperty("impede_water_passage")]
        public string? ImpedeWaterPassage { get; set; }

        [JsonProperty("instructions")]
        public string? Instructions { get; set; }

        [JsonProperty("insulated_backpan")]
        public string? InsulatedBackpan { get; set; }

        [JsonProperty("insulated_metal_panel")]
        public string? InsulatedMetalPanel { get; set; }

        [JsonProperty("insulated_shadow_box")]
        public string? InsulatedShadowBox { get; set; }

        [JsonProperty("insulation")]
        public string? Insulation { get; set; }

        /// <summary>
        /// Another non-string member: the value under insulation_type converts into InsulationType,
        /// and the property stays null when the key is missing or null.
        /// </summary>
        [JsonProperty("insulation_type")]
        public InsulationType? InsulationType { get; set; }

        /// <summary>
        /// Questions such as is_joint_penetrated and is_vertical_assembly_joint are typed as
        /// strings, not booleans. Any yes-or-no test on them must compare text.
        /// </summary>
        [JsonProperty("is_joint_penetrated")]
        public string? IsJointPenetrated { get; set; }

        [JsonProperty("is_vertical_assembly_joint")]
        public string? IsVerticalAssemblyJoint { get; set; }

        [JsonProperty("joint")]
        public string? Joint { get; set; }

        [JsonProperty("joint_condition_comment")]
        public string? JointConditionComment { get; set; }

        [JsonProperty("joint_details")]
        public string? JointDetails { get; set; }

        [JsonProperty("joint_penetrating_items_description")]
        public string? JointPenetratingItemsDescription { get; set; }

        [JsonProperty("joint_type")]
        public string? JointType { get; set; }

        [JsonProperty("l_rating")]
        public string? LRating { get; set; }

        [JsonProperty("mass_timber_floor")]
        public string? MassTimberFloor { get; set; }

        [JsonProperty("mass_timber_wall")]
        public string? MassTimberWall { get; set; }

        /// <summary>
        /// The min_ and max_ annular-space keys, like the other size and thickness keys, bind to
        /// plain strings. No numeric parsing happens here, and nothing ensures a min value is not
        /// larger than its max. Any comparison has to parse the strings first.
        /// </summary>
        [JsonProperty("max_annular_space")]
        public string? MaxAnnularSpace { get; set; }

        [JsonProperty("max_annular_space_between")]
        public string? MaxAnnularSpaceBetween { get; set; }

        [JsonProperty("max_annular_space_opening")]
        public string? MaxAnnularSpaceOpening { get; set; }

        [JsonProperty("max_insulation_thickness")]
        public string? MaxInsulationThickness { get; set; }

        [JsonProperty("max_joint_width")]
        public string? MaxJointWidth { get; set; }

        [JsonProperty("max_penetrant_size")]
        public string? MaxPenetrantSize { get; set; }

        [JsonProperty("max_penetrant_type")]
        public string? MaxPenetrantType { get; set; }

        [JsonProperty("membrane")]
        public string? Membrane { get; set; }

        [JsonProperty("min_annular_space")]
        public string? MinAnnularSpace { get; set; }

        [JsonProperty("min_annular_space_between")]
        public string? MinAnnularSpaceBetween { get; set; }

        [JsonProperty("min_annular_space_opening")]
        public string? MinAnnularSpaceOpening { get; set; }

        [JsonProperty("min_assembly_thickness")]
        public string? MinAssemblyThickness { get; set; }

        [JsonProperty("multiple_penetrations_comment_tooltip")]
        public string? MultiplePenetrationsCommentTooltip { get; set; }

        [JsonProperty("min_penetrant_size")]
        public string? MinPenetrantSize { get; set; }

        [JsonProperty("mixed")]
        public string? Mixed { get; set; }

        [JsonProperty("multiple")]
        public string? Multiple { get; set; }

        [JsonProperty("mo")]
        public Mo? Mo { get; set; }

        [JsonProperty("movement")]
        public string? Movement { get; set; }

        [JsonProperty("movement_hint")]
        public string? MovementHint { get; set; }

        [JsonProperty("multiple_penetrants")]
        public string? MultiplePenetrants { get; set; }

        [JsonProperty("not_selected")]
        public string? NotSelected { get; set; }

        [JsonProperty("offer_summary")]
        public string? OfferSummary { get; set; }

        [JsonProperty("opening_size")]
        public string? OpeningSize { get; set; }

        /// <summary>
        /// Converts the value under opening_type into OpeningType. The nearby opening_size and
        /// size_opening are two different string keys and are never merged with each other or with
        /// this member.
        /// </summary>
        [JsonProperty("opening_type")]
        public OpeningType? OpeningType { get; set; }

        [JsonProperty("other")]
        public string? Other { get; set; }

        [JsonProperty("steel_framed_assembly")]
        public string? SteelFlamedAssembly { get; set; }

        [JsonProperty("other_assembly")]
        public string? OtherAssembly { get; set; }

        [JsonProperty("other_assembly_floor")]
        public string? OtherAssemblyFloor { get; set; }

        [JsonProperty("other_assembly_label")]
        public string? OtherAssemblyLabel { get; set; }

        [JsonProperty("other_assembly_thickness")]
        public string? OtherAssemblyThickness { get; set; }

        [JsonProperty("other_describe")]
        public string? OtherDescribe { get; set; }

        [JsonProperty("other_joint")]
        public string? OtherJoint { get; set; }

        [JsonProperty("other_please_describe")]
        public string? OtherPleaseDescribe { get; set; }

        [JsonProperty("owner")]
        public string? Owner { get; set; }

        [JsonProperty("pipe_movement")]
        public string? PipeMovement { get; set; }

        [JsonProperty("percent_cable_fill")]
        public string? PercentCableFill { get; set; }

        /// <summary>
        /// Five penetrant keys bind to five separately typed members. Each converts on its own, so
        /// if only penetrant_duct is present, the other four stay null. A bad value under any one
        /// of them fails the whole read.
        /// </summary>
        [JsonProperty("penetrant")]
        public Penetrant? Penetrant { get; set; }

        [JsonProperty("penetrant_duct")]
        public PenetrantDuct? PenetrantDuct { get; set; }

        [JsonProperty("penetrant_metallic")]
        public PenetrantMetallic? PenetrantMetallic { get; set; }

        [JsonProperty("penetrant_nonmetallic")]
        public PenetrantNonmetallic? PenetrantNonmetallic { get; set; }

        [JsonProperty("penetrant_structural")]
        public PenetrantStructural? PenetrantStructural { get; set; }

        /// <summary>
        /// penetrant_type and penetrants_type differ by one letter but are separate keys bound to
        /// separate properties. A value under either leaves the other untouched.
        /// </summary>
        [JsonProperty("penetrant_type")]
        public string? PenetrantType { get; set; }

        [JsonProperty("penetrants_type")]
        public string? PenetrantsType { get; set; }

        [JsonProperty("penetration")]
        public string? Penetration { get; set; }

        [JsonProperty("penetration_details")]
        public string? PenetrationDetails { get; set; }

        [JsonProperty("penetrating_items_confirm")]
        public string? PenetratingItemsConfirm { get; set; }

        [JsonProperty("penetrating_items_describe")]
        public string? PenetratingItemsDescribe { get; set; }

        [JsonProperty("penetration_type")]
        public string? PenetrationType { get; set; }

        [JsonProperty("penetration_type_2")]
        public string? PenetrationType2 { get; set; }

        [JsonProperty("phone")]
        public string? Phone { get; set; }

        [JsonProperty("phone_number")]
        public string? PhoneNumber { get; set; }

        [JsonProperty("precast_concrete")]
        public string? PrecastConcrete { get; set; }

        [JsonProperty("product")]
        public string? Product { get; set; }

        [JsonProperty("product_placeholder")]
        public string? ProductPlaceholder { get; set; }

        [JsonProperty("project")]
        public string? Project { get; set; }

        [JsonProperty("project_info")]
        public string? ProjectInfo { get; set; }

        [JsonProperty("project_name")]
        public string? ProjectName { get; set; }

        [JsonProperty("project_type")]
        public string? ProjectType { get; set; }

        [JsonProperty("quantity_penetrating_item")]
        public string? QuantityPenetratingItem { get; set; }

        [JsonProperty("rated_wall_to_non_rated_exterior_wall")]
        public string? RatedWallToNonRatedExteriorWall { get; set; }

        [JsonProperty("rating_needed")]
        public string? RatingNeeded { get; set; }

        /// <summary>
        /// The value under rating_type converts into RatingType and is null when absent. The
        /// individual rating strings above are not derived from it.
        /// </summary>
        [JsonProperty("rating_type")]
        public RatingType? RatingType { get; set; }

        [JsonProperty("ratings")]
        public string? Ratings { get; set; }

        [JsonProperty("reference")]
        public string? Reference { get; set; }

        [JsonProperty("region")]
        public string? Region { get; set; }

        [JsonProperty("requester")]
        public string? Requester { get; set; }

        [JsonProperty("requester_type")]
        public string? RequesterType { get; set; }

        [JsonProperty("roof_not_rated")]
        public string? RoofNotRated { get; set; }

        [JsonProperty("select_placeholder")]
        public string? SelectPlaceholder { get; set; }

        [JsonProperty("size_opening")]
        public string? SizeOpening { get; set; }

        [JsonProperty("sleeve")]
        public string? Sleeve { get; set; }

        [JsonProperty("sleeve_other")]
        public string? SleeveOther { get; set; }

        /// <summary>
        /// The value under sleeve_type converts into SleeveType, while sleeve_type_2 just below is
        /// a plain string. The same JSON value can therefore succeed under one key and fail under
        /// the other.
        /// </summary>
        [JsonProperty("sleeve_type")]
        public SleeveType? SleeveType { get; set; }

        [JsonProperty("sleeve_type_2")]
        public string? SleeveType2 { get; set; }

        [JsonProperty("sleeved")]
        public string? Sleeved { get; set; }

        [JsonProperty("spandrel_addressing_method")]
        public string? SpandrelAddressingMethod { get; set; }

        [JsonProperty("stamp_needed")]
        public string? StampNeeded { get; set; }

        [JsonProperty("state")]
        public string? State { get; set; }

        [JsonProperty("steel_column_with_fire_resistive_coating")]
        public string? SteelColumnWithFireResistiveCoating { get; set; }

        [JsonProperty("steel_floor_ceiling")]
        public string? SteelFloorCeiling { get; set; }

        [JsonProperty("steel_stud")]
        public string? SteelStud { get; set; }

        [JsonProperty("structural_steel_member")]
        public string? StructuralSteelMember { get; set; }

        [JsonProperty("stud_width")]
        public string? StudWidth { get; set; }

        [JsonProperty("submit_to")]
        public string? SubmitTo { get; set; }

        [JsonProperty("submitted_as")]
        public string? SubmittedAs { get; set; }

        [JsonProperty("summary")]
        public string? Summary { get; set; }

        [JsonProperty("t_rating")]
        public string? TRating { get; set; }

        [JsonProperty("through_penetration")]
        public string? ThroughPenetration { get; set; }

        /// <summary>
        /// The two toggle texts are independent strings. The class neither requires both nor checks
        /// that they differ.
        /// </summary>
        [JsonProperty("toggle_value_no")]
        public string? ToggleValueNo { get; set; }

        [JsonProperty("toggle_value_yes")]
        public string? ToggleValueYes { get; set; }

        [JsonProperty("trades_info")]
        public string? TradesInfo { get; set; }

        [JsonProperty("trades_involved")]
        public string? TradesInvolved { get; set; }

        [JsonProperty("type_exterior_facade")]
        public string? TypeExteriorFacade { get; set; }

        [JsonProperty("typicals_docs")]
        public string? TypicalsDocs { get; set; }

        [JsonProperty("vertical_assembly")]
        public string? VerticalAssembly { get; set; }

        [JsonProperty("vertical_assembly_joint")]
        public string? VerticalAssemblyJoint { get; set; }

        [JsonProperty("vertical_assembly_joint_one")]
        public string? VerticalAssemblyJointOne { get; set; }

        [JsonProperty("vertical_assembly_joint_two")]
        public string? VerticalAssemblyJointTwo { get; set; }

        [JsonProperty("w_rating")]
        public string? WRating { get; set; }

        /// <summary>
        /// Hyphenated keys such as wall-to-column bind only through the attribute. A JSON key
        /// written as wall_to_column would not match and would leave this property null.
        /// </summary>
        [JsonProperty("wall-to-column")]
        public string? WallToColumn { get; set; }

        [JsonProperty("wall-to-wall")]
        public string? WallToWall { get; set; }

        /// <summary>
        /// wall_assembly, wall_assembly_one and wall_assembly_two bind separately. The numbered
        /// forms are not filled from the plain one.
        /// </summary>
        [JsonProperty("wall_assembly")]
        public string? WallAssembly { get; set; }

        [JsonProperty("wall_assembly_one")]
        public string? WallAssemblyOne { get; set; }

        [JsonProperty("wall_assembly_two")]
        public string? WallAssemblyTwo { get; set; }

        [JsonProperty("what_type_of_exterior_facade")]
        public string? WhatTypeOfExteriorFacade { get; set; }

        [JsonProperty("wood_floor_ceiling")]
        public string? WoodFloorCeiling { get; set; }

        [JsonProperty("wood_floor_ceiling_assembly")]
        public string? WoodFloorCeilingAssembly { get; set; }

        [JsonProperty("zero_spandrel")]
        public string? ZeroSpandrel { get; set; }

        [JsonProperty("zero_spandrel_system")]
        public string? ZeroSpandrelSystem { get; set; }

        /// <summary>
        /// new-project, add_project at the top and new further down are three keys feeding three
        /// properties, with no shared value between them.
        /// </summary>
        [JsonProperty("new-project")]
        public string? NewProject { get; set; }

        [JsonProperty("name")]
        public string? Name { get; set; }

        [JsonProperty("type-label")]
        public string? TypeLabel { get; set; }

        /// <summary>
        /// address1 and address2 bind separately from the address key above. None of the three is
        /// built from the others.
        /// </summary>
        [JsonProperty("address1")]
        public string? Address1 { get; set; }

        [JsonProperty("address2")]
        public string? Address2 { get; set; }

        /// <summary>
        /// When reading, the attribute binds the camelCase key zipCode. When writing, it makes the
        /// output use zipCode instead of the property name, so JSON written from this object keeps
        /// the same key spelling it was read with.
        /// </summary>
        [JsonProperty("zipCode")]
        public string? ZipCode { get; set; }

        [JsonProperty("portfolio")]
        public string? Portfolio { get; set; }

        /// <summary>
        /// usState is a different key from state above, and the two properties never feed each
        /// other.
        /// </summary>
        [JsonProperty("usState")]
        public string? UsState { get; set; }

        /// <summary>
        /// Binds the bare key new, which is distinct from new-project. The property stays null
        /// unless that exact key is present.
        /// </summary>
        [JsonProperty("new")]
        public string? New { get; set; }
        /// <summary>
        /// The value under validation converts into Validation and is null when the key is absent
        /// or null, like the other typed members.
        /// </summary>
        [JsonProperty("validation")]
        public Validation? Validation { get; set; }

        /// <summary>
        /// Last member. A new key is added the same way: an attribute with the exact key over a
        /// property whose type fits that key's JSON value, nullable so that an absent key reads as
        /// null.
        /// </summary>
        [JsonProperty("button")]
        public Button? Button { get; set; }
    }
}
