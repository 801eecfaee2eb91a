/*
 * Tests reading and writing the JSON settings through OperationAppConfig and the agent's
 * KitFunction, against the real file at the base directory. The constructor records any existing
 * content before each test and Dispose restores it or deletes the file; parallel runs are disabled
 * because every test shares that one file.
 */
using System;
using System.IO;
using AutoBootAgent;
using MelmeRa.CCAssistant;
using MelmeRa.CCLog;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ControlCentre.Tests
{
    /// <summary>
    /// AppConfig.json beside the programs, at the path that the control centre and the agent
    /// compute. Under Mono the test host's base directory has no trailing separator, so that path
    /// is not the copy in the build output; whatever stands there is put back afterwards.
    /// </summary>
    public class AppConfigTests : IDisposable
    {
        private static readonly string AppConfigPath = AppDomain.CurrentDomain.BaseDirectory + "AppConfig.json";
        /// <summary>
        /// Read per test instance, since xUnit builds a new instance for each test; null means the
        /// file was absent.
        /// </summary>
        private readonly string FormerConfig = File.Exists(AppConfigPath) ? File.ReadAllText(AppConfigPath) : null;

        public AppConfigTests()
        {
            // Runs before each test so the log directory exists.
            AppSelfRecord.BuildLogDirectory();
        }

        public void Dispose()
        {
            if (FormerConfig != null)
                File.WriteAllText(AppConfigPath, FormerConfig);
            else
                File.Delete(AppConfigPath);
        }

        [Fact]
        public void DefaultsAreWrittenOnlyWhenTheFileIsAbsentAndSettingsReadBack()
        {
            File.Delete(AppConfigPath);
            OperationAppConfig.RebuildConfigIfNotExist();
            Assert.Equal(new[] { "Unknown", "Unknown" }, OperationAppConfig.GetAppConfigAboutCPU());
            Assert.Equal(2, OperationAppConfig.GetAppConfigAboutLanguage());

            OperationAppConfig.SetAppConfigAboutCPUBasicSpeed("2600");
            OperationAppConfig.SetAppConfigAboutCPUModel("Test CPU @ 2.60GHz");
            OperationAppConfig.SetAppConfigAboutLanguage("1");
            // A second RebuildConfigIfNotExist must keep the values just set, since the file now
            // exists.
            OperationAppConfig.RebuildConfigIfNotExist();

            Assert.Equal(new[] { "2600", "Test CPU @ 2.60GHz" }, OperationAppConfig.GetAppConfigAboutCPU());
            Assert.Equal(1, OperationAppConfig.GetAppConfigAboutLanguage());
        }

        [Fact]
        public void BrokenFileGivesNoCPUFactsTheFallbackLanguageAndStaysUnwritten()
        {
            // Truncated JSON, which must make the CPU lookup return null and the language fall
            // back to 2.
            File.WriteAllText(AppConfigPath, "{ \"CPUModel\": ");

            Assert.Null(OperationAppConfig.GetAppConfigAboutCPU());
            Assert.Equal(2, OperationAppConfig.GetAppConfigAboutLanguage());
            OperationAppConfig.SetAppConfigAboutLanguage("0");
            // The failed set leaves the broken text in place byte for byte.
            Assert.Equal("{ \"CPUModel\": ", File.ReadAllText(AppConfigPath));
        }

        [Fact]
        public void AgentReadsTheLanguageAndFallsBackTo2WhenTheFileCannotBeRead()
        {
            File.WriteAllText(AppConfigPath, "{ \"Language\": \"0\" }");
            Assert.Equal(0, KitFunction.GetAppConfigAboutLanguage());

            File.Delete(AppConfigPath);
            // With no file the agent also returns 2.
            Assert.Equal(2, KitFunction.GetAppConfigAboutLanguage());
        }
    }
}
