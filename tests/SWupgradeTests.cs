using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Xunit;

namespace NorvoMex.Tests
{
    public class SWupgradeTests : CameraCopy
    {
        private readonly SWupgrade upgrade = new SWupgrade();

        [Fact]
        public void DfuModeIsDetectedAndLeft()
        {
            // The sample camera does not start in DFU mode.
            Assert.False(upgrade.Device_Present(SWupgrade.STELLARIS_DFU_DEVICEID));

            Mode = "dfu";
            Assert.True(upgrade.Device_Present(SWupgrade.STELLARIS_DFU_DEVICEID));
            Assert.True(upgrade.ValidateSWDfu());
            // After ValidateSWDfu the camera is expected to be back in bulk mode.
            Assert.Equal("bulk", Mode);

            // With the variable cleared, the stub sees no camera at all, so validation must fail.
            Environment.SetEnvironmentVariable("ZENTENO_CAMERA", null);
            Assert.False(upgrade.ValidateSWDfu());
        }

        [Fact]
        public void FirmwareIsDownloadedThroughDfu()
        {
            byte[] image = { 0x44, 0x46, 0x55, 0x00, 0x01, 0x02 };
            string firmware = Path.Combine(Folder, "Camera_02.01.08.dfu");
            File.WriteAllBytes(firmware, image);
            Mode = "dfu";
            // This file name was never written, so the upgrade must fail before any download.
            Assert.False(upgrade.UpgradeSoftware(Path.Combine(Folder, "Camera_02.01.09.dfu"), "admin", "password"));

            Assert.Equal(0, Upgrade(firmware, false));
            Assert.Equal(image, File.ReadAllBytes(Path.Combine(Folder, "image")));
            Assert.False(Directory.Exists(Path.Combine(Folder, "C:\\ZentenoDffuffiles")));
            Assert.Equal("bulk", Mode);

            // The camera leaves DFU mode once the image is written: the check after the download fails.
            File.Delete(Path.Combine(Folder, "image"));
            Mode = "dfu";
            // The download succeeds, but the mode is switched to bulk once the image appears, so
            // the check after it fails and the run exits with 1.
            Assert.Equal(1, Upgrade(firmware, true));
        }

        private int Upgrade(string firmware, bool leaveDfu)
        {
            // The test assembly runs under mono as a program. Paths are quoted so that spaces in
            // them do not split the arguments.
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + typeof(SWupgradeTests).Assembly.Location + "\" \"" + firmware + "\" admin password");
            start.UseShellExecute = false;
            start.WorkingDirectory = Folder;
            using (Process run = Process.Start(start))
            {
                // Waits at most 1200 × 25 ms = 30 s for the image before leaving DFU.
                for (int i = 0; leaveDfu && i < 1200 && !File.Exists(Path.Combine(Folder, "image")); i++)
                    Thread.Sleep(25);
                if (leaveDfu)
                    Mode = "bulk";
                // A run still going after 60 s is killed so it does not outlive the test and hold
                // the folder in use.
                bool exited = run.WaitForExit(60000);
                if (!exited)
                    run.Kill();
                Assert.True(exited);
                return run.ExitCode;
            }
        }

        // SWupgrade runs dfuprog.exe from Application.StartupPath, the folder of the program: in a test run
        // that is the test host's, so the download runs in this assembly as a program, beside dfuprog.exe.
        public static int Main(string[] args)
        {
            // The exit code 0 or 1 is what Upgrade reads back as ExitCode.
            return new SWupgrade().UpgradeSoftware(args[0], args[1], args[2]) ? 0 : 1;
        }
    }
}
