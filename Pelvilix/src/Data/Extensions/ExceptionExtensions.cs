/*
 * Lets any exception log itself through LogService with one call.
 */
using System;
using Pelvilix.Services;

namespace Pelvilix.Data.Extensions
{
    public static class ExceptionExtensions
    {
        public static void Log(this Exception ex)
        {
            LogService.Log(ex);
        }
    }
}
