/*
 * Maps one JSON object of display strings onto a plain Newtonsoft.Json model. Each property
 * carries a JsonProperty attribute naming the exact key it reads and writes, so the attribute, not
 * the property name, decides the wire format. All but five members are strings; those five are
 * nested objects of the types AdditionalFilters, Filter, FsCsFilters and ConfirmLeaveDialog, the
 * last backing two keys. There is no logic, validation or required call order: the serializer
 * fills whichever keys are present and, under default settings, leaves absent ones null and
 * ignores unknown ones. Most keys carry a tk- or ik- prefix and hold characters that C#
 * identifiers cannot, so property names are lossy respellings of the keys.
 */
namespace VelvaVan.Standard.Models.Web.Responses.Translations
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;


    /// <summary>
    /// Has only public auto-properties and the implicit parameterless constructor, which is all
    /// Newtonsoft.Json needs to create an instance and assign each key. A property can be renamed
    /// without changing the JSON only if its JsonProperty string stays as it is; changing that
    /// string changes which key is read and written.
    /// </summary>
    public class FsCs
    {
        /// <summary>
        /// Object-valued rather than a string, with its shape set by the AdditionalFilters type. A
        /// payload without this key leaves it null, so callers reading nested values must check it
        /// first.
        /// </summary>
        [JsonProperty("additional-filters")]
        public AdditionalFilters AdditionalFilters { get; set; }

        [JsonProperty("back_to_previous_step")]
        public string BackToPreviousStep { get; set; }

        [JsonProperty("filter")]
        public Filter Filter { get; set; }

        /// <summary>
        /// The key here is filters and the type is FsCsFilters, while the filter key above fills a
        /// separate Filter type. The two JSON keys differ only by the trailing s, so mixing them up
        /// sends data into the wrong type.
        /// </summary>
        [JsonProperty("filters")]
        public FsCsFilters Filters { get; set; }

        [JsonProperty("guided_search")]
        public string GuidedSearch { get; set; }

        /// <summary>
        /// Reads the bare height key. The tk-Height key further down is a different key and fills
        /// TkHeight, so these two never share a value.
        /// </summary>
        [JsonProperty("height")]
        public string Height { get; set; }

        [JsonProperty("weight")]
        public string Weight { get; set; }

        [JsonProperty("not_selected")]
        public string NotSelected { get; set; }

        [JsonProperty("proceed")]
        public string Proceed { get; set; }

        [JsonProperty("scenario")]
        public string Scenario { get; set; }

        [JsonProperty("start_over")]
        public string StartOver { get; set; }

        [JsonProperty("summary")]
        public string Summary { get; set; }

        /// <summary>
        /// Names in the tk- group are built by dropping the hyphen after the prefix and
        /// capitalising, so tk-120_min becomes Tk120_Min. Because signs and punctuation are also
        /// dropped, search by the JsonProperty text rather than the property name when locating an
        /// entry.
        /// </summary>
        [JsonProperty("tk-120_min")]
        public string Tk120_Min { get; set; }

        /// <summary>
        /// A range written _-_ in the key collapses to a double underscore in the name:
        /// tk-20_-_25_mm gives Tk20__25_Mm, with the middle hyphen gone.
        /// </summary>
        [JsonProperty("tk-20_-_25_mm")]
        public string Tk20__25_Mm { get; set; }

        [JsonProperty("tk-26_-_40_mm")]
        public string Tk26__40_Mm { get; set; }

        [JsonProperty("tk-30_min")]
        public string Tk30_Min { get; set; }

        [JsonProperty("tk-60_min")]
        public string Tk60_Min { get; set; }

        [JsonProperty("tk-90_min")]
        public string Tk90_Min { get; set; }

        [JsonProperty("tk-9_-_19_mm")]
        public string Tk9__19_Mm { get; set; }

        [JsonProperty("tk-ASA,_ABS_Standard_Pipe")]
        public string TkAsaAbsStandardPipe { get; set; }

        /// <summary>
        /// Decimal points are removed as well, so 4.5 in the key becomes 45 in the name; this
        /// property holds the 4.5 to 9 mm entry and has nothing to do with 45 mm.
        /// </summary>
        [JsonProperty("tk-Acoustic_Insulation_Thickness_4.5_-_9_mm")]
        public string TkAcousticInsulationThickness45__9_Mm { get; set; }

        /// <summary>
        /// The &lt; sign and the decimal point are both stripped, so the name reads as 45 mm while
        /// the key is the below-4.5 mm entry. Only the missing range separator tells it apart from
        /// the property above.
        /// </summary>
        [JsonProperty("tk-Acoustic_Insulation_Thickness_<_4.5_mm")]
        public string TkAcousticInsulationThickness45_Mm { get; set; }

        [JsonProperty("tk-Aluminum_Composite_Pipes")]
        public string TkAluminumCompositePipes { get; set; }

        /// <summary>
        /// An ik- key with the same suffix as the tk- key above is a distinct JSON key with its own
        /// Ik-prefixed property. The two are filled independently, and one being null says nothing
        /// about the other.
        /// </summary>
        [JsonProperty("ik-Aluminum_Composite_Pipes")]
        public string IkAluminumCompositePipes { get; set; }

        [JsonProperty("tk-Beverage_Hose")]
        public string TkBeverageHose { get; set; }

        [JsonProperty("tk-Blank_Penetration")]
        public string TkBlankPenetration { get; set; }

        /// <summary>
        /// The &gt; sign is lost, giving TkCable80_Mm from tk-Cable_&gt;_80_mm.
        /// </summary>
        [JsonProperty("tk-Cable_>_80_mm")]
        public string TkCable80_Mm { get; set; }

        [JsonProperty("tk-Cable_Penetration")]
        public string TkCablePenetration { get; set; }

        [JsonProperty("tk-Cable_Tray")]
        public string TkCableTray { get; set; }

        [JsonProperty("tk-Cables_with_PVC_Cladding")]
        public string TkCablesWithPvcCladding { get; set; }

        [JsonProperty("tk-Cast_Iron")]
        public string TkCastIron { get; set; }

        [JsonProperty("tk-Combustible_Insulation_9_-_31_mm")]
        public string TkCombustibleInsulation9__31_Mm { get; set; }

        [JsonProperty("ik-Combustible_Insulation_9_-_31_mm")]
        public string IkCombustibleInsulation9__31_Mm { get; set; }

        [JsonProperty("tk-Combustible_Standard_Plastic_Pipes")]
        public string TkCombustibleStandardPlasticPipes { get; set; }

        [JsonProperty("tk-Combustible_Waste_Water_Pipe_Systems_(Pipes_acc_Norm_or_Approval)")]
        public string TkCombustibleWasteWaterPipeSystemsPipesAccNormOrApproval { get; set; }

        [JsonProperty("tk-Conduit")]
        public string TkConduit { get; set; }

        [JsonProperty("tk-Conduit_Bundle")]
        public string TkConduitBundle { get; set; }

        [JsonProperty("tk-Conduit_diameter_Large_>_50_mm")]
        public string TkConduitDiameterLarge50_Mm { get; set; }

        [JsonProperty("tk-Conduit_diameter_Medium_17_-_50_mm")]
        public string TkConduitDiameterMedium17__50_Mm { get; set; }

        [JsonProperty("tk-Conduit_diameter_Small_1_-_16_mm")]
        public string TkConduitDiameterSmall1__16_Mm { get; set; }

        [JsonProperty("tk-Conduit_type_Flexible_Plastic")]
        public string TkConduitTypeFlexiblePlastic { get; set; }

        [JsonProperty("tk-Conduit_type_Metallic")]
        public string TkConduitTypeMetallic { get; set; }

        [JsonProperty("tk-Conduit_type_Rigid_Plastic")]
        public string TkConduitTypeRigidPlastic { get; set; }

        [JsonProperty("tk-Copper")]
        public string TkCopper { get; set; }

        [JsonProperty("tk-D_26_-_50_mm")]
        public string TkD26__50_Mm { get; set; }

        [JsonProperty("tk-D_51_-_110_mm")]
        public string TkD51__110_Mm { get; set; }

        [JsonProperty("tk-D_51_-_150_mm")]
        public string TkD51__150_Mm { get; set; }

        /// <summary>
        /// The D keys differ only by comparison sign and bound: D_&lt;=_25_mm maps to TkD25_Mm and
        /// D_&gt;150_mm maps to TkD150_Mm. The names keep the number but not whether it is an upper
        /// or lower limit, so check the key before using one.
        /// </summary>
        [JsonProperty("tk-D_<=_25_mm")]
        public string TkD25_Mm { get; set; }

        [JsonProperty("tk-D_<=_50_mm")]
        public string TkD50_Mm { get; set; }

        [JsonProperty("tk-D_>150_mm")]
        public string TkD150_Mm { get; set; }

        [JsonProperty("tk-D_>_110_mm")]
        public string TkD110_Mm { get; set; }

        [JsonProperty("tk-Declined_Pipe")]
        public string TkDeclinedPipe { get; set; }

        /// <summary>
        /// Both conditions in the key survive as numbers in the name, 100 for the bundle and 21 for
        /// the single cable, while both &lt;= signs and the space-free 100mm run together.
        /// </summary>
        [JsonProperty("tk-Diameter_of_cable_bundle_<=_100mm_with_diameter_of_single_cable_<=_21_mm")]
        public string TkDiameterOfCableBundle100MmWithDiameterOfSingleCable21_Mm { get; set; }

        [JsonProperty("tk-Diameter_of_cable_bundle_<=_150mm_with_diameter_of_single_cable_<=_21_mm")]
        public string TkDiameterOfCableBundle150MmWithDiameterOfSingleCable21_Mm { get; set; }

        [JsonProperty("tk-Diameter_of_conduit_bundle_<=_100_mm")]
        public string TkDiameterOfConduitBundle100_Mm { get; set; }

        /// <summary>
        /// With its &gt; sign stripped, this key would yield the same name as
        /// TkDiameterOfConduitBundle100_Mm above, whose key uses &lt;= instead. A class cannot hold
        /// two members with one name, so this one carries an extra FsCs prefix; keep the two names
        /// distinct if either is renamed.
        /// </summary>
        [JsonProperty("tk-Diameter_of_conduit_bundle_>_100_mm")]
        public string FsCsTkDiameterOfConduitBundle100_Mm { get; set; }

        [JsonProperty("tk-Flexible_Wall")]
        public string TkFlexibleWall { get; set; }

        [JsonProperty("tk-Foamglass")]
        public string TkFoamglass { get; set; }

        [JsonProperty("tk-Hydraulic_Hose")]
        public string TkHydraulicHose { get; set; }

        /// <summary>
        /// The key literally contains a colon and square brackets. Newtonsoft.Json matches it as
        /// plain text, so the bracketed part is not replaced by any value during deserialization.
        /// </summary>
        [JsonProperty("tk-Input:_[Pipe_Diameter]")]
        public string TkInputPipeDiameter { get; set; }

        [JsonProperty("tk-Insulation_Thickness_<=_19_mm")]
        public string TkInsulationThickness19_Mm { get; set; }

        /// <summary>
        /// The &gt;= keys for 20, 30 and 40 mm map to names ending 20_Mm, 30_Mm and 40_Mm, again
        /// without the sign.
        /// </summary>
        [JsonProperty("tk-Insulation_Thickness_>=_20_mm")]
        public string TkInsulationThickness20_Mm { get; set; }

        [JsonProperty("tk-Insulation_Thickness_>=_30_mm")]
        public string TkInsulationThickness30_Mm { get; set; }

        [JsonProperty("tk-Insulation_Thickness_>=_40_mm")]
        public string TkInsulationThickness40_Mm { get; set; }

        /// <summary>
        /// This is the same clash as the conduit bundle pair: the &gt; 19 mm and &lt;= 19 mm
        /// insulation keys both strip to TkInsulationThickness19_Mm, so this &gt; variant takes the
        /// FsCs prefix.
        /// </summary>
        [JsonProperty("tk-Insulation_Thickness_>_19_mm")]
        public string FsCsTkInsulationThickness19_Mm { get; set; }

        [JsonProperty("tk-Klimasplit_Aircon_System")]
        public string TkKlimasplitAirconSystem { get; set; }

        [JsonProperty("tk-Largest_cable_diameter_in_the_opening_<=_50_mm")]
        public string TkLargestCableDiameterInTheOpening50_Mm { get; set; }

        [JsonProperty("tk-Largest_cable_diameter_in_the_opening_<=_80_mm")]
        public string TkLargestCableDiameterInTheOpening80_Mm { get; set; }

        [JsonProperty("tk-Mineral_Glass_Wool")]
        public string TkMineralGlassWool { get; set; }

        /// <summary>
        /// Parentheses and commas are dropped and each token capitalised, so (PP,_PE-HD,_ABS)
        /// becomes PpPeHdAbs and the hyphen inside PE-HD disappears.
        /// </summary>
        [JsonProperty("tk-Mineral_Reinforced_and_Multilayer_Pipes_(PP,_PE-HD,_ABS)")]
        public string TkMineralReinforcedAndMultilayerPipesPpPeHdAbs { get; set; }

        [JsonProperty("ik-Mineral_Reinforced_and_Multilayer_Pipes_(PP,_PE-HD,_ABS)")]
        public string IkMineralReinforcedAndMultilayerPipesPpPeHdAbs { get; set; }

        [JsonProperty("tk-Mixed_Penetration")]
        public string TkMixedPenetration { get; set; }

        [JsonProperty("tk-Multiple_Cable_Penetration")]
        public string TkMultipleCablePenetration { get; set; }

        [JsonProperty("tk-Multiple_Pipe_Penetrations")]
        public string TkMultiplePipePenetrations { get; set; }

        [JsonProperty("tk-NO_Insulation")]
        public string TkNoInsulation { get; set; }

        [JsonProperty("tk-Non-combustible_(Metal)_Pipes")]
        public string TkNonCombustibleMetalPipes { get; set; }

        [JsonProperty("tk-Non-combustible_Mineral_Wool_Insulation")]
        public string TkNonCombustibleMineralWoolInsulation { get; set; }

        [JsonProperty("tk-None_-_Blank")]
        public string TkNoneBlank { get; set; }

        [JsonProperty("tk-One_Side_Application")]
        public string TkOneSideApplication { get; set; }

        [JsonProperty("tk-PB_Standard_Pipe")]
        public string TkPbStandardPipe { get; set; }

        [JsonProperty("tk-PE_Standard_Pipe")]
        public string TkPeStandardPipe { get; set; }

        [JsonProperty("ik-PE_Standard_Pipe")]
        public string IkPeStandardPipe { get; set; }

        [JsonProperty("tk-PP_Standard_Pipe")]
        public string TkPpStandardPipe { get; set; }

        [JsonProperty("ik-PP_Standard_Pipe")]
        public string IkPpStandardPipe { get; set; }

        [JsonProperty("tk-PVC_Standard_Pipe")]
        public string TkPvcStandardPipe { get; set; }

        [JsonProperty("ik-PVC_Standard_Pipe")]
        public string IkPvcStandardPipe { get; set; }

        [JsonProperty("tk-PVDF_Pipe")]
        public string TkPvdfPipe { get; set; }

        [JsonProperty("tk-Pipe_Coupling")]
        public string TkPipeCoupling { get; set; }

        [JsonProperty("tk-Pipe_Penetration")]
        public string TkPipePenetration { get; set; }

        [JsonProperty("tk-Pipes_for_Special_Applications")]
        public string TkPipesForSpecialApplications { get; set; }

        [JsonProperty("tk-Pipes_with_Elastomeric_Foam_Insulation_(PE-X,_PP-R,_Special_Pipes_like_Cooling_etc)")]
        public string TkPipesWithElastomericFoamInsulationPeXPpRSpecialPipesLikeCoolingEtc { get; set; }

        [JsonProperty("ik-Pipes_with_Elastomeric_Foam_Insulation_(PE-X,_PP-R,_Special_Pipes_like_Cooling_etc)")]
        public string IkPipesWithElastomericFoamInsulationPeXPpRSpecialPipesLikeCoolingEtc { get; set; }

        [JsonProperty("tk-Plastic_Cable_Trunking")]
        public string TkPlasticCableTrunking { get; set; }

        [JsonProperty("tk-Pneumatic_Delivery_System")]
        public string TkPneumaticDeliverySystem { get; set; }

        [JsonProperty("tk-Rectangular_Opening")]
        public string TkRectangularOpening { get; set; }

        [JsonProperty("tk-Rigid_Floor")]
        public string TkRigidFloor { get; set; }

        [JsonProperty("tk-Rigid_Wall")]
        public string TkRigidWall { get; set; }

        [JsonProperty("tk-Round_Opening")]
        public string TkRoundOpening { get; set; }

        [JsonProperty("tk-Shaft_Wall")]
        public string TkShaftWall { get; set; }

        [JsonProperty("tk-Single_Cable_(Multiple_Cable_Types)")]
        public string TkSingleCableMultipleCableTypes { get; set; }

        [JsonProperty("tk-Single_conduit_diameter_Large_>_50_mm")]
        public string TkSingleConduitDiameterLarge50_Mm { get; set; }

        [JsonProperty("tk-Single_conduit_diameter_Medium_17_-_50_mm")]
        public string TkSingleConduitDiameterMedium17__50_Mm { get; set; }

        [JsonProperty("tk-Single_conduit_diameter_Small_1_-_16_mm")]
        public string TkSingleConduitDiameterSmall1__16_Mm { get; set; }

        [JsonProperty("tk-Smallest_cable_diameter_in_the_opening_1_-_21_mm")]
        public string TkSmallestCableDiameterInTheOpening1__21_Mm { get; set; }

        [JsonProperty("tk-Special_Pipe_Solutions")]
        public string TkSpecialPipeSolutions { get; set; }

        [JsonProperty("tk-Stainless_Steel")]
        public string TkStainlessSteel { get; set; }

        [JsonProperty("tk-Steel")]
        public string TkSteel { get; set; }

        [JsonProperty("tk-Styrol_Copolymerisate_Pipe")]
        public string TkStyrolCopolymerisatePipe { get; set; }

        [JsonProperty("ik-Styrol_Copolymerisate_Pipe")]
        public string IkStyrolCopolymerisatePipe { get; set; }

        [JsonProperty("tk-T-Pipe_Configuration")]
        public string TkTPipeConfiguration { get; set; }

        /// <summary>
        /// The key has no underscore before mm, so the name ends 100Mm rather than 100_Mm as in the
        /// D keys; the name follows the key's own spacing.
        /// </summary>
        [JsonProperty("tk-T_>=_100mm")]
        public string TkT100Mm { get; set; }

        [JsonProperty("tk-T_>=_150mm")]
        public string TkT150Mm { get; set; }

        [JsonProperty("tk-T_>=_175mm")]
        public string TkT175Mm { get; set; }

        [JsonProperty("tk-T_>=_180mm")]
        public string TkT180Mm { get; set; }

        [JsonProperty("tk-T_>=_200mm")]
        public string TkT200Mm { get; set; }

        [JsonProperty("tk-Tight_Cable_Bundle")]
        public string TkTightCableBundle { get; set; }

        [JsonProperty("tk-Waveguard_(up_to_59mm)")]
        public string TkWaveguardUpTo59Mm { get; set; }

        [JsonProperty("tk-Wood_Floor_or_Wood_Wall")]
        public string TkWoodFloorOrWoodWall { get; set; }

        /// <summary>
        /// The tk-Width, tk-Height and tk-Diameter keys are separate from the unprefixed height key
        /// above and the Diameter key near the end, so each pair is filled independently.
        /// </summary>
        [JsonProperty("tk-Width")]
        public string TkWidth { get; set; }

        [JsonProperty("tk-Height")]
        public string TkHeight { get; set; }

        [JsonProperty("tk-Diameter")]
        public string TkDiameter { get; set; }

        [JsonProperty("tk-Pipe_Diameter")]
        public string TkPipeDiameter { get; set; }

        [JsonProperty("tk-Penetration_Type")]
        public string TkPenetrationType { get; set; }

        [JsonProperty("tk-Supporting_Construction_for_Mixed_Penetration")]
        public string TkSupportingConstructionForMixedPenetration { get; set; }

        [JsonProperty("tk-Opening_Shape")]
        public string TkOpeningShape { get; set; }

        [JsonProperty("tk-Supporting_Construction")]
        public string TkSupportingConstruction { get; set; }

        [JsonProperty("tk-Flexible_Wall_Thickness")]
        public string TkFlexibleWallThickness { get; set; }

        [JsonProperty("tk-Rigid_Wall_Thickness")]
        public string TkRigidWallThickness { get; set; }

        [JsonProperty("tk-Floor_Thickness")]
        public string TkFloorThickness { get; set; }

        [JsonProperty("tk-Fire_Rating")]
        public string TkFireRating { get; set; }

        [JsonProperty("tk-Pipe_Penetrants")]
        public string TkPipePenetrants { get; set; }

        [JsonProperty("tk-Cable_Penetrants")]
        public string TkCablePenetrants { get; set; }

        [JsonProperty("tk-Diameter_of_Cable")]
        public string TkDiameterOfCable { get; set; }

        [JsonProperty("tk-Diameter_of_Cable_Bundle")]
        public string TkDiameterOfCableBundle { get; set; }

        [JsonProperty("tk-Conduit_Type")]
        public string TkConduitType { get; set; }

        [JsonProperty("tk-Diameter_of_Conduit_Bundle")]
        public string TkDiameterOfConduitBundle { get; set; }

        [JsonProperty("tk-Diameter_of_Conduit")]
        public string TkDiameterOfConduit { get; set; }

        [JsonProperty("tk-Diameter_of_Single_Conduit_in_Bundle")]
        public string TkDiameterOfSingleConduitInBundle { get; set; }

        [JsonProperty("tk-Material_for_Non-combustible_(Metal)_Pipe")]
        public string TkMaterialForNonCombustibleMetalPipe { get; set; }

        [JsonProperty("tk-Type_of_Combustible_Standard_Plastic_Pipe")]
        public string TkTypeOfCombustibleStandardPlasticPipe { get; set; }

        [JsonProperty("tk-Diameter_of_Aluminum_Composite_Pipe")]
        public string TkDiameterOfAluminumCompositePipe { get; set; }

        [JsonProperty("tk-Type_of_Special-Application_Pipe")]
        public string TkTypeOfSpecialApplicationPipe { get; set; }

        [JsonProperty("tk-Type_of_Special_Pipe_Solution")]
        public string TkTypeOfSpecialPipeSolution { get; set; }

        [JsonProperty("tk-Diameter_of_Metal_Pipe")]
        public string TkDiameterOfMetalPipe { get; set; }

        [JsonProperty("tk-Diameter_of_Plastic_Pipe")]
        public string TkDiameterOfPlasticPipe { get; set; }

        [JsonProperty("tk-Insulation_Type_(Metal_Pipe)")]
        public string TkInsulationTypeMetalPipe { get; set; }

        [JsonProperty("tk-Thickness_of_Thermal_Insulation_(Plastic_Pipe)")]
        public string TkThicknessOfThermalInsulationPlasticPipe { get; set; }

        [JsonProperty("tk-Insulation_Type_(Aluminum_Pipe)")]
        public string TkInsulationTypeAluminumPipe { get; set; }

        [JsonProperty("tk-Thickness_of_Thermal_Insulation_(Metal_Pipe)")]
        public string TkThicknessOfThermalInsulationMetalPipe { get; set; }

        [JsonProperty("tk-Penetrant_Type")]
        public string TkPenetrantType { get; set; }

        [JsonProperty("tk-Thickness_of_Thermal_Insulation_(Aluminum_Pipe)")]
        public string TkThicknessOfThermalInsulationAluminumPipe { get; set; }

        [JsonProperty("tk-Type_of_Combustible_Waste_Water_Pipe")]
        public string TkTypeOfCombustibleWasteWaterPipe { get; set; }

        [JsonProperty("tk-Thickness_of_Combustible_Thermal_Insulation_(Metal_Pipe)")]
        public string TkThicknessOfCombustibleThermalInsulationMetalPipe { get; set; }

        [JsonProperty("tk-Thickness_of_Combustible_Thermal_Insulation_(Aluminum_Pipe)")]
        public string TkThicknessOfCombustibleThermalInsulationAluminumPipe { get; set; }

        [JsonProperty("tk-Opening_Size")]
        public string TkOpeningSize { get; set; }

        /// <summary>
        /// The slash and trailing dot vanish, so 45/87_deg. becomes Tk4587_Deg. In the name this
        /// reads as one number although the key holds two values.
        /// </summary>
        [JsonProperty("tk-45/87_deg._Pipe_Elbow")]
        public string Tk4587_DegPipeElbow { get; set; }

        [JsonProperty("view_results")]
        public string ViewResults { get; set; }

        [JsonProperty("custom_value")]
        public string CustomValue { get; set; }

        /// <summary>
        /// Object-valued. The same ConfirmLeaveDialog type also backs warning_disclaimer below, so
        /// changing that type changes the shape accepted for both keys.
        /// </summary>
        [JsonProperty("confirm_leave_dialog")]
        public ConfirmLeaveDialog ConfirmLeaveDialog { get; set; }

        /// <summary>
        /// A capitalised key, unlike the snake_case keys around it, and separate from tk-Diameter
        /// and tk-Pipe_Diameter. When no exact match exists, Newtonsoft.Json falls back to a
        /// case-insensitive match, so a lowercase diameter key in a payload would also land here.
        /// </summary>
        [JsonProperty("Diameter")]
        public string Diameter { get; set; }

        [JsonProperty("Thickness")]
        public string Thickness { get; set; }

        [JsonProperty("modal_title")]
        public string ModalTitle { get; set; }

        [JsonProperty("cancel")]
        public string Cancel { get; set; }

        /// <summary>
        /// The property name differs from its type: the warning_disclaimer key is read into a
        /// ConfirmLeaveDialog object. It is null when the key is absent, regardless of whether
        /// confirm_leave_dialog is present.
        /// </summary>
        [JsonProperty("warning_disclaimer")]
        public ConfirmLeaveDialog WarningDisclaimer { get; set; }

        /// <summary>
        /// Maps a key literally spelled undefined. It is an ordinary string property and gets no
        /// special treatment from the serializer.
        /// </summary>
        [JsonProperty("undefined")]
        public string Undefined { get; set; }
    }
}
