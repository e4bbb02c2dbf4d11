using VelvaVan.Core.Models.App.Models;
using VelvaVan.Services.Contracts;
using VelvaVan.Standard.Models.App.EJ;
using VelvaVan.Standard.Models.App.Enums;
using System.Collections.Generic;
using Pelvilix.Services;
using Pelvilix.Services.Contracts;
using VelvaVan.Core.Models.App.Enums;

namespace VelvaVan.Services.Implementations
{
    /// <summary>
    /// Holds no fields, so an instance carries no state between calls. The result of GetEjFormData
    /// depends only on the literals below and on what the translation service returns for the step
    /// keys. Because nothing is cached, using one instance or many gives the same data.
    /// </summary>
    public class DataService : IDataService
    {
        /// <summary>
        /// Builds the whole catalogue in one object initializer and returns it unchanged. Each call
        /// costs one service lookup, seven Translate calls and the allocation of every list and
        /// item. A caller that edits a returned list changes only its own copy. For example,
        /// removing an entry from JointTypes leaves the next call untouched, because that call
        /// builds fresh lists from the literals again.
        /// </summary>
        public EJFormData GetEjFormData()
        {
            // The service is fetched on every call through the static DependencyService.Instance,
            // not passed in, so this method relies on an ITranslateExtensionService registration
            // being available when it runs. Only the Steps entries use it. The picker lists below
            // never call Translate, which is why their Option fields hold key strings, not display
            // text.
            ITranslateExtensionService mtranslateExtension = DependencyService.Instance.Get<ITranslateExtensionService>();

            // Object initializer assignments run top to bottom, so the seven Translate calls for
            // Steps happen before any picker list is built, and in the order listed. Each Steps
            // entry carries only its translated text, with no key stored beside it, so within this
            // object a step is identified only by its index. The first six keys sit under
            // ej.create, while the last uses the ej.steps prefix.
            var eJFormData = new EJFormData
            {
                Steps = new List<string>
                {
                    mtranslateExtension.Translate("ej.create.mob_contact_information"),
                    mtranslateExtension.Translate("ej.create.assembly_details"),
                    mtranslateExtension.Translate("ej.create.ratings"),
                    mtranslateExtension.Translate("ej.create.additional_attributes"),
                    mtranslateExtension.Translate("ej.create.penetration_details"),
                    mtranslateExtension.Translate("ej.create.additional_comments"),
                    mtranslateExtension.Translate("ej.steps.review_submit.name")
                },
                ApplicationTypes = new List<EJPickerItemDataModel>
                {
                    new EJPickerItemDataModel()
                    {
                        // ApplicationTypes is the only list whose items also set ApplicationType,
                        // tying each Option key and Value string to an enApplicationType member.
                        // Every other list leaves that property at whatever default the item type
                        // gives it. The three fields belong together: adding an application type
                        // means adding a matching enum member and keeping Value and
                        // ApplicationType in agreement, as with Value "joint" and
                        // enApplicationType.Joint. The five entries run penetration, joint,
                        // curtain wall, endo shield, steel protection.
                        Option                  = "ej.create.penetration",
                        Value                   = "penetration",
                        ApplicationType         = enApplicationType.Penetration
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.joint",
                        Value                   = "joint",
                        ApplicationType         = enApplicationType.Joint
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.curtain_wall",
                        Value                   = "curtainWall",
                        ApplicationType         = enApplicationType.CurtainWall
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.endo_sheild",
                        Value                   = "endoShield",
                        ApplicationType         = enApplicationType.EndoShield
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.steel_protection",
                        Value                   = "steelProtection",
                        ApplicationType         = enApplicationType.SteelProtection
                    }
                },
                AssemblyTypes = new List<EJPickerItemDataModel>()
                {
                    new EJPickerItemDataModel()
                    {
                        // Option is a translation key this method does not translate, and Value is
                        // the string that identifies the choice. In this list each Value repeats
                        // the key's last segment, so "ej.create.assembly_gypsum_wall" pairs with
                        // "assembly_gypsum_wall". There are eleven entries, ending with "other".
                        // Some keys here reappear in FloorAssemblyTypes with different Values.
                        // "ej.create.assembly_hollow_core_floor" gives
                        // "assembly_hollow_core_floor" here but "hollowCoreFloor" there. A Value
                        // can therefore be matched back to its label only within the list it came
                        // from.
                        Option                  = "ej.create.assembly_concrete_wall",
                        Value                   = "assembly_concrete_wall"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.assembly_concrete_floor_wall",
                        Value                   = "assembly_concrete_floor_wall"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.assembly_hollow_core_floor",
                        Value                   = "assembly_hollow_core_floor"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.assembly_conc_mtl_deck",
                        Value                   = "assembly_conc_mtl_deck"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.assembly_gypsum_wall",
                        Value                   = "assembly_gypsum_wall"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.assembly_gyp_shaft_wall",
                        Value                   = "assembly_gyp_shaft_wall"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.assembly_wood_framed_floor",
                        Value                   = "assembly_wood_framed_floor"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.assembly_steel_framed_floor",
                        Value                   = "assembly_steel_framed_floor"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.assembly_mass_timber_floor",
                        Value                   = "assembly_mass_timber_floor"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.assembly_mass_timber_wall",
                        Value                   = "assembly_mass_timber_wall"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.other",
                        Value                   = "other"
                    }
                },
                FRating= new List<EJPickerItemDataModel>()
                {
                    new EJPickerItemDataModel()
                    {
                        // The keys run rating_1 to rating_4, then rating_1_2, with rating_0 last,
                        // so display order is not numeric. The same keys also label TRating, but
                        // there each maps to a t_rating_ Value, so rating_1 gives "t_rating_1"
                        // instead of "f_rating_1". The key alone therefore does not tell which
                        // list a Value came from. This list has no "other" entry, unlike
                        // EndoFRating and SteelProtectionRatings.
                        Option                  = "ej.create.rating_type.rating_1",
                        Value                   = "f_rating_1"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.rating_type.rating_2",
                        Value                   = "f_rating_2"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.rating_type.rating_3",
                        Value                   = "f_rating_3"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.rating_type.rating_4",
                        Value                   = "f_rating_4"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.rating_type.rating_1_2",
                        Value                   = "rating_1_2"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.rating_type.rating_0",
                        Value                   = "f_rating_0"
                    }
                },
                EndoFRating= new List<EJPickerItemDataModel>()
                {
                    new EJPickerItemDataModel()
                    {
                        // A separate, shorter rating list: it starts with rating_0 where FRating
                        // ends with it, and it stops at rating_2. It closes with the shared
                        // "ej.create.other" key, mapped to "f_rating_other" instead of plain
                        // "other". Its first three Values are the same strings FRating uses for
                        // the same keys, so comparisons on Value treat a choice from either list
                        // alike. It is still its own List instance, so editing FRating does not
                        // change it.
                        Option                  = "ej.create.rating_type.rating_0",
                        Value                   = "f_rating_0"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.rating_type.rating_1",
                        Value                   = "f_rating_1"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.rating_type.rating_2",
                        Value                   = "f_rating_2"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.other",
                        Value                   = "f_rating_other"
                    }
                },
                TRating= new List<EJPickerItemDataModel>()
                {
                    new EJPickerItemDataModel()
                    {
                        // Uses the FRating keys for 0 to 4 but with t_rating_ Values. It adds an
                        // entry keyed rating_equal_f_t and ends with "ej.create.other" mapped to
                        // "t_rating_other". All seven entries are in ascending key order, 0 first.
                        // Sharing Option keys with FRating means "t_rating_2" and "f_rating_2" get
                        // their label from one key, while the prefix still tells the two Values
                        // apart.
                        Option                  = "ej.create.rating_type.rating_0",
                        Value                   = "t_rating_0"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.rating_type.rating_1",
                        Value                   = "t_rating_1"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.rating_type.rating_2",
                        Value                   = "t_rating_2"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.rating_type.rating_3",
                        Value                   = "t_rating_3"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.rating_type.rating_4",
                        Value                   = "t_rating_4"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.rating_type.rating_equal_f_t",
                        Value                   = "t_rating_equal_f_t"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.other",
                        Value                   = "t_rating_other"
                    }
                },
                Accessibilities= new List<EJPickerItemDataModel>()
                {
                    new EJPickerItemDataModel()
                    {
                        // Four access-side choices with camelCase Values ("bothSides", "oneSide",
                        // "topSide", "bottomSide") whose keys sit under
                        // ej.create.accessibility_type. The trailing comma after each Value is
                        // legal in a C# object initializer and changes nothing. None of these
                        // Values appears in any other list here, so an accessibility Value is
                        // unambiguous on its own.
                        Option                  = "ej.create.accessibility_type.both_sides",
                        Value                   = "bothSides",
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.accessibility_type.one_side",
                        Value                   = "oneSide",
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.accessibility_type.top_side",
                        Value                   = "topSide",
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.accessibility_type.bottom_side",
                        Value                   = "bottomSide",
                    }
                },
                PenetrationTypes = new List<EJPickerItemDataModel>()
                {
                    new EJPickerItemDataModel()
                    {
                        // Four penetration kinds, each Value equal to its key's last segment, such
                        // as "blank_opening". This is PenetrationTypes, separate from
                        // PenetrantTypes further down, which has its own ten entries and keys. The
                        // near-identical names make it easy to edit the wrong list.
                        Option                  = "ej.create.through_penetration",
                        Value                   = "through_penetration"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.membrane",
                        Value                   = "membrane"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.blank_opening",
                        Value                   = "blank_opening"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.multiple_penetrants",
                        Value                   = "multiple_penetrants"
                    }
                },
                InsulationTypes = new List<EJPickerItemDataModel>()
                {
                    new EJPickerItemDataModel()
                    {
                        // Nine insulation materials keyed under ej.create.insulation_type, each
                        // Value equal to the key's last segment. There is no "other" entry, so
                        // only these nine Values can come from this list. "polyethylene" is also a
                        // Value in NonMetallicTypes, under the key
                        // penetrant_nonmetallic.polyethylene. The Value alone therefore does not
                        // say which of the two lists produced it.
                        Option                  = "ej.create.insulation_type.glass_fiber",
                        Value                   = "glass_fiber"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.insulation_type.ab_pvc",
                        Value                   = "ab_pvc"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.insulation_type.mineral_fiber",
                        Value                   = "mineral_fiber"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.insulation_type.calcium_silicate",
                        Value                   = "calcium_silicate"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.insulation_type.cellular_glass",
                        Value                   = "cellular_glass"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.insulation_type.polyethylene",
                        Value                   = "polyethylene"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.insulation_type.polyisocyanurate",
                        Value                   = "polyisocyanurate"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.insulation_type.polyolefin",
                        Value                   = "polyolefin"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.insulation_type.duct_wrap",
                        Value                   = "duct_wrap"
                    }
                },
                SleeveTypes = new List<EJPickerItemDataModel>()
                {
                    new EJPickerItemDataModel()
                    {
                        // Five sleeve choices, ending with the shared "ej.create.other" key and
                        // "other" Value. Two Values also occur in other lists under different
                        // keys: "steel_pipe" in MetallicTypes and "pvc" in NonMetallicTypes. Any
                        // lookup from Value back to label must know it is reading SleeveTypes.
                        Option                  = "ej.create.sleeve_type.steel_pipe",
                        Value                   = "steel_pipe"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.sleeve_type.sheet_metal",
                        Value                   = "sheet_metal"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.sleeve_type.wire_mesh",
                        Value                   = "wire_mesh"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.sleeve_type.pvc",
                        Value                   = "pvc"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.other",
                        Value                   = "other"
                    }
                },
                OpeningTypes = new List<EJPickerItemDataModel>()
                {
                    new EJPickerItemDataModel()
                    {
                        // Three opening shapes. The Values "round" and "rectangular" are the same
                        // as the two in DuctTypes, but the Option keys differ (opening_type.round
                        // against penetrant_duct.round). The label shown for the same Value
                        // therefore depends on which list drives the picker. "irregular" has no
                        // match in DuctTypes.
                        Option                  = "ej.create.opening_type.round",
                        Value                   = "round"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.opening_type.rectangular",
                        Value                   = "rectangular"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.opening_type.irregular",
                        Value                   = "irregular"
                    }
                },
                JointTypes = new List<EJPickerItemDataModel>()
                {
                    new EJPickerItemDataModel()
                    {
                        // Seven joint configurations. Every key here uses hyphens
                        // ("ej.create.head-of-wall") while every Value is camelCase
                        // ("headOfWall"). No simple rule turns one into the other, so each pair
                        // must be kept in step by hand. The list has no "other" entry.
                        Option                  = "ej.create.bottom-of-wall",
                        Value                   = "bottomOfWall",
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.floor-to-floor",
                        Value                   = "floorToFloor",
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.floor-to-wall",
                        Value                   = "floorToWall",
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.head-of-wall",
                        Value                   = "headOfWall",
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.wall-to-column",
                        Value                   = "wallToColumn",
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.wall-to-wall",
                        Value                   = "wallToWall",
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.continuity-head-of-wall",
                        Value                   = "continuityHeadOfWall",
                    }
                },
                FloorAssemblyTypes = new List<EJPickerItemDataModel>()
                {
                    new EJPickerItemDataModel()
                    {
                        // Sixteen assembly choices with camelCase Values, ending in "other". It
                        // shares some Option keys with AssemblyTypes but not their Values:
                        // "ej.create.assembly_mass_timber_floor" gives "massTimberFloor" here and
                        // "assembly_mass_timber_floor" there. It also runs position by position
                        // with HorizontalAssembly. The two agree on Values at positions 1 to 4 and
                        // 10 to 16 but differ at 5 to 9. For example, the fifth Value is
                        // "structuralSteel" here and "structuralSteelMember" there, so a Value
                        // from one list will not match the other at those positions.
                        Option                  = "ej.create.assembly_concrete_floor",
                        Value                   = "concreteFloor"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.assembly_hollow_core_floor",
                        Value                   = "hollowCoreFloor"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.assembly_conc_mtl_deck_parallel",
                        Value                   = "concMtlDeckParallel"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.assembly_conc_mtl_deck_perpendicular",
                        Value                   = "concMtlDeckPerpendicular"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.assembly_structural_steel_member",
                        Value                   = "structuralSteel"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.assembly_roof",
                        Value                   = "roof"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.assembly_wood_floor",
                        Value                   = "woodFloor"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.assembly_steel_column",
                        Value                   = "steelColumn"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.assembly_concrete_stair",
                        Value                   = "concreteStair"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.assembly_mass_timber_floor",
                        Value                   = "massTimberFloor"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.steel_framed_assembly",
                        Value                   = "steelFramedFloorCeilingAssembly"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.assembly_g500",
                        Value                   = "g500"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.assembly_metal_roof_deck_fireproofing",
                        Value                   = "metalRoofDeckFireproofing"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.assembly_concrete_roof",
                        Value                   = "concreteRoof"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.assembly_concrete_roof_metal_decking",
                        Value                   = "concreteRoofMetalDecking"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.other",
                        Value                   = "other"
                    }
                },
                WallAssemblyTypes = new List<EJPickerItemDataModel>()
                {
                    new EJPickerItemDataModel()
                    {
                        // Six wall assembly choices with no "other" entry. The key
                        // "ej.create.concrete_wall_block_wall" maps to "concreteWall", while
                        // "concreteBlockWall" has its own key, so these two similar choices stay
                        // distinct. The steel-column entry's Value here is "fireResistiveCoating".
                        // HorizontalAssembly gives the same key the Value
                        // "steelColumnWithFireResistiveCoating".
                        Option                  = "ej.create.gypsum_wall",
                        Value                   = "gypsumWall"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.gypsum_shaft_wall",
                        Value                   = "gypsumShaftWall"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.concrete_block_wall",
                        Value                   = "concreteBlockWall"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.concrete_wall_block_wall",
                        Value                   = "concreteWall"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.steel_column_with_fire_resistive_coating",
                        Value                   = "fireResistiveCoating"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.mass_timber_wall",
                        Value                   = "massTimberWall"
                    }
                },
                WallAssemblyTypesShortList = new List<EJPickerItemDataModel>()
                {
                    new EJPickerItemDataModel()
                    {
                        // A four-entry subset of WallAssemblyTypes with the same Option/Value
                        // pairs in the same relative order; it leaves out "concreteBlockWall" and
                        // "massTimberWall". It is built from its own literals, not filtered from
                        // the full list. A pair changed in WallAssemblyTypes must be changed here
                        // too, or the two lists will disagree for the same key.
                        Option                  = "ej.create.gypsum_wall",
                        Value                   = "gypsumWall"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.gypsum_shaft_wall",
                        Value                   = "gypsumShaftWall"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.concrete_wall_block_wall",
                        Value                   = "concreteWall"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.steel_column_with_fire_resistive_coating",
                        Value                   = "fireResistiveCoating"
                    }
                },
                CurtainWallTypes = new List<EJPickerItemDataModel>()
                {
                    new EJPickerItemDataModel()
                    {
                        // Five curtain-wall construction choices whose camelCase Values follow the
                        // key text, so "ej.create.precast_concrete" gives "precastConcrete". There
                        // is no "other" entry. MethodSpandrel further down holds its own choices
                        // under different keys, and neither list is built from the other.
                        Option                  = "ej.create.aluminum_framed_curtain_wall",
                        Value                   = "aluminumFramedCurtainWall"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.exterior_gypsum_with_steel_stud_framing",
                        Value                   = "exteriorGypsumWithSteelStudFraming"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.insulated_metal_panel",
                        Value                   = "insulatedMetalPanel"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.precast_concrete",
                        Value                   = "precastConcrete"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.glass_fiber_reinforced_concrete",
                        Value                   = "glassFiberReinforcedConcrete"
                    }
                },
                PenetrantTypes = new List<EJPickerItemDataModel>()
                {
                    new EJPickerItemDataModel()
                    {
                        // Ten penetrant categories. Most Values repeat the key's last segment, but
                        // the electrical busway entry shortens it to "busway". By key prefix, four
                        // categories line up with sub-lists further down: metallic with
                        // MetallicTypes (penetrant_metallic), non_metallic with NonMetallicTypes
                        // (penetrant_nonmetallic), duct with DuctTypes (penetrant_duct), and
                        // mechanical_support with StructuralTypes
                        // (penetrant_structural.mechanical_support). Nothing in this method links
                        // a category to its sub-list except those shared name segments.
                        Option                  = "ej.create.penetrant.metallic",
                        Value                   = "metallic"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.penetrant.non_metallic",
                        Value                   = "non_metallic"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.penetrant.cable_bundle",
                        Value                   = "cable_bundle"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.penetrant.cable_tray",
                        Value                   = "cable_tray"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.penetrant.electrical_busway",
                        Value                   = "busway"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.penetrant.duct",
                        Value                   = "duct"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.penetrant.mechanical_support",
                        Value                   = "mechanical_support"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.penetrant.electrical_box",
                        Value                   = "electrical_box"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.penetrant.valve",
                        Value                   = "valve"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.penetrant.hvac",
                        Value                   = "ej.create.penetrant.hvac"
                    }
                },
                MetallicTypes = new List<EJPickerItemDataModel>()
                {
                    new EJPickerItemDataModel()
                    {
                        // Ten metallic materials keyed under ej.create.penetrant_metallic, each
                        // with a distinct Value within the list. "steel", "steel_pipe" and
                        // "steel_tube" are three separate choices, not aliases of one another.
                        // "steel_pipe" is also a Value in SleeveTypes under a different key, so it
                        // cannot be matched to this list by Value alone.
                        Option                  = "ej.create.penetrant_metallic.steel",
                        Value                   = "steel"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.penetrant_metallic.steel_pipe",
                        Value                   = "steel_pipe"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.penetrant_metallic.cast_icon",
                        Value                   = "cast_icon"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.penetrant_metallic.copper_pipe",
                        Value                   = "copper_pipe"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.penetrant_metallic.steel_conduit",
                        Value                   = "steel_conduit"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.penetrant_metallic.emt",
                        Value                   = "emt"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.penetrant_metallic.flexible_conduit",
                        Value                   = "flexible_conduit"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.penetrant_metallic.aluminum",
                        Value                   = "aluminum"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.penetrant_metallic.medical_gas",
                        Value                   = "medical_gas"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.penetrant_metallic.steel_tube",
                        Value                   = "steel_tube"
                    }
                },
                NonMetallicTypes = new List<EJPickerItemDataModel>()
                {
                    new EJPickerItemDataModel()
                    {
                        // The longest list here, with twenty entries keyed under
                        // ej.create.penetrant_nonmetallic and no "other" choice. Most Values are
                        // short abbreviations taken from the key's last segment, such as "cpvc",
                        // "pvdf" and "hdpe". "pvc" also occurs in SleeveTypes and "polyethylene"
                        // in InsulationTypes, each under a different key there. Mapping these
                        // Values back to labels must therefore be done per list.
                        Option                  = "ej.create.penetrant_nonmetallic.pvc",
                        Value                   = "pvc"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.penetrant_nonmetallic.cpvc",
                        Value                   = "cpvc"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.penetrant_nonmetallic.cpvc_sprinkler",
                        Value                   = "cpvc_sprinkler"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.penetrant_nonmetallic.abs",
                        Value                   = "abs"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.penetrant_nonmetallic.frpp",
                        Value                   = "frpp"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.penetrant_nonmetallic.pvdf",
                        Value                   = "pvdf"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.penetrant_nonmetallic.pp",
                        Value                   = "pp"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.penetrant_nonmetallic.pex",
                        Value                   = "pex"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.penetrant_nonmetallic.glass",
                        Value                   = "glass"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.penetrant_nonmetallic.rnc",
                        Value                   = "rnc"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.penetrant_nonmetallic.ent",
                        Value                   = "ent"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.penetrant_nonmetallic.ofr",
                        Value                   = "ofr"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.penetrant_nonmetallic.hdpe",
                        Value                   = "hdpe"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.penetrant_nonmetallic.frp",
                        Value                   = "frp"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.penetrant_nonmetallic.pneumatic_tubing",
                        Value                   = "pneumatic_tubing"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.penetrant_nonmetallic.micro_duct",
                        Value                   = "ej.create.penetrant_nonmetallic.micro_duct"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.penetrant_nonmetallic.flexible_nylon",
                        Value                   = "flexible_nylon"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.penetrant_nonmetallic.double_pipe",
                        Value                   = "double_pipe"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.penetrant_nonmetallic.polyethylene",
                        Value                   = "polyethylene"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.penetrant_nonmetallic.xfr",
                        Value                   = "xfr"
                    }
                },
                DuctTypes = new List<EJPickerItemDataModel>()
                {
                    new EJPickerItemDataModel()
                    {
                        // Two duct shapes. Their Values repeat "round" and "rectangular" from
                        // OpeningTypes, but under penetrant_duct keys instead of opening_type
                        // keys. The two lists produce the same stored strings while possibly
                        // showing different labels.
                        Option                  = "ej.create.penetrant_duct.round",
                        Value                   = "round"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.penetrant_duct.rectangular",
                        Value                   = "rectangular"
                    }
                },
                StructuralTypes = new List<EJPickerItemDataModel>()
                {
                    new EJPickerItemDataModel()
                    {
                        // Two mechanical-support members, each Value equal to its key's final
                        // segment ("steel_strut", "steel_beam"). The keys have a three-level path
                        // under penetrant_structural.mechanical_support, one level deeper than the
                        // other penetrant sub-lists.
                        Option                  = "ej.create.penetrant_structural.mechanical_support.steel_strut",
                        Value                   = "steel_strut"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.penetrant_structural.mechanical_support.steel_beam",
                        Value                   = "steel_beam"
                    }
                },
                MethodSpandrel = new List<EJPickerItemDataModel>()
                {
                    new EJPickerItemDataModel()
                    {
                        // Five spandrel method choices. The last entry is the only item in the
                        // whole method that sets ValueOld: its Value is "otherPleaseDescribe" and
                        // its ValueOld is "other". A comparison against ValueOld can therefore
                        // recognise a stored "other" as this entry. Every other item leaves
                        // ValueOld unset by this initializer, so it has to be added item by item.
                        Option                  = "ej.create.curtain_wall_insulation",
                        Value                   = "curtainWallInsulation"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.insulated_backpan",
                        Value                   = "insulatedBackpan"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.insulated_shadow_box",
                        Value                   = "insulatedShadowBox"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.zero_spandrel_system",
                        Value                   = "zeroSpandrelSystem"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.other_please_describe",
                        Value                   = "otherPleaseDescribe",
                        ValueOld                = "other"
                    }
                },
                HorizontalAssembly = new List<EJPickerItemDataModel>()
                {
                    new EJPickerItemDataModel()
                    {
                        // Sixteen choices that share the structure of FloorAssemblyTypes. Entries
                        // five to nine carry longer Values of their own, such as "roofNotRated"
                        // and "woodFloorCeilingAssembly". Values that also appear elsewhere, like
                        // "g500" or "concreteRoof", occur in FloorAssemblyTypes and BarrierTypes
                        // as well. Renaming one of them means making the same edit in each list
                        // that repeats it.
                        Option                  = "ej.create.assembly_concrete_floor",
                        Value                   = "concreteFloor"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.assembly_hollow_core_floor",
                        Value                   = "hollowCoreFloor"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.assembly_conc_mtl_deck_parallel",
                        Value                   = "concMtlDeckParallel"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.assembly_conc_mtl_deck_perpendicular",
                        Value                   = "concMtlDeckPerpendicular"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.structural_steel_member",
                        Value                   = "structuralSteelMember"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.roof_not_rated",
                        Value                   = "roofNotRated"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.wood_floor_ceiling_assembly",
                        Value                   = "woodFloorCeilingAssembly"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.steel_column_with_fire_resistive_coating",
                        Value                   = "steelColumnWithFireResistiveCoating"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.concrete_stair_case",
                        Value                   = "concreteStairCase"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.mass_timber_floor",
                        Value                   = "massTimberFloor"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.steel_framed_assembly",
                        Value                   = "steelFramedFloorCeilingAssembly"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.assembly_g500",
                        Value                   = "g500"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.assembly_metal_roof_deck_fireproofing",
                        Value                   = "metalRoofDeckFireproofing"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.assembly_concrete_roof",
                        Value                   = "concreteRoof"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.assembly_concrete_roof_metal_decking",
                        Value                   = "concreteRoofMetalDecking"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.other",
                        Value                   = "other"
                    }
                },
                BarrierTypes = new List<EJPickerItemDataModel>()
                {
                    new EJPickerItemDataModel()
                    {
                        // Sixteen choices mixing entries from the floor and wall lists. First come
                        // seven floor-keyed entries, then four wall entries, then the same last
                        // five entries that end FloorAssemblyTypes and HorizontalAssembly. The
                        // wall Values "concreteWall", "gypsumWall", "gypsumShaftWall" and
                        // "massTimberWall" match WallAssemblyTypes. The hollow-core entry, though,
                        // is "concreteHollowFloor" here instead of "hollowCoreFloor", so a similar
                        // choice does not share one Value across all lists.
                        Option                  = "ej.create.assembly_concrete_floor",
                        Value                   = "concreteFloor"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.concrete_hollow_floor",
                        Value                   = "concreteHollowFloor"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.concrete_over_metal_deck",
                        Value                   = "concreteOverMetalDeck"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.wood_floor_ceiling",
                        Value                   = "woodFloorCeiling"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.steel_floor_ceiling",
                        Value                   = "steelFloorCeiling"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.assembly_mass_timber_floor",
                        Value                   = "massTimberFloor"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.concrete_floor_min",
                        Value                   = "concreteFloorMin"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.concrete_wall_block_wall",
                        Value                   = "concreteWall"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.gypsum_wall",
                        Value                   = "gypsumWall"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.gypsum_shaft_wall",
                        Value                   = "gypsumShaftWall"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.assembly_mass_timber_wall",
                        Value                   = "massTimberWall"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.assembly_g500",
                        Value                   = "g500"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.assembly_metal_roof_deck_fireproofing",
                        Value                   = "metalRoofDeckFireproofing"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.assembly_concrete_roof",
                        Value                   = "concreteRoof"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.assembly_concrete_roof_metal_decking",
                        Value                   = "concreteRoofMetalDecking"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.other",
                        Value                   = "other"
                    }
                },
                EndoShieldApplicationDetails = new List<EJPickerItemDataModel>()
                {
                    new EJPickerItemDataModel()
                    {
                        // Six choices, each Value formed as "esa_" plus the key's last segment, so
                        // "fuel_line_protection" becomes "esa_fuel_line_protection". The prefix
                        // keeps "esa_other" apart from the plain "other" used in the assembly
                        // lists. The final entry's key is specific to this list
                        // (endo_shield_application_type.other) instead of the shared
                        // "ej.create.other".
                        Option                  = "ej.create.endo_shield_application_type.circuit_protection",
                        Value                   = "esa_circuit_protection"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.endo_shield_application_type.fuel_line_protection",
                        Value                   = "esa_fuel_line_protection"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.endo_shield_application_type.shaft_alternative",
                        Value                   = "esa_shaft_alternative"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.endo_shield_application_type.firefighter_air_replenishment_system",
                        Value                   = "esa_firefighter_air_replenishment_system"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.endo_shield_application_type.distributed_antenna_system",
                        Value                   = "esa_distributed_antenna_system"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.endo_shield_application_type.other",
                        Value                   = "esa_other"
                    }
                },
                ServiceItemTypes = new List<EJPickerItemDataModel>()
                {
                    new EJPickerItemDataModel()
                    {
                        // Six service items built the same way with the "st_" prefix, ending in
                        // "st_other". The steel, aluminum and fiberglass cable trays are three
                        // flat entries, not a nested sub-list. None of these Values is used by any
                        // other list in this method.
                        Option                  = "ej.create.service_item_types.steel_pipe_conduit_tube",
                        Value                   = "st_steel_pipe_conduit_tube"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.service_item_types.electrical_metallic_tubing",
                        Value                   = "st_electrical_metallic_tubing"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.service_item_types.steel_cable_tray",
                        Value                   = "st_steel_cable_tray"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.service_item_types.aluminum_cable_tray",
                        Value                   = "st_aluminum_cable_tray"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.service_item_types.fiberglass_cable_tray",
                        Value                   = "st_fiberglass_cable_tray"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.service_item_types.other",
                        Value                   = "st_other"
                    }
                },
                SteelProtectionApplicationTypes = new List<EJPickerItemDataModel>()
                {
                    new EJPickerItemDataModel()
                    {
                        // Four application kinds with "sp_" Values. The last Value, "sp_other", is
                        // identical to the last Value of SteelProtectionServiceItems, although the
                        // keys differ (application_type.other against service_item.other). The
                        // prefix alone therefore does not tell these two lists' catch-all entries
                        // apart.
                        Option                  = "ej.create.steel_protection_application_type.fire_resistance_engineering_judgment",
                        Value                   = "sp_fire_resistance_engineering_judgment"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.steel_protection_application_type.primer_approval",
                        Value                   = "sp_primer_approval"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.steel_protection_application_type.top_coat_approval",
                        Value                   = "sp_top_coat_approval"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.steel_protection_application_type.other",
                        Value                   = "sp_other"
                    }
                },
                SteelProtectionProductDetails = new List<EJPickerItemDataModel>()
                {
                    new EJPickerItemDataModel()
                    {
                        // Three product detail choices, each Value formed as "sp_" plus the key's
                        // final segment, so "cfp_sp_wb_and_awhb" becomes "sp_cfp_sp_wb_and_awhb".
                        // There is no catch-all entry, so only these three Values can come from
                        // this list.
                        Option                  = "ej.create.steel_protection_product_details.cfp_sp_awhb",
                        Value                   = "sp_cfp_sp_awhb"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.steel_protection_product_details.fire_finish_cfp_sp_wb",
                        Value                   = "sp_fire_finish_cfp_sp_wb"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.steel_protection_product_details.cfp_sp_wb_and_awhb",
                        Value                   = "sp_cfp_sp_wb_and_awhb"
                    }
                },
                SteelProtectionServiceItems = new List<EJPickerItemDataModel>()
                {
                    new EJPickerItemDataModel()
                    {
                        // Fifteen steel member shapes, again formed as "sp_" plus the key's last
                        // segment and ending in "sp_other". Related shapes sit together: columns,
                        // then channels, angles, hollow sections, pipes from standard to double
                        // extra strong, then unrestrained and restrained beams. Nothing in this
                        // method refers to an item by position, so reordering here changes only
                        // display order.
                        Option                  = "ej.create.steel_protection_service_item.wide_flange_solid_columns",
                        Value                   = "sp_wide_flange_solid_columns"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.steel_protection_service_item.wt_columns",
                        Value                   = "sp_wt_columns"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.steel_protection_service_item.american_standard_channels",
                        Value                   = "sp_american_standard_channels"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.steel_protection_service_item.miscellaneous_channels",
                        Value                   = "sp_miscellaneous_channels"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.steel_protection_service_item.single_angles",
                        Value                   = "sp_single_angles"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.steel_protection_service_item.double_angles_with_two_unequal_legs",
                        Value                   = "sp_double_angles_with_two_unequal_legs"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.steel_protection_service_item.double_angles_with_two_equal_legs_back_to_back",
                        Value                   = "sp_double_angles_with_two_equal_legs_back_to_back"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.steel_protection_service_item.rectangular_hollow_sections",
                        Value                   = "sp_rectangular_hollow_sections"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.steel_protection_service_item.hss_steel_pipe",
                        Value                   = "sp_hss_steel_pipe"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.steel_protection_service_item.standard_steel_pipe",
                        Value                   = "sp_standard_steel_pipe"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.steel_protection_service_item.extra_strong_pipe",
                        Value                   = "sp_extra_strong_pipe"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.steel_protection_service_item.double_extra_strong_pipe",
                        Value                   = "sp_double_extra_strong_pipe"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.steel_protection_service_item.unrestrained_beam",
                        Value                   = "sp_unrestrained_beam"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.steel_protection_service_item.restrained_beam",
                        Value                   = "sp_restrained_beam"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.steel_protection_service_item.other",
                        Value                   = "sp_other"
                    }
                },
                SteelProtectionRatings = new List<EJPickerItemDataModel>()
                {
                    new EJPickerItemDataModel()
                    {
                        // Six ratings. The entries for keys rating_1 to rating_4 use the same
                        // Option/Value pairs as FRating, and an "f_rating_1_30" entry sits between
                        // 1 and 2. The list ends with "ej.create.other" mapped to
                        // "f_rating_other", as in EndoFRating. There is no rating_0 or rating_1_2
                        // entry, so a Value such as "f_rating_0" from FRating has no match here.
                        Option                  = "ej.create.rating_type.rating_1",
                        Value                   = "f_rating_1"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.rating_type.rating_1_30",
                        Value                   = "f_rating_1_30"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.rating_type.rating_2",
                        Value                   = "f_rating_2"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.rating_type.rating_3",
                        Value                   = "f_rating_3"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.rating_type.rating_4",
                        Value                   = "f_rating_4"
                    },
                    new EJPickerItemDataModel()
                    {
                        Option                  = "ej.create.other",
                        Value                   = "f_rating_other"
                    }
                }
            };


            // Returns the newly built object directly, with no validation or copying. The caller
            // gets the same instance the initializer created and is its only holder once this
            // method returns.
            return eJFormData;
        }
    }
}
