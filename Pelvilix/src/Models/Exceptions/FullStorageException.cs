using System;

namespace Pelvilix.Models.Exceptions
{
    /// <summary>
    /// The device has too little free storage for the app to go on.
    /// </summary>
    public class FullStorageException : Exception
    {
    }
}
