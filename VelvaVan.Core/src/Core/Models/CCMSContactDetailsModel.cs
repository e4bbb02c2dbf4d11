namespace VelvaVan.Core.Models
{
    /// <summary>
    /// A contact found by the CCMS lookup, as the contact details page lists it.
    /// </summary>
    public class CCMSContactDetailsModel
    {
    }
}
