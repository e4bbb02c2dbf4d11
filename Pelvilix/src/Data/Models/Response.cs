using Pelvilix.Data.Models.Exceptions;
using Pelvilix.Models.Contracts;

namespace Pelvilix.Data.Models
{
    /// <summary>
    /// The outcome of a web call: its model, or the exception of a failed call.
    /// </summary>
    public class Response<T> : IResponse
    {
        public T Model { get; set; }

        public bool IsSuccess { get; set; }

        public ServerException Exception { get; set; }

        /// <summary>
        /// The body as the server sent it, failed calls included.
        /// </summary>
        public string Content { get; set; }

        public bool IsValid()
        {
            return IsSuccess && Model != null;
        }

        public bool IsNotValid()
        {
            return !IsValid();
        }
    }
}
