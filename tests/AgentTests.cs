using System;
using System.Diagnostics;
using Xunit;

namespace ControlCentre.Tests
{
    public class AgentTests
    {
        /// <summary>
        /// The agent is started as its users start it, as the entry program, from a build output
        /// where SmartControlCenter.exe stands beside it; it needs an X display (xvfb-run).
        /// </summary>
        [Fact]
        public void AgentStartsInTheTrayAndKeepsRunning()
        {
            var start = new ProcessStartInfo("mono", "SmartControlCentreAgent.exe")
            {
                WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory,
                UseShellExecute = false,
                RedirectStandardError = true
            };
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (var agent = Process.Start(start))
            {
                bool exited = agent.WaitForExit(5000);
                if (!exited)
                {
                    agent.Kill();
                }
                Assert.False(exited, agent.StandardError.ReadToEnd());
            }
        }
    }
}
