/*
 * Supplies the EJFormData model through one synchronous getter.
 */
using VelvaVan.Standard.Models.App.EJ;

namespace VelvaVan.Services.Contracts
{
    public interface IDataService
    {
        EJFormData GetEjFormData();
    }
}
