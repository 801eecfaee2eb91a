/*
 * Runs the built installer as a separate mono process in a fresh scratch folder and checks the
 * files it installs, the Run-key value it registers and the failure lines it writes to
 * InstallFail.flag. The constructor copies the installer, its package and one signature library
 * from the build output, adds a fixed-content LiveCharts.dll and creates the Run key folder;
 * Dispose deletes the whole scratch folder.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Xunit;

namespace ControlCentre.Tests
{
    /// <summary>
    /// The built installer run under Mono in a scratch folder beside its package and SignatureFiles,
    /// with stubs/msiexec first on PATH and a scratch registry (MONO_REGISTRY_PATH).
    /// </summary>
    public class InstallerTests : IDisposable
    {
        private static string BuildSetting(string key)
        {
            // Single throws when the key is missing or duplicated, so a misconfigured build fails
            // the test at once.
            return typeof(InstallerTests).Assembly.GetCustomAttributes<AssemblyMetadataAttribute>().Single(a => a.Key == key).Value;
        }

        /// <summary>
        /// A new GUID per test instance keeps leftover or concurrent runs from sharing a folder.
        /// </summary>
        private readonly string ScratchDir = Path.Combine(Path.GetTempPath(), "ControlCentreInstaller-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Lies under the scratch registry folder that RunInstaller passes as MONO_REGISTRY_PATH,
        /// so the Run key is read back as a values.xml file there.
        /// </summary>
        private string RunKeyDir => Path.Combine(ScratchDir, "registry", "LocalMachine", "software", "microsoft", "windows", "currentversion", "run");
        private string InstallDir => Path.Combine(ScratchDir, @"C:\Program Files\RENRELIO\Smart_Control_Center");
        private string FailFlagPath => Path.Combine(ScratchDir, "InstallFail.flag");
        /// <summary>
        /// Fixed content placed as the signed LiveCharts.dll; the first test checks the installed
        /// copy matches it byte for byte.
        /// </summary>
        private readonly byte[] SignedLiveCharts = { 0x53, 0x69, 0x67, 0x6E, 0x65, 0x64 };

        public InstallerTests()
        {
            string installerOutDir = BuildSetting("InstallerOutDir");
            Directory.CreateDirectory(Path.Combine(ScratchDir, "SignatureFiles"));
            foreach (var file in new[] { "ControlCentreInstaller.exe", "ControlCentreInstaller.msi", "SignatureFiles/LiveCharts.Wpf.dll" })
            {
                File.Copy(Path.Combine(installerOutDir, file), Path.Combine(ScratchDir, file));
            }
            File.WriteAllBytes(Path.Combine(ScratchDir, "SignatureFiles", "LiveCharts.dll"), SignedLiveCharts);
            Directory.CreateDirectory(RunKeyDir);
        }

        public void Dispose()
        {
            Directory.Delete(ScratchDir, true);
        }

        private string RunInstaller()
        {
            var start = new ProcessStartInfo("mono", "ControlCentreInstaller.exe")
            {
                WorkingDirectory = ScratchDir,
                UseShellExecute = false,
                RedirectStandardOutput = true
            };
            // Putting the stub directory first makes the installer find it as msiexec before any
            // other entry on PATH.
            start.EnvironmentVariables["PATH"] = BuildSetting("MsiexecStubDir") + ":" + Environment.GetEnvironmentVariable("PATH");
            start.EnvironmentVariables["MONO_REGISTRY_PATH"] = Path.Combine(ScratchDir, "registry");
            using (var installer = Process.Start(start))
            {
                // Reading all output before WaitForExit avoids a deadlock when the redirected pipe
                // fills.
                string output = installer.StandardOutput.ReadToEnd();
                installer.WaitForExit();
                return output;
            }
        }

        /// <summary>
        /// An absent flag file counts as no failures, giving an empty array.
        /// </summary>
        private string[] FailFlagLines => File.Exists(FailFlagPath) ? File.ReadAllLines(FailFlagPath) : new string[0];

        [Fact]
        public void InstallsSwapsTheSignedLibrariesAndRegistersTheAgent()
        {
            Assert.Contains("Control Centre install Done.", RunInstaller());

            Assert.Empty(FailFlagLines);
            foreach (var file in new[] { "SmartControlCentreAgent.exe", "SmartControlCenter.exe", "AppConfig.json", "LiveCharts.Wpf.dll",
                                         "Newtonsoft.Json.dll", "NBCommonToolKit.dll", @"SYVOTIXKernelDriver\BOEIOportdrv.sys",
                                         @"SYVOTIXKernelDriver\hwinterface.dll", @"Policy\ReadMe.txt", @"AppResources\Logo.ico" })
            {
                Assert.True(File.Exists(Path.Combine(InstallDir, file)), file);
            }
            Assert.Equal(SignedLiveCharts, File.ReadAllBytes(Path.Combine(InstallDir, "LiveCharts.dll")));
            var runValue = XDocument.Load(Path.Combine(RunKeyDir, "values.xml")).Root.Elements("value")
                                    .Single(v => (string)v.Attribute("name") == "ControlCentreAgentStartUp");
            Assert.Equal("\"C:\\Program Files\\RENRELIO\\Smart_Control_Center\\SmartControlCentreAgent.exe\"", runValue.Value);
        }

        [Fact]
        public void WithoutThePackageLogsTheMsiexecExitCodeAndRegistersNothing()
        {
            // With the package gone the installer still prints its done line; the failure shows
            // only in the flag file and in the missing install folder and Run value.
            File.Delete(Path.Combine(ScratchDir, "ControlCentreInstaller.msi"));

            Assert.Contains("Control Centre install Done.", RunInstaller());

            Assert.Equal(2, FailFlagLines.Length);
            Assert.StartsWith("Install msi failed", FailFlagLines[0]);
            Assert.Equal("Msi install fail.", FailFlagLines[1]);
            Assert.False(Directory.Exists(InstallDir));
            Assert.False(File.Exists(Path.Combine(RunKeyDir, "values.xml")));
        }

        [Fact]
        public void WithoutTheRunKeyLogsBothRegistryFailures()
        {
            // Removing the Run key folder makes both opening and setting the registry value fail,
            // logged in that order.
            Directory.Delete(RunKeyDir);

            RunInstaller();

            Assert.Equal(new[] { "Open regedit fail.", "Set registry fail." }, FailFlagLines);
        }
    }
}
