using System;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using NorvoMex.FirmwareDLLs;
using Xunit;

namespace NorvoMex.Tests
{
    public class USBCommTests : CameraCopy
    {
        [Fact]
        public void AttachmentFollowsTheCameraMode()
        {
            ManualResetEvent attached = new ManualResetEvent(false);
            ManualResetEvent detached = new ManualResetEvent(false);
            Comm.OnDeviceAttached += () => attached.Set();
            Comm.OnDeviceDetached += () => detached.Set();
            Assert.True(Comm.USB_Attached());

            Mode = "dfu";
            Assert.True(Pumped(detached));
            Assert.False(Comm.USB_Attached());

            Mode = "bulk";
            Assert.True(Pumped(attached));
            Assert.True(Comm.USB_Attached());
        }

        [Fact]
        public void CameraInfoIsReadAndSet()
        {
            Assert.Equal("02.01.07", Comm.GetCamera_Info(ConfigFeatures_Info.PIDs.USB_PID_GET_SW_VER, 8));
            Assert.Equal("123456", Comm.GetCamera_Info(ConfigFeatures_Info.PIDs.USB_PID_GET_TAU_SERIAL_NUMBER, 8));
            Assert.Equal("19.0.1.24brk3.2.0.5", Comm.GetCamera_Info(ConfigFeatures_Info.PIDs.USB_PID_GET_TAU_VERSION_NUMBER, 16));
            Assert.Equal("46640013H-SPNLX^", Comm.GetCamera_Info(ConfigFeatures_Info.PIDs.USB_PID_GET_TAU_PART_NUMBER, 42));

            Write("12", 0x80, 0, 0, 1);
            // Bytes 0x80 00 00 01 read as an unsigned big-endian value: 2^31 + 1 = 2147483649,
            // above int.MaxValue.
            Assert.Equal("2147483649", Comm.GetCamera_Info(ConfigFeatures_Info.PIDs.USB_PID_GET_TAU_SERIAL_NUMBER, 8));
            Write("14", Encoding.ASCII.GetBytes("46640013H-SPNLX^46640013H-SPNLX^ABC"));
            // The 35-byte value fits the 42-byte read and is longer than the earlier 16-byte part
            // number.
            Assert.Equal("46640013H-SPNLX^46640013H-SPNLX^ABC", Comm.GetCamera_Info(ConfigFeatures_Info.PIDs.USB_PID_GET_TAU_PART_NUMBER, 42));

            byte[] partNumber = Encoding.ASCII.GetBytes("ZT-EU-200");
            Comm.SetCamera_Info(ConfigFeatures_Info.PIDs.USB_PID_SET_ZENTENO_PART_NUMBER, partNumber.Length, partNumber);
            // TrimEnd drops the NUL padding past the 9 written bytes.
            Assert.Equal("ZT-EU-200", Comm.GetCamera_Info(ConfigFeatures_Info.PIDs.USB_PID_GET_ZENTENO_PART_NUMBER, 42).TrimEnd('\0'));
        }

        [Fact]
        public void BatteryLogIsStartedReadAndErased()
        {
            Write("46", 0, 0, 0, 0, 50);
            Write("47", 11, 12, 13);
            Write("53", 0, 0, 0, 0, 0, 1, 2, 3, 4, 5, 6, 7, 8, 9);

            Assert.Equal(50, Comm.StartBattLogging());
            Assert.Equal(new byte[] { 11, 12, 13 }, Slice(Comm.GetBattLog(), 9, 3));
            // Bytes 1 to 8 after the five leading zeros; the trailing 9 is not returned.
            Assert.Equal(new byte[] { 1, 2, 3, 4, 5, 6, 7, 8 }, Comm.GetBattOffSet());

            Comm.EraseFlashForBattLog();
            Assert.Equal(new byte[3], Slice(Comm.GetBattLog(), 9, 3));
        }

        [Fact]
        public void ModeCommandsSwitchTheCamera()
        {
            Assert.True(Comm.Restart_Camera());
            Assert.Equal("bulk", Mode);

            Assert.True(Comm.Enter_USB_Passthrough_Mode());
            Assert.Equal("passthrough", Mode);

            // Back to bulk after passthrough, so the upgrade starts from attached mode.
            Mode = "bulk";
            Assert.True(Comm.Enter_Software_Upgrade_Mode());
            Assert.Equal("dfu", Mode);
            Assert.False(Comm.USB_Attached());
        }

        // The camera's attach and detach events come through the message loop of the thread that made the USBComm.
        private static bool Pumped(WaitHandle raised)
        {
            // At most 60 waits of 50 ms, about 3 s, with messages pumped between waits so the
            // attach and detach events can be raised.
            for (int i = 0; i < 60 && !raised.WaitOne(50); i++)
                Application.DoEvents();
            // A last check catches an event raised during the final DoEvents.
            return raised.WaitOne(0);
        }

        private static byte[] Slice(byte[] buffer, int start, int length)
        {
            byte[] slice = new byte[length];
            Array.Copy(buffer, start, slice, 0, length);
            return slice;
        }
    }
}
