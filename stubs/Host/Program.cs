// The start of the app on this machine, standing in for the phone that starts it: sets Xamarin.Forms
// going, creates and starts VelvaVan.UI.App, prints the page on top (at the start, after each typed
// line and whenever it changes) and reads typed lines from the input until "quit" or its end.
// Start it with the backend stand-in running: dotnet run --project stubs/Host
using System;
using System.Threading;

namespace Host
{
    public static class Program
    {
        #region Fields

        private static readonly object _stepLock = new object();
        private static string _printed;

        #endregion

        #region Methods

        public static int Main()
        {
            Screen screen;
            try
            {
                screen = Screen.Start();
            }
            catch (Exception ex)
            {
                PrintError(ex);
                return 1;
            }

            // The first page, then the page on top once the start has settled.
            Console.WriteLine();
            Console.WriteLine(_printed = screen.FirstScreen);
            Step(screen, null);

            // The app may finish a step later (a delay, a slow answer): the screen is printed
            // again whenever it changes.
            using (new Timer(_ => Watch(screen), null, 500, 500))
            {
                string line;
                while (!screen.Platform.IsQuitRequested && (line = Console.ReadLine()) != null)
                {
                    if (Console.IsInputRedirected)
                    {
                        Console.WriteLine($"> {line}");
                    }

                    if (!Step(screen, line))
                    {
                        break;
                    }
                }
            }

            return 0;
        }

        /// <summary>
        /// Runs one typed line (none: only waits for the app) and prints the screen; false for
        /// "quit".
        /// </summary>
        private static bool Step(Screen screen, string line)
        {
            lock (_stepLock)
            {
                try
                {
                    if (line != null && !screen.Do(line))
                    {
                        return false;
                    }

                    screen.Settle();
                }
                catch (Exception ex)
                {
                    PrintError(ex);
                }

                Print(screen, line != null);
                return true;
            }
        }

        private static void Watch(Screen screen)
        {
            if (!screen.Platform.IsIdle || !Monitor.TryEnter(_stepLock))
            {
                return;
            }

            try
            {
                screen.Settle();
                Print(screen, false);
            }
            catch (Exception ex)
            {
                PrintError(ex);
            }
            finally
            {
                Monitor.Exit(_stepLock);
            }
        }

        private static void Print(Screen screen, bool always)
        {
            var text = screen.Read();
            if (always || text != _printed)
            {
                Console.WriteLine();
                Console.WriteLine(text);
                _printed = text;
            }
        }

        /// <summary>
        /// The host's own refusals (a wrong line, a disabled button) by their message; what the
        /// app threw in full.
        /// </summary>
        private static void PrintError(Exception ex)
        {
            Console.WriteLine(ex.TargetSite?.DeclaringType?.Assembly == typeof(Program).Assembly ? $"! {ex.Message}" : $"! {ex}");
        }

        #endregion
    }
}
