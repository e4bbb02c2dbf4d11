using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using VelvaVan.Data.Models.Web.Requests.TrackRequests;
using VelvaVan.Data.Services.Contracts;
using VelvaVan.Services.Contracts;
using VelvaVan.Standard.Models.App.Enums;
using VelvaVan.Standard.Models.Web.Requests.Actions;
using Pelvilix.Data.Models;
using Pelvilix.Models.Contracts;
using Pelvilix.Services;

namespace VelvaVan.Services.Implementations
{
    /// <summary>
    /// Posts the usage events to the tracking routes, for a user whose settings allow tracking,
    /// and the sign-in and sign-out actions to the user's routes.
    /// </summary>
    public class TrackService : BaseService<enCustomCommand>, ITrackService
    {
        private readonly IUserService _userService;

        public TrackService(IUserService userService)
        {
            _userService = userService;
        }

        #region Methods

        public Task<Response<object>> TrackGuidedSearch()
        {
            return Track(new TrackGuidedSearchRequest());
        }

        public Task<Response<object>> TrackDirectSearch()
        {
            return Track(new TrackDirectSearchRequest());
        }

        /// <summary>
        /// The document type fills the route, as in ".../firestop/SystemUL-file-downloaded".
        /// </summary>
        public async Task<IResponse> TrackDownloadSolutionDocuments(enTypicalDocumentType documentType, string name)
        {
            return await Track(new TrackDownloadSolutionDocuments { Name = name }, documentType);
        }

        public Task<Response<object>> TrackSaveSolution(string productId, double quantity)
        {
            return Track<IList<TrackSavingSolutionRequest>>(new List<TrackSavingSolutionRequest> { new TrackSavingSolutionRequest { ProductId = productId, Quantity = quantity } });
        }

        public Task<Response<object>> TrackSelectProduct(string productName)
        {
            return Track(new TrackSelectProductRequest { PdpId = productName });
        }

        public Task<Response<object>> TrackSelectTypical(string typicalName)
        {
            return Track(new TrackSelectTypicalRequest { TypicalName = typicalName });
        }

        /// <summary>
        /// Without a user id the signed-in user's is taken.
        /// </summary>
        public Task TrackUserAction(enUserAction action, Guid? idUser = null)
        {
            var userID = idUser ?? _settingsService.UserID;
            return action == enUserAction.Login
                ? _webService.SendPostRequest<LoginActionRequest, object>(new LoginActionRequest(), userID)
                : _webService.SendPostRequest<LogoutActionRequest, object>(new LogoutActionRequest(), userID);
        }

        /// <summary>
        /// Nothing is sent, and an unsuccessful response is given, unless the user's settings
        /// allow tracking.
        /// </summary>
        private Task<Response<object>> Track<TRequest>(TRequest request, params object[] ids)
        {
            if (!(_userService.CurrentUser?.UserSettingsInstance?.IsTracked ?? false))
                return Task.FromResult(new Response<object>());

            return _webService.SendPostRequest<TRequest, object>(request, ids);
        }

        #endregion
    }
}
