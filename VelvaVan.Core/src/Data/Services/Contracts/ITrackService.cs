/*
 * Declares the asynchronous tracking calls for guided and direct searches, document downloads,
 * saving solutions, selecting products and typicals, and user actions.
 */
using System.Threading.Tasks;
using Pelvilix.Data.Models;

namespace VelvaVan.Data.Services.Contracts
{
    public interface ITrackService
    {
        Task<Response<object>> TrackGuidedSearch();
        Task<Response<object>> TrackDirectSearch();
        Task<Pelvilix.Models.Contracts.IResponse> TrackDownloadSolutionDocuments(Standard.Models.App.Enums.enTypicalDocumentType documentType, string name);
        Task<Response<object>> TrackSaveSolution(string productId, double quantity);
        Task<Response<object>> TrackSelectProduct(string productName);
        Task<Response<object>> TrackSelectTypical(string typicalName);
        /// <summary>
        /// Returns a bare Task rather than a response, and the user id may be left out (defaults to
        /// null).
        /// </summary>
        Task TrackUserAction(Standard.Models.App.Enums.enUserAction action, System.Guid? idUser = null);
    }
}
