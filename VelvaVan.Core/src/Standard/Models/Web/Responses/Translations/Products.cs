/*
 * Typed shapes for translation JSON read with Newtonsoft.Json. Every property names its JSON key
 * in JsonProperty, so keys holding spaces, hyphens, leading digits or whole formulas can bind to
 * legal C# identifiers. Products gathers per-product text: all entries but one are CfsB, and one
 * is Cp619. SolutionDraft nests Product, which nests VolumeCalculation (with Unit and
 * ParameterUnit) and ProductErrors; Scenarios nests Landing, and SideMenu nests Navigation. Keys
 * missing from the JSON leave their properties null, and under Newtonsoft's default settings any
 * key with no matching property is skipped.
 */
using Newtonsoft.Json;

namespace VelvaVan.Standard.Models.Web.Responses.Translations
{
    public class Products
    {
        /// <summary>
        /// Every product code here binds to a CfsB. The JSON key is the code exactly as written,
        /// space or hyphen included, while the C# name is a flattened form of it.
        /// </summary>
        [JsonProperty("CFS-B")] public CfsB CfsB { get; set; }

        [JsonProperty("CFS-BL P")] public CfsB CfsBlP { get; set; }

        [JsonProperty("CFS-FIL")] public CfsB CfsFil { get; set; }

        [JsonProperty("CFS-C EL")] public CfsB CfsCEl { get; set; }

        [JsonProperty("CFS-F FX")] public CfsB CfsFFx { get; set; }

        [JsonProperty("CFS-MB")] public CfsB CfsMb { get; set; }

        [JsonProperty("CFS-S ACR")] public CfsB CfsSAcr { get; set; }

        [JsonProperty("CP 611A")] public CfsB Cp611A { get; set; }

        [JsonProperty("CP 620")] public CfsB Cp620 { get; set; }

        [JsonProperty("CP 636")] public CfsB Cp636 { get; set; }

        [JsonProperty("CP 644")] public CfsB Cp644 { get; set; }

        /// <summary>
        /// CP 647-I and CP 647I on the next property are different keys. Each binds only its own
        /// spelling, so JSON that carries just one of them leaves the other property null.
        /// </summary>
        [JsonProperty("CP 647-I")] public CfsB Cp647I { get; set; }

        [JsonProperty("CP 647I")] public CfsB ProductsCp647I { get; set; }

        [JsonProperty("CP 648")] public CfsB Cp648 { get; set; }

        [JsonProperty("CP 651N")] public CfsB Cp651N { get; set; }

        [JsonProperty("CP 673")] public CfsB Cp673 { get; set; }

        [JsonProperty("CP 675")] public CfsB Cp675 { get; set; }

        [JsonProperty("CFS-CC")] public CfsB CfsCc { get; set; }

        [JsonProperty("CFS-PL")] public CfsB CfsPl { get; set; }

        [JsonProperty("CFS-SL GA")] public CfsB CfsSlGa { get; set; }

        [JsonProperty("CP 648-S")] public CfsB Cp648S { get; set; }

        [JsonProperty("CP 648-E")] public CfsB Cp648E { get; set; }

        /// <summary>
        /// The one entry not typed as CfsB. Its features object deserializes into Cp619_Features,
        /// which has no members, so the feature texts under this key are not kept; a CfsB would
        /// keep them in a dictionary.
        /// </summary>
        [JsonProperty("CP 619")] public Cp619 Cp619 { get; set; }
    }

    /// <summary>
    /// Shared shape of a product entry: title, description, a map of feature texts and a
    /// disclaimer, all strings.
    /// </summary>
    public class CfsB
    {
        [JsonProperty("title")] public string Title { get; set; }

        [JsonProperty("descr")] public string Descr { get; set; }

        /// <summary>
        /// Feature entries keep whatever keys the JSON uses, so the set of features can differ per
        /// product without new properties. A product with no features key leaves this null rather
        /// than empty.
        /// </summary>
        [JsonProperty("features")] public System.Collections.Generic.Dictionary<string, string> Features { get; set; }

        [JsonProperty("disclaimer")] public string Disclaimer { get; set; }
    }

    /// <summary>
    /// Takes the same four keys as CfsB; only features differs in type.
    /// </summary>
    public class Cp619
    {
        [JsonProperty("title")] public string Title { get; set; }

        [JsonProperty("descr")] public string Descr { get; set; }

        [JsonProperty("features")] public Cp619_Features Features { get; set; }

        [JsonProperty("disclaimer")] public string Disclaimer { get; set; }
    }

    /// <summary>
    /// With no members, an object under features yields an instance that retains none of its
    /// entries.
    /// </summary>
    public class Cp619_Features
    {
    }


    /// <summary>
    /// A flat set of strings except privacy, which is a nested object. The keys de, en and fi are
    /// two-letter language codes, each mapped to one string.
    /// </summary>
    public class Profile
    {
        [JsonProperty("appversion")] public string Appversion { get; set; }

        [JsonProperty("company")] public string Company { get; set; }

        [JsonProperty("de")] public string De { get; set; }

        [JsonProperty("en")] public string En { get; set; }

        [JsonProperty("feature_toggle")] public string FeatureToggle { get; set; }

        [JsonProperty("fi")] public string Fi { get; set; }

        [JsonProperty("language")] public string Language { get; set; }

        [JsonProperty("licenses")] public string Licenses { get; set; }

        [JsonProperty("privacy")] public Privacy Privacy { get; set; }

        [JsonProperty("settings")] public string Settings { get; set; }

        [JsonProperty("title")] public string Title { get; set; }

        [JsonProperty("user")] public string User { get; set; }

        [JsonProperty("username")] public string Username { get; set; }
    }

    /// <summary>
    /// instances is plain text, while landing is a nested object whose three message variants are
    /// separate keys.
    /// </summary>
    public class Scenarios
    {
        [JsonProperty("instances")] public string Instances { get; set; }

        [JsonProperty("landing")] public Landing Landing { get; set; }
    }

    public class Landing
    {
        [JsonProperty("message")] public string Message { get; set; }

        [JsonProperty("messagetop")] public string Messagetop { get; set; }

        [JsonProperty("messageeasy")] public string Messageeasy { get; set; }
    }

    /// <summary>
    /// Two short texts, bound from snake_case keys such as scroll_more.
    /// </summary>
    public class FSSelectorSearchResult
    {
        [JsonProperty("loading")] public string Loading { get; set; }

        [JsonProperty("scroll_more")] public string ScrollMore { get; set; }
    }

    public class Searchbyname
    {
        [JsonProperty("autocompleteplaceholder")]
        public string Autocompleteplaceholder { get; set; }
    }

    public class Show
    {
        [JsonProperty("less")] public string Less { get; set; }

        [JsonProperty("more")] public string More { get; set; }
    }

    /// <summary>
    /// Nesting mirrors the JSON: an object under navigation that itself holds a dashboard string.
    /// </summary>
    public class SideMenu
    {
        [JsonProperty("navigation")] public Navigation Navigation { get; set; }
    }

    public class Navigation
    {
        [JsonProperty("dashboard")] public string Dashboard { get; set; }
    }

    /// <summary>
    /// All strings except product, which carries the nested product section with its volume
    /// calculation and error texts.
    /// </summary>
    public class SolutionDraft
    {
        [JsonProperty("product")] public Product Product { get; set; }

        [JsonProperty("title")] public string Title { get; set; }

        [JsonProperty("instance")] public string Instance { get; set; }

        [JsonProperty("instance_number_error")]
        public string InstanceNumberError { get; set; }

        [JsonProperty("no_parameters")] public string NoParameters { get; set; }

        [JsonProperty("back")] public string Back { get; set; }

        [JsonProperty("valid_to")] public string ValidTo { get; set; }

        [JsonProperty("approval")] public string Approval { get; set; }

        [JsonProperty("download")] public string Download { get; set; }

        [JsonProperty("preview")] public string Preview { get; set; }

        [JsonProperty("custom")] public string Custom { get; set; }

        [JsonProperty("default")] public string Default { get; set; }

        [JsonProperty("solution_created_success")]
        public string SolutionCreatedSuccess { get; set; }

        [JsonProperty("features")] public string Features { get; set; }

        [JsonProperty("number_of")] public string NumberOf { get; set; }
    }

    /// <summary>
    /// secondary_products binds to a Regiondialog object, and errors binds to ProductErrors.
    /// </summary>
    public class Product
    {
        [JsonProperty("title")] public string Title { get; set; }

        [JsonProperty("volume_calculation")] public VolumeCalculation VolumeCalculation { get; set; }

        [JsonProperty("disclaimer")] public string Disclaimer { get; set; }

        [JsonProperty("secondary_products")] public Regiondialog SecondaryProducts { get; set; }

        [JsonProperty("errors")] public ProductErrors Errors { get; set; }
    }

    /// <summary>
    /// Error texts keyed by the constraint expression itself. The JSON key must match the
    /// expression text, spacing and operators included, for the message to bind. H, W, D, PD and IT
    /// appear as variables in that text; nothing in this class evaluates them.
    /// </summary>
    public class ProductErrors
    {
        [JsonProperty("max")] public string Max { get; set; }

        [JsonProperty("min")] public string Min { get; set; }

        /// <summary>
        /// Reads as a size either way round: H 500 and W 350 satisfy the first clause, and W 500
        /// with H 350 satisfy the second.
        /// </summary>
        [JsonProperty("(H <= 600 and W <= 400) or (W <= 600 and H <= 400)")]
        public string H600AndW400OrW600AndH400 { get; set; }

        [JsonProperty("(H <= 700 and W <= 400) or (W <= 700 and H <= 400)")]
        public string H700AndW400OrW700AndH400 { get; set; }

        /// <summary>
        /// For instance, H 150 and W 200 give 30000, exactly at the bound.
        /// </summary>
        [JsonProperty("H * W <= 30000")] public string HW30000 { get; set; }

        /// <summary>
        /// Differs from the 0 &lt; D - PD &lt;= 80 key further down only by the lower bound. The
        /// two texts are separate keys and bind separate properties.
        /// </summary>
        [JsonProperty("D - PD <= 80")] public string DPd80 { get; set; }

        [JsonProperty("H <= 700 or W <= 700")] public string H700OrW700 { get; set; }

        [JsonProperty("(H <= 850 and W <= 520) or (H <= 520 and W <= 850)")]
        public string H850AndW520OrH520AndW850 { get; set; }

        [JsonProperty("(H <= 1200 and W <= 2000) or (W <= 1200 and H <= 2000)")]
        public string H1200AndW2000OrW1200AndH2000 { get; set; }

        [JsonProperty("(H <= 1200 and W <= 1500) or (W <= 1200 and H <= 1500)")]
        public string H1200AndW1500OrW1200AndH1500 { get; set; }

        [JsonProperty("H <= 400 or W <= 400")] public string H400OrW400 { get; set; }

        [JsonProperty("H <= 1000 or W <= 1000")] public string H1000OrW1000 { get; set; }

        /// <summary>
        /// Same condition as the earlier 1200/2000 key, with the second clause's terms swapped.
        /// Since the text differs, it is a distinct key and property.
        /// </summary>
        [JsonProperty("(H <= 1200 and W <= 2000) or (H <= 2000 and W <= 1200)")]
        public string H1200AndW2000OrH2000AndW1200 { get; set; }

        /// <summary>
        /// C# identifiers cannot begin with a digit, so these names carry a word prefix while the
        /// key keeps its number. The PD + 2 * IT bands run on from 32 to 250 with no whole-number
        /// gaps. For example, PD 110 and IT 30 give 110 + 2 × 30 = 170, the top of the 126 to 170
        /// band.
        /// </summary>
        [JsonProperty("32 <= PD + 2 * IT <= 51")]
        public string The32Pd2It51 { get; set; }

        [JsonProperty("52 <= PD + 2 * IT <= 64")]
        public string The52Pd2It64 { get; set; }

        [JsonProperty("65 <= PD + 2 * IT <= 78")]
        public string The65Pd2It78 { get; set; }

        [JsonProperty("79 <= PD + 2 * IT <= 91")]
        public string The79Pd2It91 { get; set; }

        [JsonProperty("92 <= PD + 2 * IT <= 115")]
        public string The92Pd2It115 { get; set; }

        [JsonProperty("116 <= PD + 2 * IT <= 125")]
        public string The116Pd2It125 { get; set; }

        [JsonProperty("126 <= PD + 2 * IT <= 170")]
        public string The126Pd2It170 { get; set; }

        [JsonProperty("171 <= PD + 2 * IT <= 180")]
        public string The171Pd2It180 { get; set; }

        [JsonProperty("181 <= PD + 2 * IT <= 200")]
        public string The181Pd2It200 { get; set; }

        [JsonProperty("201 <= PD + 2 * IT <= 225")]
        public string The201Pd2It225 { get; set; }

        [JsonProperty("226 <= PD + 2 * IT <= 250")]
        public string The226Pd2It250 { get; set; }

        [JsonProperty("0 < D - PD <= 80")] public string The0DPd80 { get; set; }

        [JsonProperty("unknown")] public string Unknown { get; set; }

        /// <summary>
        /// A nested object amid the string values, keyed by a product code. The same CP 644 key
        /// under Products binds a CfsB instead.
        /// </summary>
        [JsonProperty("CP 644")] public Cp644 Cp644 { get; set; }
    }

    public class Cp644
    {
        [JsonProperty("empty_formula")] public string EmptyFormula { get; set; }
    }

    /// <summary>
    /// Mostly label strings; unit and parameter_unit are nested objects of unit names.
    /// </summary>
    public class VolumeCalculation
    {
        [JsonProperty("title")] public string Title { get; set; }

        [JsonProperty("material_estimation")] public string MaterialEstimation { get; set; }

        [JsonProperty("round")] public string Round { get; set; }

        [JsonProperty("round_floor")] public string RoundFloor { get; set; }

        [JsonProperty("round_wall")] public string RoundWall { get; set; }

        [JsonProperty("rectangular")] public string Rectangular { get; set; }

        [JsonProperty("rectangular_wall")] public string RectangularWall { get; set; }

        [JsonProperty("rectangular_floor")] public string RectangularFloor { get; set; }

        [JsonProperty("rectangular_wall_or_floor")]
        public string RectangularWallOrFloor { get; set; }

        [JsonProperty("round_wall_or_floor")] public string RoundWallOrFloor { get; set; }

        [JsonProperty("specify_amount")] public string SpecifyAmount { get; set; }

        [JsonProperty("specify_openings_amount")]
        public string SpecifyOpeningsAmount { get; set; }

        [JsonProperty("waste")] public string Waste { get; set; }

        [JsonProperty("pcs")] public string Pcs { get; set; }

        [JsonProperty("longitudinal_installation")]
        public string LongitudinalInstallation { get; set; }

        [JsonProperty("transverse_installation")]
        public string TransverseInstallation { get; set; }

        [JsonProperty("no_of_opening")] public string NoOfOpening { get; set; }

        [JsonProperty("wall")] public string Wall { get; set; }

        [JsonProperty("floor")] public string Floor { get; set; }

        [JsonProperty("wall_inclined")] public string WallInclined { get; set; }

        [JsonProperty("floor_inclined")] public string FloorInclined { get; set; }

        [JsonProperty("CP651N_L")] public string Cp651NL { get; set; }

        [JsonProperty("CP651N_M")] public string Cp651NM { get; set; }

        [JsonProperty("CP651N_S")] public string Cp651NS { get; set; }

        /// <summary>
        /// Keys with hyphens, which C# names cannot contain, are bound only through JsonProperty.
        /// </summary>
        [JsonProperty("pre-coated_boards_and_cables")]
        public string PreCoatedBoardsAndCables { get; set; }

        [JsonProperty("mineral_wool_boards_and_pipes")]
        public string MineralWoolBoardsAndPipes { get; set; }

        [JsonProperty("boards_number")] public string BoardsNumber { get; set; }

        [JsonProperty("pre-coated_boards_and_pipes")]
        public string PreCoatedBoardsAndPipes { get; set; }

        [JsonProperty("mineral_wool_boards_and_cables")]
        public string MineralWoolBoardsAndCables { get; set; }

        [JsonProperty("pre-coated_boards")] public string PreCoatedBoards { get; set; }

        [JsonProperty("mineral_wool_boards")] public string MineralWoolBoards { get; set; }

        [JsonProperty("endless")] public string Endless { get; set; }

        [JsonProperty("strip")] public string Strip { get; set; }

        [JsonProperty("pipe")] public string Pipe { get; set; }

        [JsonProperty("cable")] public string Cable { get; set; }

        [JsonProperty("unit")] public Unit Unit { get; set; }

        [JsonProperty("parameter_unit")] public ParameterUnit ParameterUnit { get; set; }
    }

    public class ParameterUnit
    {
        [JsonProperty("mm")] public string Mm { get; set; }

        [JsonProperty("percent")] public string Percent { get; set; }
    }

    /// <summary>
    /// Unit names, several of them with spaces in the key, such as foil pack, module box and meters
    /// squared.
    /// </summary>
    public class Unit
    {
        [JsonProperty("pack")] public string Pack { get; set; }

        [JsonProperty("cartridge")] public string Cartridge { get; set; }

        [JsonProperty("collar")] public string Collar { get; set; }

        [JsonProperty("bandage")] public string Bandage { get; set; }

        [JsonProperty("wrap")] public string Wrap { get; set; }

        [JsonProperty("foil pack")] public string FoilPack { get; set; }

        [JsonProperty("block")] public string Block { get; set; }

        [JsonProperty("chusion")] public string Chusion { get; set; }

        [JsonProperty("board")] public string Board { get; set; }

        [JsonProperty("strip")] public string Strip { get; set; }

        [JsonProperty("plug")] public string Plug { get; set; }

        [JsonProperty("roll")] public string Roll { get; set; }

        [JsonProperty("module box")] public string ModuleBox { get; set; }

        [JsonProperty("cable collar")] public string CableCollar { get; set; }

        [JsonProperty("sleeve")] public string Sleeve { get; set; }

        [JsonProperty("kilogram")] public string Kilogram { get; set; }

        [JsonProperty("meter")] public string Meter { get; set; }

        [JsonProperty("meters squared")] public string MetersSquared { get; set; }

        [JsonProperty("millimeter")] public string Millimeter { get; set; }
    }

    /// <summary>
    /// Holds both cases of some keys, pd and PD, w and W. Newtonsoft tries an exact-case match
    /// before a case-insensitive one, so each key lands on its own property. The lowercase pair
    /// gets prefixed C# names because Pd and W are taken by the uppercase ones.
    /// </summary>
    public class VcParams
    {
        [JsonProperty("pd")] public string VcParamsPd { get; set; }

        [JsonProperty("layers")] public string Layers { get; set; }

        [JsonProperty("l")] public string L { get; set; }

        [JsonProperty("w")] public string VcParamsW { get; set; }

        [JsonProperty("kg")] public string Kg { get; set; }

        [JsonProperty("do")] public string Do { get; set; }

        [JsonProperty("depth")] public string Depth { get; set; }

        [JsonProperty("insulation")] public string Insulation { get; set; }

        [JsonProperty("th")] public string Th { get; set; }

        /// <summary>
        /// The single capital-letter keys H, W, D and T, and the two-letter PD and IT, are the same
        /// letters used as variables in the formula keys of ProductErrors.
        /// </summary>
        [JsonProperty("H")] public string H { get; set; }

        [JsonProperty("W")] public string W { get; set; }

        [JsonProperty("D")] public string D { get; set; }

        [JsonProperty("T")] public string T { get; set; }

        [JsonProperty("FILL")] public string Fill { get; set; }

        [JsonProperty("PD")] public string Pd { get; set; }

        [JsonProperty("IT")] public string It { get; set; }

        [JsonProperty("OS")] public string Os { get; set; }

        [JsonProperty("WF")] public string Wf { get; set; }

        [JsonProperty("WT")] public string Wt { get; set; }

        [JsonProperty("FT")] public string Ft { get; set; }
    }
}
