using System;
using System.Net;

namespace Pelvilix.Data.Models.Exceptions
{
    /// <summary>
    /// A web request the server answered with an error.
    /// </summary>
    public class ServerException : Exception
    {
        public ServerException(HttpStatusCode statusCode, string message) : base(message)
        {
            StatusCode = statusCode;
        }

        /// <summary>
        /// Wraps another exception, keeping its status code when it is a ServerException too.
        /// </summary>
        public ServerException(Exception innerException) : base(innerException?.Message, innerException)
        {
            StatusCode = (innerException as ServerException)?.StatusCode ?? default;
        }

        public HttpStatusCode StatusCode { get; }
    }
}
