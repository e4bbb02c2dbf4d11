/*
 * Extends PopupInfo with three integer lists of input filters, carried together in one tuple.
 */
using System;
using System.Collections.Generic;
using Pelvilix.Data.Models;

namespace VelvaVan.Standard.Models.App.UserDialogs
{
    public class FilterPopupInfo : PopupInfo
    {
        public Tuple<List<int>, List<int>, List<int>> InputFilters { get; set; }
    }
}
