using System.IO;
using System.Reflection;
using NorvoMex.FirmwareDLLs;
using Xunit;

namespace NorvoMex.Tests
{
    public class ConfigurationTests : CameraCopy
    {
        [Fact]
        public void CameraConfigurationIsSentAndReadBack()
        {
            USBComm.config eol = Config();
            eol.strAutoShutDown = eol.strAcoustic = eol.strButtonBackLight = eol.strInstAlert = "true";
            eol.strBackLightAuto = eol.strEVFBrightness = "true";
            Assert.True(Comm.SetCamera_Config(eol));

            USBComm.config user = Config();
            user.strMaritimeRed = "true";
            Assert.True(Comm.SetCamera_Config(ConfigFeatures_Info.PIDs.USB_PID_SETTOCAMERA_USER, user));

            // The one-argument overloads read back what the one-argument set wrote, not the user
            // area: MaritimeRed, set only for the user, comes back false here.
            USBComm.config read = Config();
            Assert.True(Comm.GetCamera_Config(ref read));
            Assert.Equal(new[] { "true", "true", "true", "true", "true", "true", "false" },
                new[] { read.strAutoShutDown, read.strAcoustic, read.strButtonBackLight, read.strInstAlert, read.strBackLightAuto, read.strEVFBrightness, read.strMaritimeRed });

            Assert.True(Comm.GetCamera_Config(ConfigFeatures_Info.PIDs.USB_PID_GETFROMCAMERA_USER, ref read));
            Assert.Equal(new[] { "false", "false", "true" }, new[] { read.strAcoustic, read.strInstAlert, read.strMaritimeRed });

            // Writing the user configuration into the EOL area replaces the whole area, so
            // Acoustic, true before, comes back false.
            Assert.True(Comm.SetCamera_Config(ConfigFeatures_Info.PIDs.USB_PID_SETTOCAMERA_EOL, user));
            Assert.True(Comm.GetCamera_Config(ConfigFeatures_Info.PIDs.USB_PID_GETFROMCAMERA_EOL, ref read));
            Assert.Equal(new[] { "false", "true" }, new[] { read.strAcoustic, read.strMaritimeRed });
        }

        [Fact]
        public void FirmwareParametersAreSetAndReadBack()
        {
            // Every field gets a distinct value, and TempHeaterOn a negative one, so a swapped
            // field or a lost sign fails the comparison.
            USBComm.config_params sent = new USBComm.config_params
            {
                BattThresh100_Lvl1 = 4100, BattThresh75_Lvl2 = 3900, BattThresh50_Lvl3 = 3700, BattThresh25_Lvl4 = 3500,
                BattThreshLBwarning = 3400, BattThreshLBshutdown = 3300,
                HTWarning = 65, HTShutdown = 75, TempHeaterOn = -20, TempHeaterOff = -5,
                EVFL1Param = 10, EVFL2Param = 20, EVFL3Param = 30, EVFL4Param = 40, EVFL5Param = 50,
                AutoShutDown = 600, DefaultVolume = 7,
                AutoButtonBrightLvl1 = 1, AutoButtonBrightLvl2 = 2, AutoButtonBrightLvl3 = 3, AutoButtonBrightLvl4 = 4,
                EVFAuto1 = 5, EVFAuto2 = 6, EVFAuto3 = 7, EVFAuto4 = 8,
                AmbLightMax = 1000
            };
            Assert.True(Comm.BatterySet(sent));
            Assert.True(Comm.TempSet(sent));
            Assert.True(Comm.EvfSet(sent));
            Assert.True(Comm.ConfigParamSet(sent));
            Assert.True(Comm.BtnBrightnessParamSet(sent));
            Assert.True(Comm.AutoEVFBrightnessParamSet(sent));
            Assert.True(Comm.AmbLightMaxSet(sent));

            // Each get fills only the fields its own set wrote, so all seven are needed before
            // read can equal sent.
            USBComm.config_params read = new USBComm.config_params();
            Assert.True(Comm.BatteryGet(ref read));
            Assert.True(Comm.TempGet(ref read));
            Assert.True(Comm.EvfGet(ref read));
            Assert.True(Comm.ConfigParamGet(ref read));
            Assert.True(Comm.BtnBrightnessParamGet(ref read));
            Assert.True(Comm.AutoEVFBrightnessParamGet(ref read));
            Assert.True(Comm.AmbLightMaxGet(ref read));
            Assert.Equal(sent, read);
        }

        [Fact]
        public void DiagnosticsReturnWhatTheCameraMeasures()
        {
            // The stub answers a diagnostic request from the file named "4-" plus the request's
            // first payload byte. Each file holds a different value, so a call that sends the
            // wrong sub-command reads another's value and fails.
            Write("4-1", 7);
            Write("4-2", 9);
            Write("4-3", 2);
            // Low byte first: 0x34 then 0x12 must read as 0x1234.
            Write("4-4", 0x34, 0x12);
            Write("4-10", 1);
            Write("4-11", 3);
            Write("4-12", 5);

            Assert.Equal(7, Comm.DiagGPIO_Test(USBComm.DIAG_GPIO_ID.TAUSWITCH));
            Assert.Equal(9, Comm.DiagGPIO_Test(USBComm.DIAG_GPIO_ID.HEATER));
            Assert.Equal(2, Comm.ReadSwitches());
            Assert.Equal(0x1234, Comm.DiagADC_Test());
            Assert.Equal(1, Comm.DiagIIC_Test(USBComm.DIAG_IIC_ID.EVF_ENCODER));
            Assert.Equal(3, Comm.DiagIIC_Test(USBComm.DIAG_IIC_ID.AMBIENT_LIGHT));
            Assert.Equal(5, Comm.DiagIIC_Test(USBComm.DIAG_IIC_ID.TEMP_SENSOR));

            // The file "4" holds only the last diagnostic request, and LastDiagnostic reads its
            // first 8 bytes.
            Comm.DiagPWM_Test(USBComm.DIAG_PWM_ID.BUTTON_BACKLIGHT);
            Assert.Equal(new byte[] { 7, 1, 0, 0, 0, 0, 0, 1 }, LastDiagnostic());
            Comm.DiagPWM_Test(USBComm.DIAG_PWM_ID.TEST_TONE);
            // TEST_TONE's request is overwritten by STOP's before the check, so only STOP's is
            // seen.
            Comm.DiagPWM_Test(USBComm.DIAG_PWM_ID.STOP);
            Assert.Equal(new byte[] { 8, 1, 0, 0, 0, 0, 0, 0 }, LastDiagnostic());
        }

        [Fact]
        public void ResolutionComesBackAsTheOneChosen()
        {
            // With no resolution chosen, 60x120 is expected back.
            Assert.Equal("60x120", Resolution(SentAndRead(Config())));

            USBComm.config sent = Config();
            sent.strTwo40x180 = "true";
            Assert.Equal("40x180", Resolution(SentAndRead(sent)));

            sent.strSix40x480 = "true";
            // With both 40x180 and 40x480 chosen, 40x180 is the one kept.
            Assert.Equal("40x180", Resolution(SentAndRead(sent)));

            sent.strTwo40x180 = "false";
            Assert.Equal("40x480", Resolution(SentAndRead(sent)));

            sent.strThree20x240 = "true";
            // 20x240 wins over 40x480 when both are chosen.
            Assert.Equal("20x240", Resolution(SentAndRead(sent)));
        }

        [Fact]
        public void ZoomAndNfovAreKeptOnlyWithAZoomButtonOrInTheUserArea()
        {
            USBComm.config sent = Config();
            sent.str2xZoom = sent.str4xZoom = sent.strNFOV = sent.strThree20x240 = "true";
            USBComm.config read = SentAndRead(sent);
            // Without a button set to Zoom, zoom and NFOV are dropped.
            Assert.Equal(new[] { "false", "false", "false" }, new[] { read.str2xZoom, read.str4xZoom, read.strNFOV });
            Assert.Equal("20x240", Resolution(read));

            sent.strconfigbtn3Val = "Zoom";
            read = SentAndRead(sent);
            // With a Zoom button they are kept, and the 20x240 that was sent comes back as 40x480.
            Assert.Equal(new[] { "true", "true", "true" }, new[] { read.str2xZoom, read.str4xZoom, read.strNFOV });
            Assert.Equal("40x480", Resolution(read));

            sent.strconfigbtn3Val = "false";
            sent.strNFOV = "false";
            // The user area keeps zoom even with no Zoom button, but still drops NFOV once it is
            // turned off.
            Assert.True(Comm.SetCamera_Config(ConfigFeatures_Info.PIDs.USB_PID_SETTOCAMERA_USER, sent));
            Assert.True(Comm.GetCamera_Config(ConfigFeatures_Info.PIDs.USB_PID_GETFROMCAMERA_USER, ref read));
            Assert.Equal(new[] { "true", "true", "false" }, new[] { read.str2xZoom, read.str4xZoom, read.strNFOV });
        }

        [Fact]
        public void PalettesAndColourIndexesComeBack()
        {
            USBComm.config sent = Config();
            sent.strBlackHot = sent.strMaritimeRed = sent.strInstAlert = "true";
            sent.strColor1 = sent.strColor4 = "true";
            sent.Color1Index = 3;
            sent.Color4Index = 12;
            sent.Color2Index = 8;

            USBComm.config read = SentAndRead(sent);
            Assert.Equal(new[] { "true", "true", "true" }, new[] { read.strBlackHot, read.strMaritimeRed, read.strInstAlert });
            Assert.Equal(new[] { "true", "false", "false", "true", "false" },
                new[] { read.strColor1, read.strColor2, read.strColor3, read.strColor4, read.strColor5 });
            Assert.Equal(3, read.Color1Index);
            Assert.Equal("Ironbow1", read.Color1Value);
            Assert.Equal(12, read.Color4Index);
            Assert.Equal("Fusion", read.Color4Value);
            // Color2 was not chosen, so its index 8 is not kept and reads back 0.
            Assert.Equal(0, read.Color2Index);
        }

        [Fact]
        public void ConfigButtonsKeepOneFunctionEach()
        {
            USBComm.config sent = Config();
            sent.strconfigbtn1Val = "Palette";
            sent.strconfigbtn2Val = "EVFBrightness";
            sent.strconfigbtn3Val = "FreezeFrame";
            USBComm.config read = SentAndRead(sent);
            Assert.Equal(new[] { "Palette", "EVFBrightness", "FreezeFrame" }, new[] { read.strconfigbtn1Val, read.strconfigbtn2Val, read.strconfigbtn3Val });
            Assert.Equal(new[] { "true", "true", "true" }, new[] { read.configbut1, read.configbut2, read.configbut3 });

            sent.strconfigbtn1Val = sent.strconfigbtn2Val = "FreezeFrame";
            sent.strconfigbtn3Val = "Palette";
            read = SentAndRead(sent);
            // Only one button may hold a function: the second to ask for FreezeFrame comes back as
            // Zoom.
            Assert.Equal(new[] { "FreezeFrame", "Zoom", "Palette" }, new[] { read.strconfigbtn1Val, read.strconfigbtn2Val, read.strconfigbtn3Val });
        }

        // A configuration with every choice off.
        private static USBComm.config Config()
        {
            // Held as object so that SetValue changes this one boxed instance even where config is
            // a value type. Through reflection on a struct variable, only a copy would change.
            object config = new USBComm.config();
            // GetFields gives only public instance fields. Fields that are not strings, such as
            // the colour indexes, keep their defaults.
            foreach (FieldInfo field in typeof(USBComm.config).GetFields())
                if (field.FieldType == typeof(string))
                    field.SetValue(config, "false");
            return (USBComm.config)config;
        }

        private USBComm.config SentAndRead(USBComm.config sent)
        {
            USBComm.config read = Config();
            Assert.True(Comm.SetCamera_Config(sent));
            Assert.True(Comm.GetCamera_Config(ref read));
            return read;
        }

        private static string Resolution(USBComm.config read)
        {
            // Starts as null: with no choice the result is null, and two choices give both names
            // joined, e.g. "40x18040x480". An equality check therefore also proves exactly one
            // came back.
            string chosen = null;
            if (read.strone60x120 == "true") chosen += "60x120";
            if (read.strTwo40x180 == "true") chosen += "40x180";
            if (read.strThree20x240 == "true") chosen += "20x240";
            if (read.strSix40x480 == "true") chosen += "40x480";
            return chosen;
        }

        private byte[] LastDiagnostic()
        {
            byte[] request = new byte[8];
            using (FileStream file = File.OpenRead(Path.Combine(Folder, "4")))
                file.Read(request, 0, request.Length);
            return request;
        }
    }
}
