namespace VelvaVan.Standard.Models.Contracts
{
    /// <summary>
    /// An entry of a drop-down list: Option is the key, Value the text, DisplayValue what is shown.
    /// </summary>
    public interface IPickerItemModel
    {
        string Option { get; }
        string Value { get; }
        string ValueOld { get; }
        string DisplayValue { get; }
        bool IsSelected { get; set; }
        string AutomationId { get; }
    }
}
