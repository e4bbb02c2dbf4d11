/*
 * Checks how CommandsBus delivers and logs commands: custom enum values and framework enCommand
 * values raised on the bus reach both of its events, and a command put on the ignore list is still
 * delivered but leaves no line on Trace. LogLines keeps only WriteLine messages, so the log checks
 * see just what reaches a listener's WriteLine.
 */
using System.Collections.Generic;
using System.Diagnostics;
using Pelvilix.Enums;
using Pelvilix.Services;
using Xunit;

namespace VelvaVan.Tests.Pelvilix
{
    public class CommandsBusTests
    {
        private enum enTestCommand { None, Refresh }

        private class LogLines : TraceListener
        {
            public List<string> Lines { get; } = new List<string>();

            public override void Write(string message) { }

            public override void WriteLine(string message)
            {
                // Trace listeners are global and may be called from any thread, and List is not
                // thread-safe.
                lock (Lines) Lines.Add(message);
            }
        }

        [Fact]
        public void CustomCommandsArriveAsCustomCommandRaisedAndFrameworkOnesWithTheDefault()
        {
            var bus = new CommandsBus<enTestCommand>();
            var received = new List<(enCommand, enTestCommand, object)>();
            var original = new List<enCommand>();
            bus.CommandExecuted += (command, custom, param) => received.Add((command, custom, param));
            bus.CommandExecutedOriginal += (command, param) => original.Add(command);

            bus.RaiseCommand(enTestCommand.Refresh, 7);
            bus.RaiseCommand(enCommand.ShowToast, "t");

            // A custom value arrives as CustomCommandRaised with the value in the second slot; a
            // framework command arrives with enTestCommand.None, the enum's default (0).
            Assert.Equal(new[] { (enCommand.CustomCommandRaised, enTestCommand.Refresh, (object)7), (enCommand.ShowToast, enTestCommand.None, (object)"t") }, received);
            // CommandExecutedOriginal gets only the enCommand, so the custom Refresh shows there
            // as CustomCommandRaised.
            Assert.Equal(new[] { enCommand.CustomCommandRaised, enCommand.ShowToast }, original);
        }

        [Fact]
        public void IgnoredCommandIsDeliveredButNotLogged()
        {
            var bus = new CommandsBus<enTestCommand>();
            var delivered = new List<enCommand>();
            bus.CommandExecutedOriginal += (command, param) => delivered.Add(command);
            var log = new LogLines();
            Trace.Listeners.Add(log);
            // Trace.Listeners is shared by the whole process, so the listener is removed in
            // finally even when a raise throws.
            try
            {
                bus.AddIgnoredCommandToLog(enCommand.EditorTextChanged);

                // Distinct parameter strings let the asserts find each command's log line by its
                // payload.
                bus.RaiseCommand(enCommand.EditorTextChanged, "ignored-1f3");
                bus.RaiseCommand(enCommand.SearchTextChanged, "logged-1f3");
            }
            finally
            {
                Trace.Listeners.Remove(log);
            }

            Assert.Equal(new[] { enCommand.EditorTextChanged, enCommand.SearchTextChanged }, delivered);
            Assert.DoesNotContain(log.Lines, x => x.Contains("ignored-1f3"));
            Assert.Contains(log.Lines, x => x.Contains("logged-1f3"));
        }
    }
}
