/*
 * Holds what a drop-down picker is given: its items, the current selection, a change callback, a
 * title and a flag about ignoring deselection.
 */
using System;
using System.Collections.Generic;
using VelvaVan.Standard.Models.Contracts;

namespace VelvaVan.UI.Views
{
    public class DropDownArgs
    {
        public IList<IPickerItemModel> Items { get; set; }
        public IPickerItemModel SelectedItem { get; set; }
        public Action ChangeSelectedItem { get; set; }
        public string Title { get; set; }
        public bool IsIgnoreDeselection { get; set; }
    }
}
