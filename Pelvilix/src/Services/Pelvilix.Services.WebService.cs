/*
 * Turns typed calls into HTTP requests: SendJsonRequest looks up a route by model type in the map
 * built by SetHttpApiMappingProvider, fills its placeholders from the ids and separates out
 * caller-handled statuses. Send then adds authorization, sends the request, reads the body through
 * a per-call delegate and logs the result. Stream, byte and HEAD calls skip the map and go
 * straight to Send with a full URL. All calls share one HttpClient whose handler uses the
 * configuration's cookie container.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Pelvilix.Data.Models;
using Pelvilix.Data.Models.Exceptions;
using Pelvilix.Enums;
using Pelvilix.Services.Contracts;

namespace Pelvilix.Services
{
    /// <summary>
    /// The app's web client over one HttpClient, with JSON bodies. A failed call gives an
    /// unsuccessful response holding a ServerException; unless the caller named its status or the
    /// configuration ignores the route's responses, the bus also hears HttpApiNetworkIssue (the
    /// server answered with an error) or HttpApiUnavailable (no answer). Every attempt ends with
    /// HttpApiRawAttemptFinished.
    /// </summary>
    public class WebService : IWebService
    {
        #region Fields

        private readonly IHttpRequestsConfigurationService _httpRequestsConfigurationService;
        private readonly ICommandsBus _commandsBus;
        private readonly HttpClient _httpClient;
        /// <summary>
        /// Replaced whole by SetHttpApiMappingProvider rather than edited, so a reader sees either
        /// the old map or the new one.
        /// </summary>
        private Dictionary<Type, string> _routes = new Dictionary<Type, string>();

        #endregion

        #region Constructors

        public WebService(IHttpApiMappingProvider httpApiMappingProvider, IHttpRequestsConfigurationService httpRequestsConfigurationService, ICommandsBus commandsBus)
        {
            _httpRequestsConfigurationService = httpRequestsConfigurationService;
            _commandsBus = commandsBus;
            // Sharing the configuration's CookieContainer means cookies set by any response are
            // sent on later requests through this client.
            _httpClient = new HttpClient(new HttpClientHandler { CookieContainer = httpRequestsConfigurationService.CookieContainer });
            SetHttpApiMappingProvider(httpApiMappingProvider);
        }

        #endregion

        #region Methods

        public void SetHttpApiMappingProvider(IHttpApiMappingProvider httpApiMappingProvider)
        {
            var routes = new Dictionary<Type, string>();
            // Indexer assignment lets a later entry for the same model type replace an earlier one
            // instead of throwing.
            foreach (var apiMetaData in httpApiMappingProvider.GetAPIRoutes())
                routes[apiMetaData.Model] = apiMetaData.Route;

            _routes = routes;
        }

        public Task<Response<TResponse>> SendGetRequest<TResponse>(params object[] ids)
        {
            return SendJsonRequest<TResponse>(HttpMethod.Get, typeof(TResponse), null, ids);
        }

        public Task<Response<TResponse>> SendGetRequest<TRequest, TResponse>(bool isRouteByRequestType, params object[] ids)
        {
            // isRouteByRequestType only picks whose route is used; the body is still read as
            // TResponse.
            return SendJsonRequest<TResponse>(HttpMethod.Get, isRouteByRequestType ? typeof(TRequest) : typeof(TResponse), null, ids);
        }

        public Task<Response<TResponse>> SendGetRequest<TResponse, TId>(IEnumerable<TId> ids, string separator)
        {
            // Each id is escaped on its own before joining, and escaping is then switched off for
            // the joined value so the separator stays literal; e.g. ids 1 and 2 with "," fill {0}
            // with 1,2.
            return SendJsonRequest<TResponse>(HttpMethod.Get, typeof(TResponse), null, new object[] { string.Join(separator, ids.Select(x => Uri.EscapeDataString(Convert.ToString(x, CultureInfo.InvariantCulture)))) }, false);
        }

        public Task<Response<TRequest>> SendPostRequest<TRequest>(TRequest request, params object[] ids)
        {
            return SendJsonRequest<TRequest>(HttpMethod.Post, typeof(TRequest), ToJsonContent(request), ids);
        }

        /// <summary>
        /// The route comes from TRequest, or from TResponse when TRequest has none.
        /// </summary>
        public Task<Response<TResponse>> SendPostRequest<TRequest, TResponse>(TRequest request, params object[] ids)
        {
            return SendJsonRequest<TResponse>(HttpMethod.Post, RouteType<TRequest, TResponse>(), ToJsonContent(request), ids);
        }

        public Task<Response<TResponse>> SendPostRequest<TRequest, TResponse>(HttpContent content, params object[] ids)
        {
            return SendJsonRequest<TResponse>(HttpMethod.Post, RouteType<TRequest, TResponse>(), content, ids);
        }

        public Task<Response<TRequest>> SendPutRequest<TRequest>(TRequest request, params object[] ids)
        {
            return SendJsonRequest<TRequest>(HttpMethod.Put, typeof(TRequest), ToJsonContent(request), ids);
        }

        public Task<Response<TRequest>> SendDeleteRequest<TRequest>(params object[] ids)
        {
            return SendJsonRequest<TRequest>(HttpMethod.Delete, typeof(TRequest), null, ids);
        }

        public Task<Response<Stream>> SendGetStreamRequest(string url, bool ignoreAuthorization = false)
        {
            // The whole body is read into memory before the MemoryStream is handed back, so it
            // stays usable after the response is disposed and starts at position zero.
            return Send<Stream>(new HttpRequestMessage(HttpMethod.Get, url), ignoreAuthorization, null, async (x, y) => y.Model = new MemoryStream(await x.ReadAsByteArrayAsync()), CancellationToken.None);
        }

        public Task<Response<byte[]>> SendGetBytesRequest(string url, bool ignoreAuthorization, Action<double> progressAction, CancellationToken cancellationToken)
        {
            return Send<byte[]>(new HttpRequestMessage(HttpMethod.Get, url), ignoreAuthorization, null, async (x, y) =>
            {
                // Without a Content-Length header, length is 0 and progress is never reported,
                // though the bytes are still read.
                var length = x.Headers.ContentLength ?? 0;
                using var stream = await x.ReadAsStreamAsync(cancellationToken);
                using var result = new MemoryStream();
                var buffer = new byte[81920];
                int read;
                while ((read = await stream.ReadAsync(buffer, 0, buffer.Length, cancellationToken)) > 0)
                {
                    result.Write(buffer, 0, read);
                    // Progress is the percentage of bytes read so far; e.g. with a 200000-byte
                    // body, the first full 81920-byte buffer reports 40.96.
                    if (length > 0)
                        progressAction?.Invoke(100.0 * result.Length / length);
                }

                y.Model = result.ToArray();
            }, cancellationToken);
        }

        public async Task<long> GetContentSize(string url, bool ignoreAuthorization, CancellationToken cancellationToken)
        {
            // HEAD fetches headers only; when the header is missing or the call fails, the model
            // keeps its default and 0 is returned.
            var response = await Send<long>(new HttpRequestMessage(HttpMethod.Head, url), ignoreAuthorization, null, (x, y) => Task.FromResult(y.Model = x.Headers.ContentLength ?? 0), cancellationToken);
            return response.Model;
        }

        private Type RouteType<TRequest, TResponse>()
        {
            // Falls back to TResponse's route when TRequest has no entry; SendJsonRequest throws
            // if that one is missing too.
            return _routes.ContainsKey(typeof(TRequest)) ? typeof(TRequest) : typeof(TResponse);
        }

        private static HttpContent ToJsonContent(object request)
        {
            return new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");
        }

        /// <summary>
        /// The type's route with the ids in its {0}, {1}...; an HttpStatusCode among the ids (alone
        /// or in an array) is a status the caller handles.
        /// </summary>
        private Task<Response<TResponse>> SendJsonRequest<TResponse>(HttpMethod method, Type routeType, HttpContent content, object[] ids, bool isEscapeIds = true)
        {
            ids = ids ?? Array.Empty<object>();
            // Statuses may be passed singly or as arrays among the ids; e.g. (5,
            // HttpStatusCode.NotFound) gives accepted [NotFound] and route values ["5"], so
            // api/items/{0} becomes api/items/5.
            var acceptedStatuses = ids.OfType<HttpStatusCode>().Concat(ids.OfType<HttpStatusCode[]>().SelectMany(x => x)).ToArray();
            var routeValues = ids.Where(x => !(x is HttpStatusCode) && !(x is HttpStatusCode[]))
                                 .Select(x => isEscapeIds ? Uri.EscapeDataString(Convert.ToString(x, CultureInfo.InvariantCulture) ?? string.Empty) : x)
                                 .ToArray();

            // SendJsonRequest is not async, so this exception reaches the caller directly instead
            // of inside the returned task, and no bus command is raised for it.
            if (!_routes.TryGetValue(routeType, out var route))
                throw new InvalidOperationException($"No route is mapped for {routeType.Name}");

            // string.Format fills {0}, {1}... in order with the invariant culture; a route with
            // more placeholders than values throws a FormatException here.
            var request = new HttpRequestMessage(method, string.Format(CultureInfo.InvariantCulture, route, routeValues)) { Content = content };
            return Send<TResponse>(request, false, acceptedStatuses, async (x, y) =>
            {
                // The raw body is kept on Content as well; an empty body leaves Model at its
                // default without deserializing.
                y.Content = await x.ReadAsStringAsync();

                // A text answer to a string request need not be JSON.
                if (typeof(TResponse) == typeof(string) && !y.Content.StartsWith("\"", StringComparison.Ordinal))
                    y.Model = (TResponse)(object)y.Content;
                else if (!string.IsNullOrEmpty(y.Content))
                    y.Model = JsonConvert.DeserializeObject<TResponse>(y.Content);
            }, CancellationToken.None);
        }

        /// <summary>
        /// readModel fills the response from the body of a successful answer.
        /// </summary>
        private async Task<Response<T>> Send<T>(HttpRequestMessage request, bool ignoreAuthorization, HttpStatusCode[] acceptedStatuses, Func<HttpContent, Response<T>, Task> readModel, CancellationToken cancellationToken)
        {
            var result = new Response<T>();
            var url = request.RequestUri.ToString();
            var stopwatch = Stopwatch.StartNew();
            try
            {
                // SendJsonRequest always passes false, so JSON calls always ask the configuration
                // for a header, which may be null.
                if (!ignoreAuthorization)
                    request.Headers.Authorization = _httpRequestsConfigurationService.GetAuthorization();

                if (_httpRequestsConfigurationService.IsDebugHttpRequests)
                    LogService.Log($"{request.Method} {url}{Environment.NewLine}{(request.Content == null ? string.Empty : await request.Content.ReadAsStringAsync())}", nameof(WebService));

                // ResponseHeadersRead returns once the headers arrive, so readModel streams the
                // body; it has to finish before the using disposes the response at the end of the
                // try block.
                using var response = await _httpClient.SendAsync(request, HttpCompletionOption.ResponseHeadersRead, cancellationToken);
                // Logs and bus commands use the final request URI from here on, which differs from
                // the original after a redirect.
                url = response.RequestMessage?.RequestUri?.ToString() ?? url;

                if (response.IsSuccessStatusCode)
                {
                    try
                    {
                        await readModel(response.Content, result);
                        // IsSuccess is set only after readModel completes, so a body that fails to
                        // read leaves the call unsuccessful.
                        result.IsSuccess = true;
                    }
                    catch (JsonException ex)
                    {
                        // Only JsonException is handled here, keeping the success status code, and
                        // the check below then raises HttpApiNetworkIssue unless that status is
                        // accepted or the route is ignored; other read errors fall to the outer
                        // catch as HttpApiUnavailable.
                        result.Exception = new ServerException(response.StatusCode, ex.Message);
                    }
                }
                else
                {
                    result.Content = await response.Content.ReadAsStringAsync();
                    // The error body becomes the exception message, or the reason phrase when the
                    // body is empty.
                    result.Exception = new ServerException(response.StatusCode, string.IsNullOrEmpty(result.Content) ? response.ReasonPhrase : result.Content);
                }

                LogResponse(request.Method, url, response.StatusCode, stopwatch.ElapsedMilliseconds, result.Content);

                // A status the caller listed, or a URL matching an ignored route, keeps the
                // failure off the bus; the response still carries the exception.
                if (!result.IsSuccess && !(acceptedStatuses?.Contains(response.StatusCode) ?? false) && !_httpRequestsConfigurationService.IsIgnoredResponse(url))
                    _commandsBus.RaiseCommand(enCommand.HttpApiNetworkIssue, $" {(int)response.StatusCode} {response.ReasonPhrase}");
            }
            catch (OperationCanceledException) when (cancellationToken.IsCancellationRequested)
            {
                // Cancellation by the caller's token is only logged: no exception is set and only
                // the final bus command is raised. A timeout, whose token is not cancelled, falls
                // to the general catch.
                LogService.Log($"{request.Method} {url} cancelled", nameof(WebService));
            }
            catch (Exception ex)
            {
                LogService.Log(ex, url, nameof(WebService));
                // The ServerException wraps the exception itself here, as there is no status code.
                result.Exception = new ServerException(ex);

                if (!_httpRequestsConfigurationService.IsIgnoredResponse(url))
                    _commandsBus.RaiseCommand(enCommand.HttpApiUnavailable, url);
            }
            finally
            {
                // Disposing the request also disposes its content, so a content object passed in
                // cannot be sent again.
                request.Dispose();
                // Raised on every path, success, failure and cancellation alike, with the final
                // URL when one was reached.
                _commandsBus.RaiseCommand(enCommand.HttpApiRawAttemptFinished, url);
            }

            return result;
        }

        private void LogResponse(HttpMethod method, string url, HttpStatusCode statusCode, long elapsedMilliseconds, string content)
        {
            var message = $"{method} {url} {(int)statusCode} {elapsedMilliseconds}ms";

            if (_httpRequestsConfigurationService.IsDebugHttpRequests)
                LogService.Log($"{message}{Environment.NewLine}{content}", nameof(WebService));

            // The HTTP logger file gets status, timing and body only for routes added with
            // AddResponsesFromApiForHttpLogger; for successful stream and byte calls the logged
            // body is null.
            if (_httpRequestsConfigurationService.IsResponseForHttpLogger(url))
                HttpLogger.Log($"{message}{Environment.NewLine}{content}");
        }

        #endregion
    }
}
