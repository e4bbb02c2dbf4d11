using System;

namespace Pelvilix.Models.Exceptions
{
    /// <summary>
    /// A file could not be stored on the device.
    /// </summary>
    public class StorageException : Exception
    {
        public StorageException(string message) : base(message)
        {
        }
    }
}
