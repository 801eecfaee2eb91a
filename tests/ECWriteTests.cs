/*
 * Tests that the view models' static setters write the expected values to embedded-controller RAM,
 * by reading each address back through BOEKernelDriverFunction after the call. Each test instance
 * first initializes the toolkit and creates the driver service, asserting success, so a missing
 * driver fails in the constructor rather than in the reads.
 */
using MelmeRa.CCViewModel;
using NBCommonToolKit;
using Xunit;

namespace ControlCentre.Tests
{
    /// <summary>
    /// The view models' writes to the embedded controller that touch no WPF type. The driver
    /// service is started with the toolkit calls that EnvironmentBuild.BuildDriverService makes;
    /// that method itself can't run under Mono, since its failure branch names WPF's MessageBox.
    /// </summary>
    public class ECWriteTests
    {
        public ECWriteTests()
        {
            new InitializeToolKit("DalraviaControlCentre");
            Assert.True(new BuildBOEKernelService().DriverServiceCreate());
        }

        /// <summary>
        /// Reads one value per address in the order given, so each expected array lines up with its
        /// address list.
        /// </summary>
        private static int[] Read(params ulong[] addresses)
        {
            return System.Array.ConvertAll(addresses, address => BOEKernelDriverFunction.GetPhysicalRAMByAddress(address, 0));
        }

        [Fact]
        public void LogoColourGoesToItsRGBAddressesThenItsCommandCode()
        {
            PCBasicSettingViewModel.SetLogoLEDColor((10, 20, 30));

            // The three channels land at three consecutive addresses, and 0x08 is expected at the
            // base address.
            Assert.Equal(new[] { 10, 20, 30, 0x08 }, Read(0xFE0B0B11, 0xFE0B0B12, 0xFE0B0B13, 0xFE0B0B00));
        }

        [Fact]
        public void AmbientColoursReachEachChannelOfTheirSideUnchanged()
        {
            PCBasicSettingViewModel.SetAmbientLeftLEDColor((1, 2, 3));
            Assert.Equal(new[] { 1, 2, 3, 0x09 }, Read(0xFE0B0B17, 0xFE0B0B18, 0xFE0B0B19, 0xFE0B0B00));

            PCBasicSettingViewModel.SetAmbientRightLEDColor((4, 5, 6));
            Assert.Equal(new[] { 4, 5, 6, 0x09 }, Read(0xFE0B0B14, 0xFE0B0B15, 0xFE0B0B16, 0xFE0B0B00));
            // Rereading the left side checks that writing the right side left it untouched.
            Assert.Equal(new[] { 1, 2, 3 }, Read(0xFE0B0B17, 0xFE0B0B18, 0xFE0B0B19));
        }

        [Fact]
        public void EachThermalModeReadsBackAtThermalModeR()
        {
            PCThermalModeViewModel.SetThermalModeQuiet();
            // Each setter is followed by its own read, since all four modes share the one
            // ThermalMode_R address.
            Assert.Equal(new[] { 1 }, Read((ulong)ECRAMADDRESS.ThermalMode_R));
            PCThermalModeViewModel.SetThermalModeBalance();
            Assert.Equal(new[] { 7 }, Read((ulong)ECRAMADDRESS.ThermalMode_R));
            PCThermalModeViewModel.SetThermalModePerformance();
            Assert.Equal(new[] { 4 }, Read((ulong)ECRAMADDRESS.ThermalMode_R));
            PCThermalModeViewModel.SetThermalModeGeek();
            Assert.Equal(new[] { 2 }, Read((ulong)ECRAMADDRESS.ThermalMode_R));
        }
    }
}
