using System;
using MelmeRa.CCAssistant;
using MelmeRa.CCLog;
using Microsoft.Win32;
using Xunit;

namespace ControlCentre.Tests
{
    /// <summary>
    /// The system light/dark theme value in Mono's registry for the current user. The Personalize
    /// key that every Windows has is made by the test and removed afterwards.
    /// </summary>
    public class ThemeRegistryTests : IDisposable
    {
        private const string PersonalizePath = @"Software\Microsoft\Windows\CurrentVersion\Themes\Personalize";

        public ThemeRegistryTests()
        {
            AppSelfRecord.BuildLogDirectory();
        }

        public void Dispose()
        {
            Registry.CurrentUser.DeleteSubKeyTree(PersonalizePath, false);
        }

        [Fact]
        public void ThemeValueIsWrittenAndReadBackAndReadsAsMinus1WithoutItsKey()
        {
            Assert.Equal(-1, KitFeatureSupport.GetRegeditValue());

            Registry.CurrentUser.CreateSubKey(PersonalizePath).Close();
            KitFeatureSupport.SetRegeditValue(0);
            Assert.Equal(0, KitFeatureSupport.GetRegeditValue());
            KitFeatureSupport.SetRegeditValue(1);
            Assert.Equal(1, KitFeatureSupport.GetRegeditValue());
        }
    }
}
