using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Pelvilix.Data.Models;

namespace Pelvilix.Services.Contracts
{
    /// <summary>
    /// The app's web client. A request or response type picks its route from the mapping
    /// provider; the ids fill the route's {0}, {1}... An HttpStatusCode among the ids (or an
    /// array of them) is not a route value: it names a status the caller handles itself, so no
    /// error command is raised for it.
    /// </summary>
    public interface IWebService
    {
        /// <summary>
        /// Takes the routes of the provider as they are now; called again when they change.
        /// </summary>
        void SetHttpApiMappingProvider(IHttpApiMappingProvider httpApiMappingProvider);

        Task<Response<TResponse>> SendGetRequest<TResponse>(params object[] ids);

        /// <summary>
        /// The route comes from TRequest when isRouteByRequestType, else from TResponse.
        /// </summary>
        Task<Response<TResponse>> SendGetRequest<TRequest, TResponse>(bool isRouteByRequestType, params object[] ids);

        /// <summary>
        /// The route's {0} takes all the ids, joined by the separator.
        /// </summary>
        Task<Response<TResponse>> SendGetRequest<TResponse, TId>(IEnumerable<TId> ids, string separator);

        Task<Response<TRequest>> SendPostRequest<TRequest>(TRequest request, params object[] ids);

        Task<Response<TResponse>> SendPostRequest<TRequest, TResponse>(TRequest request, params object[] ids);

        /// <summary>
        /// Sends the content as it is (a multipart form, for instance); TRequest only picks the route.
        /// </summary>
        Task<Response<TResponse>> SendPostRequest<TRequest, TResponse>(HttpContent content, params object[] ids);

        Task<Response<TRequest>> SendPutRequest<TRequest>(TRequest request, params object[] ids);

        Task<Response<TRequest>> SendDeleteRequest<TRequest>(params object[] ids);

        /// <summary>
        /// The whole body, read into memory.
        /// </summary>
        Task<Response<Stream>> SendGetStreamRequest(string url, bool ignoreAuthorization = false);

        /// <summary>
        /// Reports the progress from 0 to 100 as the body comes; a cancelled download has no model.
        /// </summary>
        Task<Response<byte[]>> SendGetBytesRequest(string url, bool ignoreAuthorization, Action<double> progressAction, CancellationToken cancellationToken);

        /// <summary>
        /// The size in bytes the server announces for the address, 0 when it announces none.
        /// </summary>
        Task<long> GetContentSize(string url, bool ignoreAuthorization, CancellationToken cancellationToken);
    }
}
