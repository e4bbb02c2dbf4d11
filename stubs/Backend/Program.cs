// Stand-in for the app's web backend and its sign-in service, run on its own:
// dotnet run --project stubs/Backend
using System;

namespace Backend
{
    public static class Program
    {
        #region Methods

        public static void Main()
        {
            Server.Start();
            Console.WriteLine($"Backend stand-in listening on {Server.State.Config.Address} (Ctrl+C stops it)");
            Server.WaitForShutdown();
        }

        #endregion
    }
}
