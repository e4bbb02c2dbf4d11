/*
 * Holds only const strings for the ej.create area: a nested class of request field names, then
 * option groups in which a dotted key starting with ej.create. is usually followed by short values
 * whose constant names add the suffix Value. No member runs code or keeps state, so nothing
 * depends on call order, and each constant can be read directly or used as a switch case label. A
 * key and its value are linked only through their names. Several strings recur under different
 * names, so code that compares strings alone cannot tell those constants apart.
 */
namespace VelvaVan.Standard.Constants
{
    /// <summary>
    /// Static, so it is never instantiated. Members are reached as EJConstants.Name, and the nested
    /// field names as EJConstants.RequestFileds.csName. Every string here is const, so each value
    /// is fixed when the code using it is built. A changed value reaches another assembly only
    /// after that assembly is rebuilt against this one.
    /// </summary>
    public static class EJConstants
    {
        /// <summary>
        /// Fifteen field names. Each string is its constant name without cs and with a lowercase
        /// first letter, e.g. csStartBytes → startBytes and csMd5Hash → md5Hash. String equality is
        /// ordinal and case-sensitive by default, so ApplicationId would not equal csApplicationId.
        /// </summary>
        public static class RequestFileds
        {
            public const string csApplicationId = "applicationId";
            public const string csId = "id";
            public const string csContentType = "contentType";
            public const string csName = "name";
            public const string csSize = "size";
            public const string csModifiedBy = "modifiedBy";
            public const string csParentId = "parentId";
            public const string csMd5Hash = "md5Hash";
            public const string csFile = "file";
            public const string csBlob = "blob";
            public const string csSessionId = "sessionId";
            public const string csPartNumber = "partNumber";
            public const string csStartBytes = "startBytes";
            public const string csChunkSize = "chunkSize";
            public const string csEndBytes = "endBytes";
        }

        /// <summary>
        /// Five top-level type keys, each directly under ej.create. with a snake_case tail. Their
        /// values in the next group are camelCase, so a value cannot be made by trimming a prefix
        /// from its key: CurtainWallType ends in curtain_wall, while CurtainWallTypeValue is
        /// curtainWall.
        /// </summary>
        public const string PenetrationType = "ej.create.penetration";
        public const string JointType = "ej.create.joint";
        public const string CurtainWallType = "ej.create.curtain_wall";
        public const string EndoShieldType = "ej.create.endo_sheild";
        public const string IntumescentSteelProtectionType = "ej.create.steel_protection";

        /// <summary>
        /// IntumescentSteelProtectionTypeValue is steelProtection, without the word in its constant
        /// name. When looking for where this type is matched, search by the string rather than the
        /// name.
        /// </summary>
        public const string PenetrationTypeValue = "penetration";
        public const string JointTypeValue = "joint";
        public const string CurtainWallTypeValue = "curtainWall";
        public const string EndoShieldTypeValue = "endoShield";
        public const string IntumescentSteelProtectionTypeValue = "steelProtection";

        /// <summary>
        /// Four endo shield keys with no constant carrying a Value suffix after them. Unlike the
        /// surrounding groups, they stand as keys alone.
        /// </summary>
        public const string EndoShieldDetails = "ej.create.endo_shield_details";
        public const string EndoShieldDetailsPlaceholder = "ej.create.endo_shield_details_placeholder";
        public const string EndoShieldResourcesLinkCaption = "ej.create.endo_shield_resources_link_caption";
        public const string EndoShieldInstallationGuide = "ej.create.endo_shield_installation_guide";

        /// <summary>
        /// Endo shield application keys share the prefix ej.create.endo_shield_application_type.,
        /// and each pairs by name with a value in the next group.
        /// </summary>
        public const string CircuitProtectionEndoShieldApplicationDetails = "ej.create.endo_shield_application_type.circuit_protection";
        public const string FuelLineProtectionEndoShieldApplicationDetails = "ej.create.endo_shield_application_type.fuel_line_protection";
        public const string ShaftAlternativeEndoShieldApplicationDetails = "ej.create.endo_shield_application_type.shaft_alternative";
        public const string FireFighterAirReplenishmentSystemEndoShieldApplicationDetails = "ej.create.endo_shield_application_type.firefighter_air_replenishment_system";
        public const string DistributedAntennaSystemEndoShieldApplicationDetails = "ej.create.endo_shield_application_type.distributed_antenna_system";
        public const string OtherEndoShieldApplicationDetails = "ej.create.endo_shield_application_type.other";

        /// <summary>
        /// Each value is esa_ plus the key's last segment, e.g.
        /// ej.create.endo_shield_application_type.shaft_alternative → esa_shaft_alternative.
        /// Because of that prefix, esa_other does not equal the plain other held by
        /// OtherAssemblyTypeValue, OtherSleeveValue and OtherFloorAssemblyValue.
        /// </summary>
        public const string CircuitProtectionEndoShieldApplicationDetailsValue = "esa_circuit_protection";
        public const string FuelLineProtectionEndoShieldApplicationDetailsValue = "esa_fuel_line_protection";
        public const string ShaftAlternativeEndoShieldApplicationDetailsValue = "esa_shaft_alternative";
        public const string FireFighterAirReplenishmentSystemEndoShieldApplicationDetailsValue = "esa_firefighter_air_replenishment_system";
        public const string DistributedAntennaSystemEndoShieldApplicationDetailsValue = "esa_distributed_antenna_system";
        public const string OtherEndoShieldApplicationDetailsValue = "esa_other";

        /// <summary>
        /// Service item type keys live under ej.create.service_item_types.; the next group gives
        /// each one a value with an st_ prefix.
        /// </summary>
        public const string SteelPipeConduitTubeServiceItemTypes = "ej.create.service_item_types.steel_pipe_conduit_tube";
        public const string ElectricalMetallicTubingServiceItemTypes = "ej.create.service_item_types.electrical_metallic_tubing";
        public const string SteelCableTrayServiceItemTypes = "ej.create.service_item_types.steel_cable_tray";
        public const string AluminumCableTrayServiceItemTypes = "ej.create.service_item_types.aluminum_cable_tray";
        public const string FiberglassCableTrayServiceItemTypes = "ej.create.service_item_types.fiberglass_cable_tray";
        public const string OtherServiceItemTypes = "ej.create.service_item_types.other";

        /// <summary>
        /// Each value is st_ plus the key's last segment, e.g.
        /// ej.create.service_item_types.steel_cable_tray → st_steel_cable_tray. So st_other stays
        /// distinct from esa_other above and from sp_other further down.
        /// </summary>
        public const string SteelPipeConduitTubeServiceItemTypesValue = "st_steel_pipe_conduit_tube";
        public const string ElectricalMetallicTubingServiceItemTypesValue = "st_electrical_metallic_tubing";
        public const string SteelCableTrayServiceItemTypesValue = "st_steel_cable_tray";
        public const string AluminumCableTrayServiceItemTypesValue = "st_aluminum_cable_tray";
        public const string FiberglassCableTrayServiceItemTypesValue = "st_fiberglass_cable_tray";
        public const string OtherServiceItemTypesValue = "st_other";

        /// <summary>
        /// The constant named ConcreteFloorAssemblyTypeConcreteFloorAssemblyType holds the same
        /// string as ConcreteFloorAssembly and ConcreteFloorHotizontalAssembly lower down. Editing
        /// one of these three declarations leaves the other two unchanged.
        /// </summary>
        public const string ConcreteFloorAssemblyTypeConcreteFloorAssemblyType = "ej.create.assembly_concrete_floor";
        public const string ConcreteWallAssemblyType = "ej.create.assembly_concrete_wall";
        public const string ConcreteFloorAndWallAssemblyType = "ej.create.assembly_concrete_floor_wall";
        public const string HollowFloorAssemblyType = "ej.create.assembly_hollow_core_floor";
        public const string ConcMtlDeckAssemblyType = "ej.create.assembly_conc_mtl_deck";
        public const string GypsumWallAssemblyType = "ej.create.assembly_gypsum_wall";
        public const string GypShaftWallAssemblyType = "ej.create.assembly_gyp_shaft_wall";
        public const string WoodFramedAssemblyType = "ej.create.assembly_wood_framed_floor";
        public const string SteelFramedAssemblyType = "ej.create.assembly_steel_framed_floor";
        /// <summary>
        /// Same string as MassTimberFloorAssembly and AssemblyMassTimberFloorHotizontalAssembly
        /// further down.
        /// </summary>
        public const string MassTimberFloorAssemblyType = "ej.create.assembly_mass_timber_floor";
        /// <summary>
        /// Same string as MassTimberWallAssembly in the wall assembly group.
        /// </summary>
        public const string MassTimberWallAssemblyType = "ej.create.assembly_mass_timber_wall";
        /// <summary>
        /// OtherAssemblyType is ej.create.other, the same key string as RatingOther and
        /// OtherSleeve. Three constants in three groups share it.
        /// </summary>
        public const string OtherAssemblyType = "ej.create.other";

        /// <summary>
        /// Each of these twelve values is its key with the ej.create. prefix removed:
        /// ej.create.assembly_gyp_shaft_wall → assembly_gyp_shaft_wall, and ej.create.other →
        /// other. Other than other, none of them equals a value in the floor, wall or horizontal
        /// assembly groups, whose values are camelCase.
        /// </summary>
        public const string ConcreteFloorAssemblyTypeValue = "assembly_concrete_floor";
        public const string ConcreteWallAssemblyTypeValue = "assembly_concrete_wall";
        public const string ConcreteFloorAndWallAssemblyTypeValue = "assembly_concrete_floor_wall";
        public const string HollowFloorAssemblyTypeValue = "assembly_hollow_core_floor";
        public const string ConcMtlDeckAssemblyTypeValue = "assembly_conc_mtl_deck";
        public const string GypsumWallAssemblyTypeValue = "assembly_gypsum_wall";
        public const string GypShaftWallAssemblyTypeValue = "assembly_gyp_shaft_wall";
        public const string WoodFramedAssemblyTypeValue = "assembly_wood_framed_floor";
        public const string SteelFramedAssemblyTypeValue = "assembly_steel_framed_floor";
        public const string MassTimberFloorAssemblyTypeValue = "assembly_mass_timber_floor";
        public const string MassTimberWallAssemblyTypeValue = "assembly_mass_timber_wall";
        public const string OtherAssemblyTypeValue = "other";

        /// <summary>
        /// NotSelected holds the same string as NotSelectedAccessibility, and no value constant is
        /// paired with either.
        /// </summary>
        public const string NotSelected = "ej.create.not_selected";
        /// <summary>
        /// The rating keys below are shared by two value lists, one with f_ and one with t_,
        /// matched by name. For example, Rating2 pairs with FRating2Value f_rating_2 and with
        /// TRating2Value t_rating_2.
        /// </summary>
        public const string Rating0 = "ej.create.rating_type.rating_0";
        public const string Rating1 = "ej.create.rating_type.rating_1";
        public const string Rating2 = "ej.create.rating_type.rating_2";
        public const string Rating3 = "ej.create.rating_type.rating_3";
        public const string Rating4 = "ej.create.rating_type.rating_4";
        /// <summary>
        /// RatingTF pairs only with TRatingTFValue; the F list has no value for it.
        /// </summary>
        public const string RatingTF = "ej.create.rating_type.rating_equal_f_t";
        public const string Rating1_2 = "ej.create.rating_type.rating_1_2";
        /// <summary>
        /// Rating1_30 pairs only with FRating1_30Value; the T list has no 1_30 value.
        /// </summary>
        public const string Rating1_30 = "ej.create.rating_type.rating_1_30";
        public const string Rating1_2_3 = "ej.create.rating_type.rating_1_2_and_3";
        public const string Rating2_3 = "ej.create.rating_type.rating_2_and_3";
        public const string RatingOther = "ej.create.other";
        /// <summary>
        /// RatingOtherDescription pairs with FRatingOtherDescriptionValue and has no T counterpart.
        /// </summary>
        public const string RatingOtherDescription = "ej.create.rating_type.f_rating_other_descr";

        /// <summary>
        /// Most F values are f_ plus the key's last segment, e.g. ej.create.rating_type.rating_3 →
        /// f_rating_3. FRatingOtherValue is f_rating_other, while its key RatingOther is
        /// ej.create.other.
        /// </summary>
        public const string FRating0Value = "f_rating_0";
        public const string FRating1Value = "f_rating_1";
        public const string FRating2Value = "f_rating_2";
        public const string FRating3Value = "f_rating_3";
        public const string FRating4Value = "f_rating_4";
        public const string FRating1_2Value = "rating_1_2";
        public const string FRating1_30Value = "f_rating_1_30";
        public const string FRating1_2_3Value = "f_rating_1_2_and_3";
        public const string FRating2_3Value = "f_rating_2_and_3";
        public const string FRatingOtherValue = "f_rating_other";
        /// <summary>
        /// The value is f_rating_other_description, while its key ends in f_rating_other_descr, so
        /// this value is not a trimmed copy of the key.
        /// </summary>
        public const string FRatingOtherDescriptionValue = "f_rating_other_description";

        /// <summary>
        /// T values use a t_ prefix, e.g. Rating4 → t_rating_4. TRatingTFValue keeps the key's tail
        /// as t_rating_equal_f_t.
        /// </summary>
        public const string TRating0Value = "t_rating_0";
        public const string TRating1Value = "t_rating_1";
        public const string TRating2Value = "t_rating_2";
        public const string TRating3Value = "t_rating_3";
        public const string TRating4Value = "t_rating_4";
        public const string TRatingTFValue = "t_rating_equal_f_t";
        public const string TRating1_2Value = "t_rating_1_and_2";
        public const string TRating1_2_3Value = "t_rating_1_2_and_3";
        public const string TRating2_3Value = "t_rating_2_and_3";
        public const string TRatingOtherValue = "t_rating_other";

        /// <summary>
        /// NotSelectedAccessibility has no Value constant, so the four values below cover only the
        /// chosen sides.
        /// </summary>
        public const string NotSelectedAccessibility = "ej.create.not_selected";
        public const string BothSidesAccessibility = "ej.create.accessibility_type.both_sides";
        public const string OneSideWallAccessibility = "ej.create.accessibility_type.one_side";
        /// <summary>
        /// The key ends in top_side and the value is topSide. The constant name says OneSide while
        /// both strings name the top side, so match on the strings.
        /// </summary>
        public const string OneSideFloorAccessibility = "ej.create.accessibility_type.top_side";
        public const string BottomSideFloorAccessibility = "ej.create.accessibility_type.bottom_side";


        /// <summary>
        /// Each value is the camelCase form of its key tail: both_sides → bothSides, one_side →
        /// oneSide, top_side → topSide, bottom_side → bottomSide.
        /// </summary>
        public const string BothSidesAccessibilityValue = "bothSides";
        public const string OneSideWallAccessibilityValue = "oneSide";
        public const string OneSideFloorAccessibilityValue = "topSide";
        public const string BottomSideFloorAccessibilityValue = "bottomSide";

        /// <summary>
        /// Penetration type keys. Each value in the next group is its key without ej.create., e.g.
        /// ej.create.blank_opening → blank_opening.
        /// </summary>
        public const string ThroughPenetrationType = "ej.create.through_penetration";
        public const string MembranePenetrationType = "ej.create.membrane";
        public const string BlankOpeningPenetrationType = "ej.create.blank_opening";
        public const string MultiplePenetrationType = "ej.create.multiple_penetrants";

        /// <summary>
        /// ThroughPenPenetrationTypeValue pairs with ThroughPenetrationType, although the two names
        /// differ in their middle part.
        /// </summary>
        public const string ThroughPenPenetrationTypeValue = "through_penetration";
        public const string MembranePenetrationTypeValue = "membrane";
        public const string BlankOpeningPenetrationTypeValue = "blank_opening";
        public const string MultiplePenetrationTypeValue = "multiple_penetrants";

        /// <summary>
        /// Penetrant category keys under ej.create.penetrant.; the values in the next group equal
        /// the last segment, with one exception. BusWayPenetrant ends in electrical_busway, while
        /// BusWayPenetrantValue is busway.
        /// </summary>
        public const string NonMetalicPenetrant = "ej.create.penetrant.non_metallic";
        public const string MetalicPenetrant = "ej.create.penetrant.metallic";
        public const string DuctPenetrant = "ej.create.penetrant.duct";
        public const string CableTrayPenetrant = "ej.create.penetrant.cable_tray";
        public const string BusWayPenetrant = "ej.create.penetrant.electrical_busway";
        public const string CableBundlePenetrant = "ej.create.penetrant.cable_bundle";
        public const string MechanicalSupportPenetrant = "ej.create.penetrant.mechanical_support";
        public const string ElectricalBoxPenetrant = "ej.create.penetrant.electrical_box";
        public const string ValvePenetrant = "ej.create.penetrant.valve";
        public const string HvacPenetrant = "ej.create.penetrant.hvac";

        public const string NonMetalicPenetrantValue = "non_metallic";
        public const string MetalicPenetrantValue = "metallic";
        public const string DuctPenetrantValue = "duct";
        public const string CableTrayPenetrantValue = "cable_tray";
        public const string BusWayPenetrantValue = "busway";
        public const string CableBundlePenetrantValue = "cable_bundle";
        public const string MechanicalSupportPenetrantValue = "mechanical_support";
        public const string ElectricalBoxPenetrantValue = "electrical_box";
        public const string ValvePenetrantValue = "valve";
        public const string HvacPenetrantValue = "hvac";

        /// <summary>
        /// Metallic penetrant keys. Each value in the next group is the key's last segment, e.g.
        /// ej.create.penetrant_metallic.copper_pipe → copper_pipe. SteelTubeComboMetallic pairs by
        /// string with SteelTubeMetallicValue, whose name has no Combo.
        /// </summary>
        public const string SteelMetallic = "ej.create.penetrant_metallic.steel";
        public const string SteelPipeMetallic = "ej.create.penetrant_metallic.steel_pipe";
        public const string CastIconMetallic = "ej.create.penetrant_metallic.cast_icon";
        public const string CopperPipeMetallic = "ej.create.penetrant_metallic.copper_pipe";
        public const string SteelConduitMetallic = "ej.create.penetrant_metallic.steel_conduit";
        public const string EmtMetallic = "ej.create.penetrant_metallic.emt";
        public const string FlexibleConduitMetallic = "ej.create.penetrant_metallic.flexible_conduit";
        public const string AluminumMetallic = "ej.create.penetrant_metallic.aluminum";
        public const string MedicalGasMetallic = "ej.create.penetrant_metallic.medical_gas";
        public const string SteelTubeComboMetallic = "ej.create.penetrant_metallic.steel_tube";

        /// <summary>
        /// SteelPipeMetallicValue is steel_pipe, the same string as SteelPipeSleeveValue. A bare
        /// steel_pipe therefore does not show whether it came from the penetrant group or the
        /// sleeve group.
        /// </summary>
        public const string SteelMetallicValue = "steel";
        public const string SteelPipeMetallicValue = "steel_pipe";
        public const string CastIconMetallicValue = "cast_icon";
        public const string CopperPipeMetallicValue = "copper_pipe";
        public const string SteelConduitMetallicValue = "steel_conduit";
        public const string EmtMetallicValue = "emt";
        public const string FlexibleConduitMetallicValue = "flexible_conduit";
        public const string AluminumMetallicValue = "aluminum";
        public const string MedicalGasMetallicValue = "medical_gas";
        public const string SteelTubeMetallicValue = "steel_tube";

        /// <summary>
        /// Two duct shape keys; their values are the last segments.
        /// </summary>
        public const string RoundDuct = "ej.create.penetrant_duct.round";
        public const string RectangularDuct = "ej.create.penetrant_duct.rectangular";

        /// <summary>
        /// round and rectangular equal RoundOpeningTypeValue and RectangularOpeningTypeValue. The
        /// duct and opening groups share these value strings and differ only in their keys.
        /// </summary>
        public const string RoundDuctValue = "round";
        public const string RectangularDuctValue = "rectangular";

        /// <summary>
        /// Twenty nonmetallic penetrant keys. Each value in the next group is the last key segment,
        /// e.g. ej.create.penetrant_nonmetallic.cpvc_sprinkler → cpvc_sprinkler.
        /// </summary>
        public const string PvcNonmetallic = "ej.create.penetrant_nonmetallic.pvc";
        public const string CpvcNonmetallic = "ej.create.penetrant_nonmetallic.cpvc";
        public const string CpvcSprinklerNonmetallic = "ej.create.penetrant_nonmetallic.cpvc_sprinkler";
        public const string AbsNonmetallic = "ej.create.penetrant_nonmetallic.abs";
        public const string FrppNonmetallic = "ej.create.penetrant_nonmetallic.frpp";
        public const string PvdfNonmetallic = "ej.create.penetrant_nonmetallic.pvdf";
        public const string PPNonmetallic = "ej.create.penetrant_nonmetallic.pp";
        public const string PexNonmetallic = "ej.create.penetrant_nonmetallic.pex";
        public const string GlassNonmetallic = "ej.create.penetrant_nonmetallic.glass";
        public const string RncNonmetallic = "ej.create.penetrant_nonmetallic.rnc";
        public const string EntNonmetallic = "ej.create.penetrant_nonmetallic.ent";
        public const string OfrNonmetallic = "ej.create.penetrant_nonmetallic.ofr";
        public const string HdpeNonmetallic = "ej.create.penetrant_nonmetallic.hdpe";
        public const string FrpNonmetallic = "ej.create.penetrant_nonmetallic.frp";
        public const string PneumaticTubingNonmetallic = "ej.create.penetrant_nonmetallic.pneumatic_tubing";
        public const string MicroDuctNonmetallic = "ej.create.penetrant_nonmetallic.micro_duct";
        public const string FlexibleNylonNonmetallic = "ej.create.penetrant_nonmetallic.flexible_nylon";
        public const string DoublePipeNonmetallic = "ej.create.penetrant_nonmetallic.double_pipe";
        public const string PolyethyleneNonmetallic = "ej.create.penetrant_nonmetallic.polyethylene";
        public const string XfrNonmetallic = "ej.create.penetrant_nonmetallic.xfr";

        /// <summary>
        /// PvcNonmetallicValue equals PvcPipeSleeveValue (pvc), and PolyethyleneNonmetallicValue
        /// equals PolyetheleneInsulationValue (polyethylene). Each of these two strings stands for
        /// options in two groups.
        /// </summary>
        public const string PvcNonmetallicValue = "pvc";
        public const string CpvcNonmetallicValue = "cpvc";
        public const string CpvcSprinklerNonmetallicValue = "cpvc_sprinkler";
        public const string AbsNonmetallicValue = "abs";
        public const string FrppNonmetallicValue = "frpp";
        public const string PvdfNonmetallicValue = "pvdf";
        public const string PPNonmetallicValue = "pp";
        public const string PexNonmetallicValue = "pex";
        public const string GlassNonmetallicValue = "glass";
        public const string RncNonmetallicValue = "rnc";
        public const string EntNonmetallicValue = "ent";
        public const string OfrNonmetallicValue = "ofr";
        public const string HdpeNonmetallicValue = "hdpe";
        public const string FrpNonmetallicValue = "frp";
        public const string PneumaticTubingNonmetallicValue = "pneumatic_tubing";
        public const string MicroDuctNonmetallicValue = "micro_duct";
        public const string FlexibleNylonNonmetallicValue = "flexible_nylon";
        public const string DoublePipeNonmetallicValue = "double_pipe";
        public const string PolyethyleneNonmetallicValue = "polyethylene";
        public const string XfrNonmetallicValue = "xfr";

        /// <summary>
        /// Structural penetrant keys sit one level deeper, under
        /// ej.create.penetrant_structural.mechanical_support.; their values keep only the last
        /// segment, steel_strut and steel_beam.
        /// </summary>
        public const string SteelStrutStructural = "ej.create.penetrant_structural.mechanical_support.steel_strut";
        public const string SteelBeamStructural = "ej.create.penetrant_structural.mechanical_support.steel_beam";

        public const string SteelStrutStructuralValue = "steel_strut";
        public const string SteelBeamStructuralValue = "steel_beam";

        /// <summary>
        /// Insulation keys under ej.create.insulation_type.; each value is the last segment, as in
        /// ej.create.insulation_type.ab_pvc → ab_pvc.
        /// </summary>
        public const string GlassFiberInsulation = "ej.create.insulation_type.glass_fiber";
        public const string AbPvcInsulation = "ej.create.insulation_type.ab_pvc";
        public const string CellularGlassInsulation = "ej.create.insulation_type.cellular_glass";
        public const string MineralFiberInsulation = "ej.create.insulation_type.mineral_fiber";
        public const string PolyetheleneInsulation = "ej.create.insulation_type.polyethylene";
        public const string CalciumSilicateInsulation = "ej.create.insulation_type.calcium_silicate";
        public const string PolyisocyanurateInsulation = "ej.create.insulation_type.polyisocyanurate";
        public const string PolyolefinInsulation = "ej.create.insulation_type.polyolefin";
        public const string DuctWrapInsulation = "ej.create.insulation_type.duct_wrap";

        public const string GlassFiberInsulationValue = "glass_fiber";
        public const string AbPvcInsulationValue = "ab_pvc";
        public const string CellularGlassInsulationValue = "cellular_glass";
        public const string MineralFiberInsulationValue = "mineral_fiber";
        public const string PolyetheleneInsulationValue = "polyethylene";
        public const string CalciumSilicateInsulationValue = "calcium_silicate";
        public const string PolyisocyanurateInsulationValue = "polyisocyanurate";
        public const string PolyolefinInsulationValue = "polyolefin";
        public const string DuctWrapInsulationValue = "duct_wrap";

        /// <summary>
        /// Sleeve keys under ej.create.sleeve_type.; OtherSleeve reuses ej.create.other instead of
        /// a sleeve_type key. Each value is the key's last segment, so
        /// ej.create.sleeve_type.wire_mesh → wire_mesh and ej.create.other → other.
        /// </summary>
        public const string SteelPipeSleeve = "ej.create.sleeve_type.steel_pipe";
        public const string SheetMetalSleeve = "ej.create.sleeve_type.sheet_metal";
        public const string WireMeshSleeve = "ej.create.sleeve_type.wire_mesh";
        public const string PvcPipeSleeve = "ej.create.sleeve_type.pvc";
        public const string OtherSleeve = "ej.create.other";

        public const string SteelPipeSleeveValue = "steel_pipe";
        public const string SheetMetalSleeveValue = "sheet_metal";
        public const string WireMeshSleeveValue = "wire_mesh";
        public const string PvcPipeSleeveValue = "pvc";
        public const string OtherSleeveValue = "other";

        /// <summary>
        /// Joint type keys use hyphens, unlike the underscores elsewhere. Each value is the
        /// hyphenated tail turned into camelCase, e.g. ej.create.continuity-head-of-wall →
        /// continuityHeadOfWall.
        /// </summary>
        public const string HeadOrWallJointType = "ej.create.head-of-wall";
        public const string WallToWallJointType = "ej.create.wall-to-wall";
        public const string FloorToWallJointType = "ej.create.floor-to-wall";
        public const string FloorToFloorJointType = "ej.create.floor-to-floor";
        public const string BottomOfWallJointType = "ej.create.bottom-of-wall";
        public const string WallToColumnJointType = "ej.create.wall-to-column";
        public const string ContinuityHeadOfWallJointType = "ej.create.continuity-head-of-wall";

        /// <summary>
        /// All seven values start lowercase and join words without separators, so none of them
        /// equals a hyphenated key tail above.
        /// </summary>
        public const string HeadOrWallJointTypeValue = "headOfWall";
        public const string WallToWallJointTypeValue = "wallToWall";
        public const string FloorToWallJointTypeValue = "floorToWall";
        public const string FloorToFloorJointTypeValue = "floorToFloor";
        public const string BottomOfWallJointTypeValue = "bottomOfWall";
        public const string WallToColumnJointTypeValue = "wallToColumn";
        public const string ContinuityHeadOfWallJointTypeValue = "continuityHeadOfWall";

        /// <summary>
        /// Floor assembly keys. ConcreteFloorAssembly, HollowCoreFloorAssembly and both concrete
        /// metal deck keys hold the same strings as the first four keys of the horizontal assembly
        /// group. MassTimberFloorAssembly equals MassTimberFloorAssemblyType.
        /// </summary>
        public const string ConcreteFloorAssembly = "ej.create.assembly_concrete_floor";
        public const string HollowCoreFloorAssembly = "ej.create.assembly_hollow_core_floor";
        /// <summary>
        /// Perp and Paral in the names stand for the key tails conc_mtl_deck_perpendicular and
        /// conc_mtl_deck_parallel.
        /// </summary>
        public const string ConcMltDeckPerpFloorAssembly = "ej.create.assembly_conc_mtl_deck_perpendicular";
        public const string ConcMltDeckParalFloorAssembly = "ej.create.assembly_conc_mtl_deck_parallel";
        public const string StructuralSteelFloorAssembly = "ej.create.assembly_structural_steel_member";
        public const string RoofFloorAssembly = "ej.create.assembly_roof";
        public const string WoodFloorFloorAssembly = "ej.create.assembly_wood_floor";
        public const string ConcreteStairFloorAssembly = "ej.create.assembly_concrete_stair";
        public const string SteelColumnFloorAssembly = "ej.create.assembly_steel_column";
        public const string MassTimberFloorAssembly = "ej.create.assembly_mass_timber_floor";
        /// <summary>
        /// Its key is ej.create.steel_framed_assembly, without the assembly_ start shared by every
        /// other key in this group. Its value is steelFramedFloorCeilingAssembly.
        /// </summary>
        public const string SteelFlamedFloorAssembly = "ej.create.steel_framed_assembly";
        public const string G500FloorAssembly = "ej.create.assembly_g500";
        public const string MetalRoofDeckFireproofingFloorAssembly = "ej.create.assembly_metal_roof_deck_fireproofing";
        public const string ConcreteRoofFloorAssembly = "ej.create.assembly_concrete_roof";
        public const string ConcreteRoofMetalDeckingFloorAssembly = "ej.create.assembly_concrete_roof_metal_decking";

        /// <summary>
        /// These values are camelCase and do not come from trimming their keys:
        /// ej.create.assembly_structural_steel_member → structuralSteel. The values concreteFloor,
        /// hollowCoreFloor, concMtlDeckPerpendicular, concMtlDeckParallel and massTimberFloor also
        /// appear in the horizontal assembly group.
        /// </summary>
        public const string ConcreteFloorAssemblyValue = "concreteFloor";
        public const string HollowCoreFloorAssemblyValue = "hollowCoreFloor";
        public const string ConcMltDeckPerpFloorAssemblyValue = "concMtlDeckPerpendicular";
        public const string ConcMltDeckParalFloorAssemblyValue = "concMtlDeckParallel";
        public const string StructuralSteelFloorAssemblyValue = "structuralSteel";
        public const string RoofFloorAssemblyValue = "roof";
        public const string WoodFloorFloorAssemblyValue = "woodFloor";
        public const string ConcreteStairFloorAssemblyValue = "concreteStair";
        public const string SteelColumnFloorAssemblyValue = "steelColumn";
        public const string MassTimberFloorAssemblyValue = "massTimberFloor";
        public const string SteelFlamedFloorAssemblyValue = "steelFramedFloorCeilingAssembly";
        public const string G500FloorAssemblyValue = "g500";
        public const string MetalRoofDeckFireproofingFloorAssemblyValue = "metalRoofDeckFireproofing";
        public const string ConcreteRoofFloorAssemblyValue = "concreteRoof";
        public const string ConcreteRoofMetalDeckingFloorAssemblyValue = "concreteRoofMetalDecking";
        /// <summary>
        /// OtherFloorAssemblyValue has no key of its own in this group. Its string, other, equals
        /// OtherAssemblyTypeValue and OtherSleeveValue.
        /// </summary>
        public const string OtherFloorAssemblyValue = "other";

        /// <summary>
        /// Wall assembly keys. ConcreteWallBlockWallAssembly and MassiveTimberWall have no constant
        /// with a Value suffix, and MassTimberWallAssembly equals MassTimberWallAssemblyType.
        /// </summary>
        public const string ConcreteWallBlockWallAssembly = "ej.create.concrete_wall_block_wall";
        public const string ConcreteWallAssembly = "ej.create.concrete_wall";
        public const string GypsumWallAssembly = "ej.create.gypsum_wall";
        public const string GypsumShaftWallAssembly = "ej.create.gypsum_shaft_wall";
        public const string MassiveTimberWall = "ej.create.mass_timber_wall";
        public const string MassTimberWallAssembly = "ej.create.assembly_mass_timber_wall";
        public const string ConcreteBlockWallWallAssembly = "ej.create.concrete_block_wall";
        /// <summary>
        /// Same key as SteelColumnWithFireResistiveCoatingHotizontalAssembly, yet the paired values
        /// differ: fireResistiveCoating here and steelColumnWithFireResistiveCoating in the
        /// horizontal group. For this string, the key alone does not fix the value.
        /// </summary>
        public const string FireResistiveCoatingWallAssembly = "ej.create.steel_column_with_fire_resistive_coating";

        /// <summary>
        /// Wall values are camelCase and differ from their key tails, e.g.
        /// ej.create.concrete_block_wall → concreteBlockWall and ej.create.gypsum_shaft_wall →
        /// gypsumShaftWall.
        /// </summary>
        public const string ConcreteWallAssemblyValue = "concreteWall";
        public const string GypsumWallAssemblyValue = "gypsumWall";
        public const string GypsumShaftWallAssemblyValue = "gypsumShaftWall";
        public const string MassTimberWallAssemblyValue = "massTimberWall";
        public const string ConcreteBlockWallWallAssemblyValue = "concreteBlockWall";
        public const string FireResistiveCoatingWallAssemblyValue = "fireResistiveCoating";

        /// <summary>
        /// Seventeen curtain wall keys. The seventeen values below are declared in a different
        /// order, so pair them by constant name, not by position.
        /// AluminumSpandrelPanelCurtainWallType pairs with the constant named
        /// AluminumSpandrelPandelCurtainWallTypeValue.
        /// </summary>
        public const string AluminumFramedCurtainWallType = "ej.create.aluminum_framed_curtain_wall";
        public const string InsulatedMetalPanelCurtainWallType = "ej.create.insulated_metal_panel";
        public const string PrecastConcreteCurtainWallType = "ej.create.precast_concrete";
        public const string GlassFiberReinforcedConcreteCurtainWallType = "ej.create.glass_fiber_reinforced_concrete";
        public const string AluminumSpandrelPanelCurtainWallType = "ej.create.aluminum_spandrel_panel";
        public const string ConcreteStoneOrOtherPanelCurtainWallType = "ej.create.concrete_panel_with_steel_framing";
        public const string ConcreteTiltUpPanelCurtainWallType = "ej.create.concrete_tilt_up_panel";
        public const string ExteriorGypsumWithBrickFacadeCurtainWallType = "ej.create.exterior_gypsum_with_steel_stud_framing";
        public const string ExteriorGypsumWithEifsFacadeCurtainWallType = "ej.create.exterior_gypsum_with_eifs_facade";
        public const string ExteriorGypsumWithSteelAluminumSidingCurtainWallType = "ej.create.exterior_gypsum_with_steel_aluminum_siding";
        public const string ExteriorGypsumWithStoneFacadeCurtainWallType = "ej.create.exterior_gypsum_with_brick_or_stone_facade";
        public const string GfrcSpandrelPanelCurtainWallType = "ej.create.gfrc_spandrel_panel";
        public const string GlassSpandrelPanelCurtainWallType = "ej.create.glass_spandrel_panel";
        public const string GlassSpandrelPanelWithSteelBackPanCurtainWallType = "ej.create.glass_spandrel_panel_with_steel_back_pan";
        public const string GraniteSpandrelPanelCurtainWallType = "ej.create.granite_spandrel_panel";
        public const string ZeroSpandrelCurtainWallType = "ej.create.zero_spandrel";
        public const string RatedWallCurtainWallType = "ej.create.rated_wall_to_non_rated_exterior_wall";

        /// <summary>
        /// Each value here is the camelCase form of its key tail. For example,
        /// ej.create.glass_spandrel_panel_with_steel_back_pan → glassSpandrelPanelWithSteelBackPan,
        /// and ej.create.rated_wall_to_non_rated_exterior_wall → ratedWallToNonRatedExteriorWall.
        /// </summary>
        public const string AluminumFramedCurtainWallTypeValue = "aluminumFramedCurtainWall";
        public const string AluminumSpandrelPandelCurtainWallTypeValue = "aluminumSpandrelPanel";
        public const string ConcreteStoneOrOtherPanelCurtainWallTypeValue = "concretePanelWithSteelFraming";
        public const string ConcreteTiltUpPanelCurtainWallTypeValue = "concreteTiltUpPanel";
        public const string ExteriorGypsumWithBrickFacadeCurtainWallTypeValue = "exteriorGypsumWithSteelStudFraming";
        public const string InsulatedMetalPanelCurtainWallTypeValue = "insulatedMetalPanel";
        public const string PrecastConcreteCurtainWallTypeValue = "precastConcrete";
        public const string GlassFiberReinforcedConcreteCurtainWallTypeValue = "glassFiberReinforcedConcrete";
        public const string ExteriorGypsumWithEifsFacadeCurtainWallTypeValue = "exteriorGypsumWithEifsFacade";
        public const string ExteriorGypsumWithSteelAluminumSidingCurtainWallTypeValue = "exteriorGypsumWithSteelAluminumSiding";
        public const string ExteriorGypsumWithStoneFacadeCurtainWallTypeValue = "exteriorGypsumWithBrickOrStoneFacade";
        public const string GfrcSpandrelPanelCurtainWallTypeValue = "gfrcSpandrelPanel";
        public const string GlassSpandrelPanelCurtainWallTypeValue = "glassSpandrelPanel";
        public const string GlassSpandrelPanelWithSteelBackPanCurtainWallTypeValue = "glassSpandrelPanelWithSteelBackPan";
        public const string GraniteSpandrelPanelCurtainWallTypeValue = "graniteSpandrelPanel";
        public const string ZeroSpandrelCurtainWallTypeValue = "zeroSpandrel";
        public const string RatedWallCurtainWallTypeValue = "ratedWallToNonRatedExteriorWall";

        /// <summary>
        /// Spandrel method keys. OtherMethodSpandrelType ends in other_please_describe, not the
        /// ej.create.other key shared by other groups.
        /// </summary>
        public const string CurtainWallInsulationMethodSpandrelType = "ej.create.curtain_wall_insulation";
        public const string InsulatedBackpanMethodSpandrelType = "ej.create.insulated_backpan";
        public const string InsulatedShadowBoxMethodSpandrelType = "ej.create.insulated_shadow_box";
        public const string ZeroSpandrelSystemMethodSpandrelType = "ej.create.zero_spandrel_system";
        public const string OtherMethodSpandrelType = "ej.create.other_please_describe";

        public const string CurtainWallInsulationMethodSpandrelTypeValue = "curtainWallInsulation";
        public const string InsulatedBackpanMethodSpandrelTypeValue = "insulatedBackpan";
        public const string InsulatedShadowBoxMethodSpandrelTypeValue = "insulatedShadowBox";
        public const string ZeroSpandrelSystemMethodSpandrelTypeValue = "zeroSpandrelSystem";
        /// <summary>
        /// Two value constants serve the other option: otherPleaseDescribe, the camelCase of the
        /// key tail, and other. A comparison against OtherMethodSpandrelTypeValue alone does not
        /// match the string other, which also equals OtherAssemblyTypeValue and OtherSleeveValue.
        /// </summary>
        public const string OtherMethodSpandrelTypeValue = "otherPleaseDescribe";
        public const string OtherMethodSpandrelTypeValueOld = "other";

        /// <summary>
        /// Horizontal assembly keys. The first four equal ConcreteFloorAssembly,
        /// HollowCoreFloorAssembly, ConcMltDeckParalFloorAssembly and ConcMltDeckPerpFloorAssembly,
        /// with parallel declared before perpendicular here.
        /// </summary>
        public const string ConcreteFloorHotizontalAssembly = "ej.create.assembly_concrete_floor";
        public const string HollowCoreFloorHotizontalAssembly = "ej.create.assembly_hollow_core_floor";
        public const string ConcMtlDeckParallelHotizontalAssembly = "ej.create.assembly_conc_mtl_deck_parallel";
        public const string ConcMtlDeckPerpendicularHotizontalAssembly = "ej.create.assembly_conc_mtl_deck_perpendicular";
        public const string StructuralSteelMemberHotizontalAssembly = "ej.create.structural_steel_member";
        public const string RoofNotRatedHotizontalAssembly = "ej.create.roof_not_rated";
        public const string WoodFloorCeilingAssemblyHotizontalAssembly = "ej.create.wood_floor_ceiling_assembly";
        /// <summary>
        /// Same key as FireResistiveCoatingWallAssembly, but paired here with
        /// steelColumnWithFireResistiveCoating.
        /// </summary>
        public const string SteelColumnWithFireResistiveCoatingHotizontalAssembly = "ej.create.steel_column_with_fire_resistive_coating";
        public const string ConcreteStairCaseHotizontalAssembly = "ej.create.concrete_stair_case";
        /// <summary>
        /// MassTimberFloorHotizontalAssembly and AssemblyMassTimberFloorHotizontalAssembly hold
        /// different keys, mass_timber_floor and assembly_mass_timber_floor. Only the first has a
        /// value constant, massTimberFloor.
        /// </summary>
        public const string MassTimberFloorHotizontalAssembly = "ej.create.mass_timber_floor";
        public const string ConcreteHollowFloorHotizontalAssembly = "ej.create.concrete_hollow_floor";
        public const string ConcreteOverMetalDeckHotizontalAssembly = "ej.create.concrete_over_metal_deck";
        public const string WoodFloorCeilingHotizontalAssembly = "ej.create.wood_floor_ceiling";
        public const string SteelFloorCeilingHotizontalAssembly = "ej.create.steel_floor_ceiling";
        public const string ConcreteFloorMinHotizontalAssembly = "ej.create.concrete_floor_min";
        public const string AssemblyMassTimberFloorHotizontalAssembly = "ej.create.assembly_mass_timber_floor";

        /// <summary>
        /// Where options overlap, these values repeat the floor group's camelCase values, e.g.
        /// concreteFloor and hollowCoreFloor. However, StructuralSteelMemberHotizontalAssemblyValue
        /// is structuralSteelMember, not the floor group's structuralSteel.
        /// </summary>
        public const string ConcreteFloorHotizontalAssemblyValue = "concreteFloor";
        public const string HollowCoreFloorHotizontalAssemblyValue = "hollowCoreFloor";
        public const string ConcMtlDeckParallelHotizontalAssemblyValue = "concMtlDeckParallel";
        public const string ConcMtlDeckPerpendicularHotizontalAssemblyValue = "concMtlDeckPerpendicular";
        public const string StructuralSteelMemberHotizontalAssemblyValue = "structuralSteelMember";
        public const string RoofNotRatedHotizontalAssemblyValue = "roofNotRated";
        public const string WoodFloorCeilingAssemblyHotizontalAssemblyValue = "woodFloorCeilingAssembly";
        public const string SteelColumnWithFireResistiveCoatingHotizontalAssemblyValue = "steelColumnWithFireResistiveCoating";
        public const string ConcreteStairCaseHotizontalAssemblyValue = "concreteStairCase";
        public const string MassTimberFloorHotizontalAssemblyValue = "massTimberFloor";
        public const string ConcreteHollowFloorHotizontalAssemblyValue = "concreteHollowFloor";
        public const string ConcreteOverMetalDeckHotizontalAssemblyValue = "concreteOverMetalDeck";
        public const string WoodFloorCeilingHotizontalAssemblyValue = "woodFloorCeiling";
        public const string SteelFloorCeilingHotizontalAssemblyValue = "steelFloorCeiling";
        public const string ConcreteFloorMinHotizontalAssemblyValue = "concreteFloorMin";

        /// <summary>
        /// Steel protection application keys. Each value in the next group is sp_ plus the last
        /// segment, e.g. ej.create.steel_protection_application_type.primer_approval →
        /// sp_primer_approval.
        /// </summary>
        public const string FireResistanceEngineeringJudgmentApplicationType = "ej.create.steel_protection_application_type.fire_resistance_engineering_judgment";
        public const string PrimerApprovalApplicationType = "ej.create.steel_protection_application_type.primer_approval";
        public const string TopCoatApprovalApplicationType = "ej.create.steel_protection_application_type.top_coat_approval";
        public const string OtherApplicationType = "ej.create.steel_protection_application_type.other";

        public const string FireResistanceEngineeringJudgmentApplicationTypeValue = "sp_fire_resistance_engineering_judgment";
        public const string PrimerApprovalApplicationTypeValue = "sp_primer_approval";
        public const string TopCoatApprovalApplicationTypeValue = "sp_top_coat_approval";
        /// <summary>
        /// OtherApplicationTypeValue and OtherServiceItemValue both hold sp_other, so that string
        /// alone does not show which of the two groups it came from.
        /// </summary>
        public const string OtherApplicationTypeValue = "sp_other";

        /// <summary>
        /// Product detail keys. Each value is sp_ plus the last segment, e.g.
        /// ej.create.steel_protection_product_details.cfp_sp_wb_and_awhb → sp_cfp_sp_wb_and_awhb.
        /// </summary>
        public const string CfpSpAwhbProductDetails = "ej.create.steel_protection_product_details.cfp_sp_awhb";
        public const string FireFinishCfpSpWbProductDetails = "ej.create.steel_protection_product_details.fire_finish_cfp_sp_wb";
        public const string CfpSpWbAndAwhbProductDetails = "ej.create.steel_protection_product_details.cfp_sp_wb_and_awhb";

        public const string CfpSpAwhbProductDetailsValue = "sp_cfp_sp_awhb";
        public const string FireFinishCfpSpWbProductDetailsValue = "sp_fire_finish_cfp_sp_wb";
        public const string CfpSpWbAndAwhbProductDetailsValue = "sp_cfp_sp_wb_and_awhb";

        /// <summary>
        /// Fifteen steel protection service item keys. Each value below is sp_ plus the last
        /// segment, e.g. ej.create.steel_protection_service_item.double_extra_strong_pipe →
        /// sp_double_extra_strong_pipe. The sp_ prefix keeps these values from equalling the st_
        /// service item type values near the top.
        /// </summary>
        public const string WideFlangeSolidColumnsServiceItem = "ej.create.steel_protection_service_item.wide_flange_solid_columns";
        public const string WtColumnsServiceItem = "ej.create.steel_protection_service_item.wt_columns";
        public const string AmericanStandardChannelsServiceItem = "ej.create.steel_protection_service_item.american_standard_channels";
        public const string MiscellaneousChannelsServiceItem = "ej.create.steel_protection_service_item.miscellaneous_channels";
        public const string SingleAnglesServiceItem = "ej.create.steel_protection_service_item.single_angles";
        public const string DoubleAnglesWithTwoUnequalLegsServiceItem = "ej.create.steel_protection_service_item.double_angles_with_two_unequal_legs";
        public const string DoubleAnglesWithTwoEqualLegsBackToBackServiceItem = "ej.create.steel_protection_service_item.double_angles_with_two_equal_legs_back_to_back";
        public const string RectangularHollowSectionsServiceItem = "ej.create.steel_protection_service_item.rectangular_hollow_sections";
        public const string HssSteelPipeServiceItem = "ej.create.steel_protection_service_item.hss_steel_pipe";
        public const string StandardSteelPipeServiceItem = "ej.create.steel_protection_service_item.standard_steel_pipe";
        public const string ExtraStrongPipeServiceItem = "ej.create.steel_protection_service_item.extra_strong_pipe";
        public const string DoubleExtraStrongPipeServiceItem = "ej.create.steel_protection_service_item.double_extra_strong_pipe";
        public const string UnrestrainedBeamServiceItem = "ej.create.steel_protection_service_item.unrestrained_beam";
        public const string RestrainedBeamServiceItem = "ej.create.steel_protection_service_item.restrained_beam";
        public const string OtherServiceItem = "ej.create.steel_protection_service_item.other";

        public const string WideFlangeSolidColumnsServiceItemValue = "sp_wide_flange_solid_columns";
        public const string WtColumnsServiceItemValue = "sp_wt_columns";
        public const string AmericanStandardChannelsServiceItemValue = "sp_american_standard_channels";
        public const string MiscellaneousChannelsServiceItemValue = "sp_miscellaneous_channels";
        public const string SingleAnglesServiceItemValue = "sp_single_angles";
        public const string DoubleAnglesWithTwoUnequalLegsServiceItemValue = "sp_double_angles_with_two_unequal_legs";
        public const string DoubleAnglesWithTwoEqualLegsBackToBackServiceItemValue = "sp_double_angles_with_two_equal_legs_back_to_back";
        public const string RectangularHollowSectionsServiceItemValue = "sp_rectangular_hollow_sections";
        public const string HssSteelPipeServiceItemValue = "sp_hss_steel_pipe";
        public const string StandardSteelPipeServiceItemValue = "sp_standard_steel_pipe";
        public const string ExtraStrongPipeServiceItemValue = "sp_extra_strong_pipe";
        public const string DoubleExtraStrongPipeServiceItemValue = "sp_double_extra_strong_pipe";
        public const string UnrestrainedBeamServiceItemValue = "sp_unrestrained_beam";
        public const string RestrainedBeamServiceItemValue = "sp_restrained_beam";
        public const string OtherServiceItemValue = "sp_other";

        /// <summary>
        /// Opening type keys under ej.create.opening_type.; each value is the last segment. Of the
        /// three, only irregular has no matching duct value.
        /// </summary>
        public const string RoundOpeningType = "ej.create.opening_type.round";
        public const string RectangularOpeningType = "ej.create.opening_type.rectangular";
        public const string IrregularOpeningType = "ej.create.opening_type.irregular";

        public const string RoundOpeningTypeValue = "round";
        public const string RectangularOpeningTypeValue = "rectangular";
        public const string IrregularOpeningTypeValue = "irregular";
    }
}
