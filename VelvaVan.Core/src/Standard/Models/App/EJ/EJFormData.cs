/*
 * Holds the option lists a multi-step form offers: step names as plain strings and, for each
 * picker, a sequence of EJPickerItemDataModel items. No property has a default, so each stays null
 * until a caller assigns it, and a reader should expect null for any list not filled.
 */
using System.Collections.Generic;
using System.Dynamic;
using VelvaVan.Core.Models.App.Models;

namespace VelvaVan.Standard.Models.App.EJ
{
    public class EJFormData
    {
        /// <summary>
        /// Step names are bare strings, unlike every other list here, which holds picker items.
        /// </summary>
        public IEnumerable<string> Steps { get; set; }
        /// <summary>
        /// Typed as IEnumerable, so a caller may assign a lazily evaluated query that re-runs on
        /// each enumeration; materialise it first if it is read repeatedly.
        /// </summary>
        public IEnumerable<EJPickerItemDataModel> PenetrationTypes { get; set; }
        public IEnumerable<EJPickerItemDataModel> InsulationTypes { get; set; }
        public IEnumerable<EJPickerItemDataModel> SleeveTypes { get; set; }
        public IEnumerable<EJPickerItemDataModel> JointTypes { get; set; }
        public IEnumerable<EJPickerItemDataModel> FloorAssemblyTypes { get; set; }
        public IEnumerable<EJPickerItemDataModel> WallAssemblyTypes { get; set; }
        /// <summary>
        /// A separate property from WallAssemblyTypes; nothing here links the two lists, so each
        /// must be filled on its own.
        /// </summary>
        public IEnumerable<EJPickerItemDataModel> WallAssemblyTypesShortList { get; set; }
        public IEnumerable<EJPickerItemDataModel> CurtainWallTypes { get; set; }
        public IEnumerable<EJPickerItemDataModel> FRating { get; set; }
        /// <summary>
        /// Kept apart from FRating, so the two can hold different option sets.
        /// </summary>
        public IEnumerable<EJPickerItemDataModel> EndoFRating { get; set; }
        public IEnumerable<EJPickerItemDataModel> TRating { get; set; }
        public IEnumerable<EJPickerItemDataModel> Accessibilities { get; set; }
        public IEnumerable<EJPickerItemDataModel> ApplicationTypes { get; set; }
        public IEnumerable<EJPickerItemDataModel> AssemblyTypes { get; set; }
        public IEnumerable<EJPickerItemDataModel> PenetrantTypes { get; set; }

        public IEnumerable<EJPickerItemDataModel> MetallicTypes { get; set; }
        public IEnumerable<EJPickerItemDataModel> NonMetallicTypes { get; set; }
        public IEnumerable<EJPickerItemDataModel> DuctTypes { get; set; }
        public IEnumerable<EJPickerItemDataModel> StructuralTypes { get; set; }
        public IEnumerable<EJPickerItemDataModel> MethodSpandrel { get; set; }
        public IEnumerable<EJPickerItemDataModel> HorizontalAssembly { get; set; }
        public IEnumerable<EJPickerItemDataModel> OpeningTypes { get; set; }
        public IEnumerable<EJPickerItemDataModel> BarrierTypes { get; set; }
        public IEnumerable<EJPickerItemDataModel> EndoShieldApplicationDetails { get; set; }
        public IEnumerable<EJPickerItemDataModel> ServiceItemTypes { get; set; }

        /// <summary>
        /// Steel protection lists form their own group; like the rest, they are independent
        /// settable properties with no shared state.
        /// </summary>
        public IEnumerable<EJPickerItemDataModel> SteelProtectionApplicationTypes { get; set; }
        public IEnumerable<EJPickerItemDataModel> SteelProtectionProductDetails { get; set; }
        public IEnumerable<EJPickerItemDataModel> SteelProtectionServiceItems { get; set; }
        public IEnumerable<EJPickerItemDataModel> SteelProtectionRatings { get; set; }
    }
}
