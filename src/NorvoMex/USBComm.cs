using System;
using WinUSBDevice;

// Dll for Zenteno Boot configuration
using NorvoMex.FirmwareDLLs;

namespace NorvoMex
{
    public class USBComm
    {
        #region Private Members

        private bool bufferFlushed = false;

        FormComm g_formComm = null;

        private int last_pwm_test = 0;

        /// <summary>
        /// Holds the protocol ID of the packet being sent to the device.
        /// </summary>
        byte PID;

        #endregion

        #region Private Constants

        private const byte DIAG_SUB_CMD_FLASHLIGHT_TOGGLE        = 0;
        private const byte DIAG_SUB_CMD_TAU_PWR_TOGGLE           = 1;
        private const byte DIAG_SUB_CMD_HEATER_ON                = 2;
        private const byte DIAG_SUB_CMD_SWITCH_TEST              = 3;
        private const byte DIAG_SUB_CMD_ADC_TEST                 = 4;
        private const byte DIAG_SUB_CMD_TAU_TEST                 = 5;
        private const byte DIAG_SUB_CMD_EVF_BRIGHT_TEST          = 6;
        private const byte DIAG_SUB_CMD_BUTTON_BRIGHT_TEST       = 7;
        private const byte DIAG_SUB_CMD_TONE_TEST                = 8;
        private const byte DIAG_SUB_CMD_VOLUME_TEST              = 9;
        private const byte DIAG_SUB_CMD_EVF_I2C_TEST             = 10;
        private const byte DIAG_SUB_CMD_AML_I2C_TEST             = 11;
        private const byte DIAG_SUB_CMD_TEMP_I2C_TEST            = 12;
        private const byte DIAG_SUB_CMD_SPI_READ_TEST            = 13;
        private const byte DIAG_SUB_CMD_SPI_WRITE_TEST           = 14;

        private const byte DIAG_READ_REQUEST                     = 0;
        private const byte DIAG_WRITE_REQUEST                    = 1;

        private const byte STARTINGFRAME1 = 0xA5;   // HEX - A5
        private const byte STARTINGFRAME2 = 0x5A;   // HEX - 5A
        private const byte RESERVEDBYTE   = 0xFF;   // HEX - FF
        private const byte ENDOFPACKET1   = 0xA5;   // HEX - A5
        private const byte ENDOFPACKET2   = 0x5A;   // HEX - 5A

        private const byte SOF1           = 0;
        private const byte SOF2           = 1;
        private const byte PIDINDEX       = 2;
        private const byte nPID           = 3;
        private const byte Authentication  = 4;
        private const byte RESERVED1      = 5;
        private const byte RESERVED2      = 6;
        private const byte RESERVED3      = 7;
        private const byte RESERVED4      = 8;
        private const byte PYL1           = 9;
        private const byte PYL2           = 10;
        private const byte PYL3           = 11;
        private const byte PYL4           = 12;
        private const byte PYL5           = 13;
        private const byte PYL6           = 14;
        private const byte PYL7           = 15;
        private const byte PYL8           = 16;
        private const byte PYL9           = 17;
        private const byte PYL10           = 18;
        private const byte PYL11           = 19;
        private const byte PYL12           = 20;
        private const byte PYL13           = 21;
        private const byte PYL14           = 22;
        private const byte PYL15           = 23;
        private const byte PYL16           = 24;
        private const byte EOP1           = 62;
        private const byte EOP2           = 63;
        private const byte TAUCOLORVALUE  = 2;              // Tau Colors values start at 2 raw(1 in pay loads)
        private const byte CONFIG__nEOLAreaSize = 32;       // EOL Configuration

        #endregion

        //Events to be notified when event occurs
        public delegate void OnDeviceAttachedHandler();
        public delegate void OnDeviceDetachedHandler();
        public event OnDeviceAttachedHandler OnDeviceAttached;
        public event OnDeviceDetachedHandler OnDeviceDetached;

        #region Public Structures / Enums

        /// <summary>
        /// 
        /// Holds the camera Id for each Diagnostic GPIO test.
        /// </summary>
        public enum DIAG_GPIO_ID
        {
            TAUSWITCH   = 0,
            HEATER      = 1
        };
        /// <summary>
        /// 
        /// Holds the camera Id for each Diagnostic PWM test.
        /// </summary>
        public enum DIAG_PWM_ID
        {
            STOP = 0,
            EVF_BACKLIGHT = 1,
            BUTTON_BACKLIGHT = 2,
            TEST_TONE = 3,
            TEST_VOLUME = 4
        };
        /// <summary>
        /// 
        /// Holds the camera Id for each Diagnostic IIC test.
        /// </summary>
        public enum DIAG_IIC_ID
        {
            EVF_ENCODER = 0,
            AMBIENT_LIGHT = 1,
            TEMP_SENSOR = 2
        };

        /// <summary>
        /// Holds the camera configuration parameteres
        /// </summary>
        public struct config
        {
            public string strAutoShutDown ;					         
            public string strBackLightAuto;
            public string strFreezeFrame;
            public string strFFCEnable;
            public string str2xZoom ;
            public string str4xZoom ;
            public string strNFOV ;
            public string strExLeds ;
            public string strBHEnable ;
            public string strColor1 ;
            public string strColor2;
            public string strColor3 ;
            public string strColor4 ;
            public string strColor5 ;
            public string strEVFBrightness ;
            public string Color1Value ;
            public string Color2Value ;
            public string Color3Value ;
            public string Color4Value ;
            public string Color5Value ;
            public int Color1Index ;
            public int Color2Index ;
            public int Color3Index ;
            public int Color4Index ;
            public int Color5Index ;
            public string strAcoustic ;
            public string strNTSC ;
            public string strPAL ;
            public string strEVFHeater ;
            public string strBlackHot ;
            public string strMaritimeRed ;
            public string strWhiteHot ;
            public string configbut1 ;
            public string configbut2 ;
            public string configbut3 ;
            public string strone60x120 ;
            public string strTwo40x180 ;
            public string strThree20x240 ;
            public string strSix40x480 ;
            public string strconfigbtn1Val ;
            public string strconfigbtn2Val ;
            public string strconfigbtn3Val ;
            public string strInstAlert ;
            public string strTempReadout ;
            public string strAutoBrightness ;
            public string strLaserLightControl ;
            public string strButtonBackLight;
        }

        /// <summary>
        /// Holdes the Firmware configuration parameteres
        /// </summary>
        public struct config_params
        {
            public int BattThresh100_Lvl1 ;
	        public int BattThresh75_Lvl2 ;
	        public int BattThresh50_Lvl3 ;
	        public int BattThresh25_Lvl4 ;
	        public int BattThreshLBwarning ;
	        public int BattThreshLBshutdown ;
	        public int EVFL1Param ;
	        public int EVFL2Param ;
	        public int EVFL3Param ;
	        public int EVFL4Param ;
	        public int EVFL5Param ;
	        public int EVFAuto1 ;
	        public int EVFAuto2 ;
	        public int EVFAuto3 ;
	        public int EVFAuto4 ;
	        public int AutoShutDown ;
	        public int DefaultVolume ;
	        public int HTWarning ;
	        public int HTShutdown ;
	        public int TempHeaterOn ;
	        public int TempHeaterOff ;
	        public int AutoButtonBrightLvl1 ;
	        public int AutoButtonBrightLvl2 ;
	        public int AutoButtonBrightLvl3 ;
	        public int AutoButtonBrightLvl4 ;
	        public int AmbLightMax ;
        }
        #endregion

        #region Constructor / Destructor
        /// <summary>
        /// 
        /// Constructor of the class. Creates a new instance of the FormComm and subscribes to its
        /// attach and detach notifications
        /// </summary>
        public USBComm()
        {
            g_formComm = new FormComm();
            g_formComm.winUSBDevice_Zenteno.DeviceAttach += device_OnDeviceAttached;
            g_formComm.winUSBDevice_Zenteno.DeviceDetach += device_OnDeviceDetached;
        }
        #endregion

        #region Commands to Write and Read USB
        /// <summary>
        /// 
        /// Basic writing to FormComm USB
        /// 
        /// <param name="buffer">
        /// Sending the 64 bit bytes as buffer
        /// </param>
        /// <returns>
        /// Returns the sent length of the byte array
        /// </returns>
        /// </summary>
        public int WriteUSB(byte[] buffer)
        {
            return g_formComm.winUSBDevice_Zenteno.WriteBlocking(buffer);
        }

        /// <summary>
        /// 
        /// Raises the attach event when the device is attached
        /// 
        /// </summary>
        void device_OnDeviceAttached()
        {
            try
            {
                OnDeviceAttached();
            }
            catch
            {}
        }

        /// <summary>
        /// 
        /// Raises the detach event when the device is detached
        /// 
        /// </summary>
        void device_OnDeviceDetached()
        {
            try
            {
                OnDeviceDetached();
            }
            catch
            { }
        }

        /// <summary>
        /// 
        /// Reads the data received from USB
        /// 
        /// <param name="bytecount">
        /// No of bytes to be returned from USB. Here it is 64 byte
        /// </param>
        /// <returns>
        /// Buffer of received data
        /// </returns>
        /// </summary>
        public byte[] ReadUSB(int bytecount)
        {
            return g_formComm.winUSBDevice_Zenteno.ReadBlocking(bytecount);
        }

        /// <summary>
        /// 
        /// Getter function for USB attached status
        /// 
        /// </summary>
        /// <returns>
        /// Boolean value, true if USB is attached, false if not
        /// </returns>
        /// </summary>
        public bool USB_Attached()
        {
            return g_formComm.winUSBDevice_Zenteno.Attached;
        }

        /// <summary>
        ///
        /// Close the USB device
        /// </summary>
        public void Close_Device()
        {
            g_formComm.winUSBDevice_Zenteno.Dispose();
        }

        #endregion

        #region Commands to Camera
        /// <summary>
        /// 
        /// Sends the command to enter software upgrade mode 
        /// 
        /// </summary>
        /// <returns>
        /// Boolean value, true on no error
        /// </returns>
        /// </summary>
        public bool Enter_Software_Upgrade_Mode()
        {
            byte[] payloads = new byte[64];
            byte[] local_buffer = new byte[CONFIG__nEOLAreaSize];

            const byte USB_PID_ENTER_MOD_USB_MOD = 2;
            
            try
            {
                PID = USB_PID_ENTER_MOD_USB_MOD;

                BuildPacket(PID, ref local_buffer, ref payloads);
                WriteUSB(payloads);

                return (true);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Exception occurred");
                return (false);
            }
        }
        public bool Enter_USB_Passthrough_Mode()
        {
            byte[] payloads = new byte[64];
            byte[] local_buffer = new byte[CONFIG__nEOLAreaSize];

            const byte USB_PID_ENTER_MOD_USB_PASSTHROUGH = 41;

            try
            {
                PID = USB_PID_ENTER_MOD_USB_PASSTHROUGH;
                BuildPacket(PID, ref local_buffer, ref payloads);
                WriteUSB(payloads);

                return (true);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Exception occurred");
                return (false);
            }
        }
        /// <summary>
        /// 
        /// Sends the command to restart camera 
        /// 
        /// </summary>
        /// <returns>
        /// Boolean value, true on no error
        /// </returns>
        /// </summary>
        public bool Restart_Camera()
        {
            byte[] payloads = new byte[64];
            byte[] local_buffer = new byte[CONFIG__nEOLAreaSize];

            const byte  USB_PID_RESTART = 45;
            
            try
            {
                PID = USB_PID_RESTART;
                BuildPacket(PID, ref local_buffer, ref payloads);

                WriteUSB(payloads);

                return (true);

            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Exception occurred");
                return (false);
            }
        }

        /// <summary>
        /// Builds the USB packet assigns required PID and packetizes the packet(64 bytes).
        /// 
        /// <param name="PID">
        /// Implies the PID for ID type
        /// </param>
        /// <param name="packet">
        /// byte returns the packet to write
        /// 
        /// </param>
        /// </summary>
        private void BuildPacket(byte PID, ref byte[] packet)
        {
            packet[SOF1] = STARTINGFRAME1;       //SOF   1   165
            packet[SOF2] = STARTINGFRAME2;       //SOF   2   90
            packet[PIDINDEX] = PID;                   //PID
            packet[nPID] = 0x03;                 //n_PID     3
            packet[Authentication] = 0x01;       //Authentication 1
            packet[RESERVED1] = RESERVEDBYTE;    //Reserved bytes 
            packet[RESERVED2] = RESERVEDBYTE;
            packet[RESERVED3] = RESERVEDBYTE;
            packet[RESERVED4] = RESERVEDBYTE;

            for (int iIndex = PYL1; iIndex < EOP1; iIndex++)
                packet[iIndex] = 0x00;

            packet[EOP1] = ENDOFPACKET1;          //Null payload EOP
            packet[EOP2] = ENDOFPACKET2;          

        }

        /// <summary>
        /// Builds the packet for data and sends the data(64 bytes).
        /// 
        /// <param name="PID">
        /// Implies the PID for ID type
        /// </param>
        /// <param name="packet">
        /// byte returns the packet to write
        /// 
        /// </param>
        /// <param name="data">
        /// bytes holding the data to send 
        /// 
        /// </param>
        /// </summary>
        private void BuildPacket(byte PID, ref byte[] data, ref byte[] packet)
        {
            packet[SOF1] = STARTINGFRAME1;       //SOF   1   165
            packet[SOF2] = STARTINGFRAME2;       //SOF   2   90
            packet[PIDINDEX] = PID;                   //PID
            packet[nPID] = 0x03;                 //n_PID     3
            packet[Authentication] = 0x01;       //Authentication 1
            packet[RESERVED1] = RESERVEDBYTE;    //Reserved bytes 
            packet[RESERVED2] = RESERVEDBYTE;
            packet[RESERVED3] = RESERVEDBYTE;
            packet[RESERVED4] = RESERVEDBYTE;

            byte index = PYL1;
            for (int count = 0; count <= data.Length - 1; count++)
            {
                packet[index] = data[count];
                index = Convert.ToByte(index + 0x01);
            }

            packet[EOP1] = ENDOFPACKET1;          //EOP
            packet[EOP2] = ENDOFPACKET2;
        }

        /// <summary>
        /// 
        /// Method to read the battery log from the camera
        /// 
        /// <returns>
        /// returns the whole response packet
        /// </returns>
        /// </summary>
        public byte[] GetBattLog()
        {
            byte[] payloads = new byte[64];
            byte[] responseBuffer = new byte[64];

            const byte USB_PID_GET_BATTERY = 47;
            // Build payload according to the byte stream mentioned in Zenteno USB Protocol Document
            // Start SOF + PID(0x2F....)
            try
            {
                PID = USB_PID_GET_BATTERY;

                BuildPacket(PID, ref payloads);

                WriteUSB(payloads);

                // Read from USB
                responseBuffer = ReadUSB(64);

                return responseBuffer;

            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Exception occurred");
                return (null);
            }
        }
        public void EraseFlashForBattLog()
        {
            byte[] payloads = new byte[64];
            const byte USB_PID_ERASE_BATTERY_LOG = 48;
            try
            {
                PID = USB_PID_ERASE_BATTERY_LOG;

                BuildPacket(PID, ref payloads);

                WriteUSB(payloads);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Exception occurred");
            }
        }
        public byte StartBattLogging()
        {
            byte[] payloads = new byte[64];
            byte[] responseBuffer = new byte[64];
            byte RetVal = 10;
            const byte USB_PID_START_BATTERY_LOG = 46;
            try
            {
                PID = USB_PID_START_BATTERY_LOG;

                BuildPacket(PID, ref payloads);

                WriteUSB(payloads);

                responseBuffer = ReadUSB(64);

                RetVal = responseBuffer[PYL5];
                // (if >=60%) 0, (if <=20%)10,(if>20% but <60%)50.

                return (RetVal);

            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Exception occurred");
                return (RetVal);
            }
        }
        public byte[] GetBattOffSet()
        {
            byte[] payloads = new byte[64];
            byte[] responseBuffer = new byte[64];
            byte[] batteryStrArray = new byte[8];
            const byte USB_PID_BATTERY_OFFSET = 53;
            try
            {
                PID = USB_PID_BATTERY_OFFSET;

                BuildPacket(PID, ref payloads);

                WriteUSB(payloads);

                responseBuffer = ReadUSB(64);
                Array.Copy(responseBuffer, PYL6, batteryStrArray , 0, 8);
                
                return batteryStrArray;

            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Exception occurred");
                return (null);
            }


        }
        /// <summary>
        /// 
        /// Method to send diagnostic request for GPIO tests
        /// 
        /// <param name="test_id">
        /// enum to indicate the individual GPIO test
        /// </param>
        /// <returns>
        /// returns the test result value in index pay load 15
        /// </returns>
        /// </summary>
        public int DiagGPIO_Test(DIAG_GPIO_ID test_id)
        {
            const byte USB_PID_DIAGNOSTIC_TEST = 4;
            byte[] payloads = new byte[64];
            byte[] responseBuffer = new byte[64];
            byte[] local_buffer = new byte[CONFIG__nEOLAreaSize];

            byte[] gData = new byte[64];
            byte[] gSrd = new byte[64];

            // Build payload according to the byte stream mentioned in Zenteno USB Protocol Document
            // Start SOF + PID(0x04....)
            try
            {
                switch(test_id)
                {
                    case DIAG_GPIO_ID.TAUSWITCH:
                        {
                            DiagnosticsProtocol.CONFIG__i32Test5VRail(local_buffer);
                            break;
                        }
                    case DIAG_GPIO_ID.HEATER:
                        {
                            DiagnosticsProtocol.CONFIG__i32TestHeaterOnOff(local_buffer);
                            break;
                        }
                    default:
                        {
                            return (-1);
                        }
                }

                PID = USB_PID_DIAGNOSTIC_TEST;

                BuildPacket(PID, ref local_buffer, ref payloads);

                WriteUSB(payloads);

                // Read from USB
                responseBuffer = ReadUSB(64);

                // read payload from response buffer
                for (int iIndex = PYL1; iIndex < PYL1 + CONFIG__nEOLAreaSize; iIndex++)
                    gData[iIndex - PYL1] = responseBuffer[iIndex];

                ConfigFeatures_Info.CONFIG__i32PrimeCfg(gSrd, gData, local_buffer.Length);

                switch (test_id)
                {
                    case DIAG_GPIO_ID.TAUSWITCH:
                        {
                            return DiagnosticsProtocol.CONFIG__i32Get5VRailSts(gSrd);
                        }
                    case DIAG_GPIO_ID.HEATER:
                        {
                            return DiagnosticsProtocol.CONFIG__i32GetHeaterOnOffTestSts(gSrd);
                        }
                    default:
                        {
                            return (-1);
                        }
                }

            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Exception occurred");
                return (-1);
            }

        }


        /// <summary>
        /// 
        /// Method to send diagnostic request for PWM tests
        /// 
        /// <param name="test_id">
        /// enum to indicate the individual PMW test
        /// </param>
        /// </summary>
        public void DiagPWM_Test(DIAG_PWM_ID test_id)
        {
            const byte USB_PID_DIAGNOSTIC_TEST = 4;
            byte[] payloads = new byte[64];
            byte[] local_buffer = new byte[CONFIG__nEOLAreaSize];

            // Build payload according to the byte stream mentioned in Zenteno USB Protocol Document
            // Start SOF + PID(0x04....)
            try
            {
                switch (test_id)
                {
                    case DIAG_PWM_ID.EVF_BACKLIGHT:
                        {
                            DiagnosticsProtocol.CONFIG__i32TestEVFBright(local_buffer);
                            last_pwm_test = (int)DIAG_PWM_ID.EVF_BACKLIGHT;
                            break;
                        }
                    case DIAG_PWM_ID.BUTTON_BACKLIGHT:
                        {
                            DiagnosticsProtocol.CONFIG__i32TestBTNBright(local_buffer);
                            last_pwm_test = (int)DIAG_PWM_ID.BUTTON_BACKLIGHT;
                            break;
                        }
                    case DIAG_PWM_ID.TEST_TONE:
                        {
                            DiagnosticsProtocol.CONFIG__i32TestTone(local_buffer);
                            last_pwm_test = (int)DIAG_PWM_ID.TEST_TONE;
                            break;
                        }
                    case DIAG_PWM_ID.TEST_VOLUME:
                        {
                            DiagnosticsProtocol.CONFIG__i32TestVol(local_buffer);
                            last_pwm_test = (int)DIAG_PWM_ID.TEST_VOLUME;
                            break;
                        }
                    case DIAG_PWM_ID.STOP:
                        {
                            switch (last_pwm_test)
                            {
                                case (int)DIAG_PWM_ID.EVF_BACKLIGHT:
                                    {
                                        DiagnosticsProtocol.CONFIG__i32TestEVFBright(local_buffer);
                                        break;
                                    }
                                case (int)DIAG_PWM_ID.BUTTON_BACKLIGHT:
                                    {
                                        DiagnosticsProtocol.CONFIG__i32TestBTNBright(local_buffer);
                                        break;
                                    }
                                case (int)DIAG_PWM_ID.TEST_TONE:
                                    {
                                        DiagnosticsProtocol.CONFIG__i32TestTone(local_buffer);
                                        break;
                                    }
                                case (int)DIAG_PWM_ID.TEST_VOLUME:
                                    {
                                        DiagnosticsProtocol.CONFIG__i32TestVol(local_buffer);
                                        break;
                                    }
                            }
                            DiagnosticsProtocol.CONFIG__i32DiagStopTest(local_buffer);
                            break; 
                        }
                }
 
                PID = USB_PID_DIAGNOSTIC_TEST;
                
                BuildPacket(PID, ref local_buffer, ref payloads);
                WriteUSB(payloads);

                // Read from USB
                ReadUSB(64);

            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Exception occurred");
            }

        }

        /// <summary>
        /// 
        /// Method to read state of the switches 
        /// 
        /// </summary>
        public byte ReadSwitches()
        {
            const byte USB_PID_DIAGNOSTIC_TEST = 4;
            byte[] payloads = new byte[64];
            byte[] responseBuffer = new byte[64];

            // Build payload according to the byte stream mentioned in Zenteno USB Protocol Document
            // 
            PID = USB_PID_DIAGNOSTIC_TEST;

            BuildPacket(PID, ref payloads);

            payloads[PYL1] = DIAG_SUB_CMD_SWITCH_TEST;
            payloads[PYL2] = DIAG_WRITE_REQUEST;
            payloads[PYL8] = 0xF;

            try
            {
                WriteUSB(payloads);

                // Read from USB
                responseBuffer = ReadUSB(64);

                System.Threading.Thread.Sleep(65);

                payloads[PYL2] = DIAG_READ_REQUEST;

                WriteUSB(payloads);

                // Read from USB
                responseBuffer = ReadUSB(64);

                // 0 - up
                // 1 - down
                // 2 - center
                // 3 - taumode
                return responseBuffer[PYL8];

            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Exception occurred");
                return (0);
            }

        }

        /// <summary>
        /// 
        /// Method to send diagnostic request for I2C tests
        /// 
        /// <param name="test_id">
        /// enum to indicate the individual I2C test
        /// </param>
        /// <returns>
        /// returns the test result value in index pay load 15
        /// </returns>
        /// </summary>
        public int DiagIIC_Test(DIAG_IIC_ID test_id)
        {
            const byte USB_PID_DIAGNOSTIC_TEST = 4;
            byte[] payloads = new byte[64];
            byte[] responseBuffer = new byte[64];
            byte[] local_buffer = new byte[CONFIG__nEOLAreaSize];

            byte[] gData = new byte[64];
            byte[] gSrd = new byte[64];

            // Build payload according to the byte stream mentioned in Zenteno USB Protocol Document
            // 
            try
            {
                switch (test_id)
                {
                    case DIAG_IIC_ID.EVF_ENCODER:
                        {
                            DiagnosticsProtocol.CONFIG__i32TestEVFIICW(local_buffer);
                            break;
                        }
                    case DIAG_IIC_ID.AMBIENT_LIGHT:
                        {
                            DiagnosticsProtocol.CONFIG__i32TestAMLIIICW(local_buffer);
                            break;
                        }
                    case DIAG_IIC_ID.TEMP_SENSOR:
                        {
                            DiagnosticsProtocol.CONFIG__i32TestTempIICW(local_buffer);
                            break;
                        }
                    default:
                        {
                            return (-1);
                        }
                }
                PID = USB_PID_DIAGNOSTIC_TEST;

                BuildPacket(PID, ref local_buffer, ref payloads);

                WriteUSB(payloads);

                // Read from USB
                responseBuffer = ReadUSB(64);

                // read payload from response buffer
                for (int iIndex = PYL1; iIndex < PYL1 + CONFIG__nEOLAreaSize; iIndex++)
                    gData[iIndex - PYL1] = responseBuffer[iIndex];

                ConfigFeatures_Info.CONFIG__i32PrimeCfg(gSrd, gData, local_buffer.Length);

                switch (test_id)
                {
                    case DIAG_IIC_ID.EVF_ENCODER:
                        {
                            return DiagnosticsProtocol.CONFIG__i32EVFIICSts(gSrd); 
                        }
                    case DIAG_IIC_ID.AMBIENT_LIGHT:
                        {
                            return DiagnosticsProtocol.CONFIG__i32AMLIIICSts(gSrd);
                        }
                    case DIAG_IIC_ID.TEMP_SENSOR:
                        {
                            return DiagnosticsProtocol.CONFIG__i32TempIICSts(gSrd);
                        }
                    default:
                        {
                            return (-1);
                        }
                }             
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Exception occurred");
                return (-1);
            }

        }

        /// <summary>
        /// 
        /// Method to read ADC Battery Voltage
        /// 
        /// <returns>
        /// returns the result of ADC Battery Voltage in index pay load 15
        /// </returns>
        /// </summary>
        public int DiagADC_Test()
        {
            const byte USB_PID_DIAGNOSTIC_TEST = 4;
            byte[] payloads = new byte[64];
            byte[] responseBuffer = new byte[64];
            byte[] local_buffer = new byte[CONFIG__nEOLAreaSize];

            byte[] gData = new byte[64];
            byte[] gSrd = new byte[64];

            // Build payload according to the byte stream mentioned in Zenteno USB Protocol Document
            // 
            try
            {
                PID = USB_PID_DIAGNOSTIC_TEST;
 
                DiagnosticsProtocol.CONFIG__i32TestADC(local_buffer);

                BuildPacket(PID, ref local_buffer, ref payloads);

                WriteUSB(payloads);

                // Read from USB
                responseBuffer = ReadUSB(64);

                // read payload from response buffer
                for (int iIndex = PYL1; iIndex < PYL1 + CONFIG__nEOLAreaSize; iIndex++)
                    gData[iIndex - PYL1] = responseBuffer[iIndex];

                ConfigFeatures_Info.CONFIG__i32PrimeCfg(gSrd, gData, local_buffer.Length);

                return DiagnosticsProtocol.CONFIG__i32GetADCGetRawVal(gSrd);

            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Exception occurred");
                return (-1);
            }

        }

        /// <summary>
        /// 
        /// Method to set Configuration parameters in FW for Battery
        /// <param name="configParams">
        /// structure to hold params
        /// </param>
        /// <returns>
        /// boolean on success
        /// </returns>
        /// </summary>
        public bool BatterySet(config_params configParams)
        {
            const byte Battery_SET= 42;
            byte[] payloads = new byte[64];

            byte[] local_buffer = new byte[CONFIG__nEOLAreaSize];
 
            // Build payload according to the byte stream mentioned in Zenteno USB Protocol Document
            // Start SOF + PID(0x2A....)
            try
            {
                PID = Battery_SET;

                ConfigParameterProtocol.CONFIG__i32SetBATLevel1(local_buffer, configParams.BattThresh100_Lvl1);
                ConfigParameterProtocol.CONFIG__i32SetBATLevel2(local_buffer, configParams.BattThresh75_Lvl2);
                ConfigParameterProtocol.CONFIG__i32SetBATLevel3(local_buffer, configParams.BattThresh50_Lvl3);
                ConfigParameterProtocol.CONFIG__i32SetBATLevel4(local_buffer, configParams.BattThresh25_Lvl4);  
                ConfigParameterProtocol.CONFIG__i32SetBATLowBat(local_buffer, configParams.BattThreshLBwarning);
                ConfigParameterProtocol.CONFIG__i32SetBATShutDown(local_buffer, configParams.BattThreshLBshutdown);
 
                BuildPacket(PID, ref local_buffer, ref payloads);

                WriteUSB(payloads);

                // Read from USB
                ReadUSB(64);

                return true;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Exception occurred");
                return false;
            }
        }

        /// <summary>
        /// 
        /// Method to read Configuration parameters in FW for Battery
        /// <param name="configParams">
        /// structure to hold params
        /// </param>
        /// <returns>
        /// boolean on success
        /// </returns>
        /// </summary>
        public bool BatteryGet(ref config_params configParams)
        {
            const byte Battery_GET = 40;
            
            byte[] payloads = new byte[64];
            byte[] responseBuffer = new byte[64];
            byte[] gData = new byte[64];
            byte[] gSrd = new byte[64];


            // Build payload according to the byte stream mentioned in Zenteno USB Protocol Document
            // 
            try
            {
                PID = Battery_GET;

                BuildPacket(PID, ref payloads);

                WriteUSB(payloads);

                // Read from USB
                responseBuffer = ReadUSB(64);

                // read payload from response buffer
                for (int iIndex = PYL1; iIndex < PYL1 + CONFIG__nEOLAreaSize; iIndex++)
                    gData[iIndex - PYL1] = responseBuffer[iIndex];

                ConfigFeatures_Info.CONFIG__i32PrimeCfg(gSrd, gData, CONFIG__nEOLAreaSize);

                configParams.BattThresh100_Lvl1 = ConfigParameterProtocol.CONFIG__i32GetBATLevel1(gSrd);
                configParams.BattThresh75_Lvl2 = ConfigParameterProtocol.CONFIG__i32GetBATLevel2(gSrd);
                configParams.BattThresh50_Lvl3 = ConfigParameterProtocol.CONFIG__i32GetBATLevel3(gSrd);
                configParams.BattThresh25_Lvl4 = ConfigParameterProtocol.CONFIG__i32GetBATLevel4(gSrd);
                configParams.BattThreshLBwarning = ConfigParameterProtocol.CONFIG__i32GetBATLowBat(gSrd);
                configParams.BattThreshLBshutdown = ConfigParameterProtocol.CONFIG__i32GetBATShutDown(gSrd);

                return true;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Exception occurred");
                return (false);
            }
        }

        /// <summary>
        /// 
        /// Method to set Configuration parameters in FW for Evf 
        /// <param name="configParams">
        /// structure to hold params
        /// </param>
        /// <returns>
        /// boolean on success
        /// </returns>
        /// </summary>
        public bool EvfSet(config_params configParams)
        {
            const byte EVF_SET = 30;

            byte[] payloads = new byte[64];
            byte[] local_buffer = new byte[CONFIG__nEOLAreaSize];

            // Build payload according to the byte stream mentioned in Zenteno USB Protocol Document
            // Start SOF + PID(0x1E....)
            try
            {
                PID = EVF_SET;

                ConfigParameterProtocol.CONFIG__i32SetEVFBRIGHTLVL1(local_buffer, configParams.EVFL1Param);
                ConfigParameterProtocol.CONFIG__i32SetEVFBRIGHTLVL2(local_buffer, configParams.EVFL2Param);
                ConfigParameterProtocol.CONFIG__i32SetEVFBRIGHTLVL3(local_buffer, configParams.EVFL3Param);
                ConfigParameterProtocol.CONFIG__i32SetEVFBRIGHTLVL4(local_buffer, configParams.EVFL4Param);
                ConfigParameterProtocol.CONFIG__i32SetEVFBRIGHTLVL5(local_buffer, configParams.EVFL5Param);

                BuildPacket(PID, ref local_buffer, ref payloads);

                WriteUSB(payloads);

                // Read from USB
                ReadUSB(64);

                return (true);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Exception occurred");
                return (false);
            }
        }

        /// <summary>
        /// 
        /// Method to read Configuration parameters in FW for Evf
        /// <param name="configParams">
        /// structure to hold params
        /// </param>
        /// <returns>
        /// boolean on success
        /// </returns>
        /// </summary>
        public bool EvfGet(ref config_params configParams)
        {
            const byte EVF_GET = 29;

            byte[] payloads = new byte[64];
            byte[] responseBuffer = new byte[64];
            byte[] gData = new byte[64];
            byte[] gSrd = new byte[64];

            // Build payload according to the byte stream mentioned in Zenteno USB Protocol Document
            // Start SOF + PID(0x1D....)
            try
            {
                PID = EVF_GET;

                BuildPacket(PID, ref payloads);

                WriteUSB(payloads);

                // Read from USB
                responseBuffer = ReadUSB(64);

                // read payload from response buffer
                for (int iIndex = PYL1; iIndex < PYL1 + CONFIG__nEOLAreaSize; iIndex++)
                    gData[iIndex - PYL1] = responseBuffer[iIndex];

                ConfigFeatures_Info.CONFIG__i32PrimeCfg(gSrd, gData, CONFIG__nEOLAreaSize);

                configParams.EVFL1Param = ConfigParameterProtocol.CONFIG__i32GetEVFBRIGHTLVL1(gSrd);
                configParams.EVFL2Param = ConfigParameterProtocol.CONFIG__i32GetEVFBRIGHTLVL2(gSrd);
                configParams.EVFL3Param = ConfigParameterProtocol.CONFIG__i32GetEVFBRIGHTLVL3(gSrd);
                configParams.EVFL4Param = ConfigParameterProtocol.CONFIG__i32GetEVFBRIGHTLVL4(gSrd);
                configParams.EVFL5Param = ConfigParameterProtocol.CONFIG__i32GetEVFBRIGHTLVL5(gSrd);

                return true;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Exception occurred");
                return (false);
            }
        }

        /// <summary>
        /// 
        /// Method to set Configuration parameters in FW for Temp 
        /// <param name="configParams">
        /// structure to hold params
        /// </param>
        /// <returns>
        /// boolean on success
        /// </returns>
        /// </summary>
        public bool TempSet(config_params configParams)
        {
            const byte TEMP_SET = 28;

            byte[] payloads = new byte[64];
            byte[] local_buffer = new byte[CONFIG__nEOLAreaSize];

            // Build payload according to the byte stream mentioned in Zenteno USB Protocol Document
            // Start SOF + PID(0x1C....)
            try
            {
                PID = TEMP_SET;

                ConfigParameterProtocol.CONFIG__i32SetTemperatureHighWarning(local_buffer, configParams.HTWarning);
                ConfigParameterProtocol.CONFIG__i32SetTemperatureHighShutdown(local_buffer, configParams.HTShutdown);
                ConfigParameterProtocol.CONFIG__i32SetHeaterOn(local_buffer, configParams.TempHeaterOn);
                ConfigParameterProtocol.CONFIG__i32SetHeaterOff(local_buffer, configParams.TempHeaterOff);

                BuildPacket(PID, ref local_buffer, ref payloads);

                WriteUSB(payloads);

                // Read from USB
                ReadUSB(64);

                return (true);  
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Exception occurred");
                return (false);
            }
        }

        /// <summary>
        /// 
        /// Method to read Configuration parameters in FW for Temp
        /// <param name="configParams">
        /// structure to hold params
        /// </param>
        /// <returns>
        /// boolean on success
        /// </returns>
        /// </summary>
        public bool TempGet(ref config_params configParams)
        {
            const byte TEMP_GET = 27;

            byte[] payloads = new byte[64];
            byte[] responseBuffer = new byte[64];
            byte[] gData = new byte[64];
            byte[] gSrd = new byte[64];

            // Build payload according to the byte stream mentioned in Zenteno USB Protocol Document
            // Start SOF + PID(0x1B....)
            try
            {
                PID = TEMP_GET;

                BuildPacket(PID, ref payloads);

                WriteUSB(payloads);

                // Read from USB
                responseBuffer = ReadUSB(64);

                // read payload from response buffer
                for (int iIndex = PYL1; iIndex < PYL1 + CONFIG__nEOLAreaSize; iIndex++)
                    gData[iIndex - PYL1] = responseBuffer[iIndex];

                ConfigFeatures_Info.CONFIG__i32PrimeCfg(gSrd, gData, CONFIG__nEOLAreaSize);

                configParams.HTWarning = ConfigParameterProtocol.CONFIG__i32GetTemperatureHighWarning(gSrd);
                configParams.HTShutdown = ConfigParameterProtocol.CONFIG__i32GetTemperatureHighShutdown(gSrd);
                configParams.TempHeaterOn = ConfigParameterProtocol.CONFIG__i32GetHeaterOn(gSrd);
                configParams.TempHeaterOff = ConfigParameterProtocol.CONFIG__i32GetHeaterOff(gSrd);

                return true;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Exception occurred");
                return (false);
            }
        }

        /// <summary>
        /// 
        /// Method to set Configuration parameters in FW for General configuration 
        /// <param name="configParams">
        /// structure to hold params
        /// </param>
        /// <returns>
        /// boolean on success
        /// </returns>
        /// </summary>
        public bool ConfigParamSet(config_params configParams)
        {
            const byte CONFIG_SET = 32;

            byte[] payloads = new byte[64];
            byte[] local_buffer = new byte[CONFIG__nEOLAreaSize];

            // Build payload according to the byte stream mentioned in Zenteno USB Protocol Document
            // Start SOF + PID(0x20....)
            try
            {
                PID = CONFIG_SET;

                ConfigParameterProtocol.CONFIG__i32SetAutoShutDownTime(local_buffer, configParams.AutoShutDown);
                ConfigParameterProtocol.CONFIG__i32SetDefaultVolumeLvl(local_buffer, configParams.DefaultVolume);

                BuildPacket(PID, ref local_buffer, ref payloads);

                WriteUSB(payloads);

                // Read from USB
                ReadUSB(64);

                return (true);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Exception occurred");
                return (false);
            }
        }

        /// <summary>
        /// 
        /// Method to read Configuration parameters in FW for General configuration
        /// <param name="configParams">
        /// structure to hold params
        /// </param>
        /// <returns>
        /// boolean on success
        /// </returns>
        /// </summary>
        public bool ConfigParamGet(ref config_params configParams)
        {
            const byte CONFIG_GET = 31;

            byte[] payloads = new byte[64];
            byte[] responseBuffer = new byte[64];
            byte[] gData = new byte[64];
            byte[] gSrd = new byte[64];

            // Build payload according to the byte stream mentioned in Zenteno USB Protocol Document
            // Start SOF + PID(0x1F....)
            try
            {
                PID = CONFIG_GET;

                BuildPacket(PID, ref payloads);

                WriteUSB(payloads);

                // Read from USB
                responseBuffer = ReadUSB(64);

                // read payload from response buffer
                for (int iIndex = PYL1; iIndex < PYL1 + CONFIG__nEOLAreaSize; iIndex++)
                    gData[iIndex - PYL1] = responseBuffer[iIndex];

                ConfigFeatures_Info.CONFIG__i32PrimeCfg(gSrd, gData, CONFIG__nEOLAreaSize);

                configParams.AutoShutDown = ConfigParameterProtocol.CONFIG__i32GetAutoShutDownTime(gSrd);
                configParams.DefaultVolume = ConfigParameterProtocol.CONFIG__i32GetDefaultVolumeLvl(gSrd);

                return true;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Exception occurred");
                return (false);
            }
        }

        /// <summary>
        /// 
        /// Method to set Configuration parameters in FW for Button brightness 
        /// <param name="configParams">
        /// structure to hold params
        /// </param>
        /// <returns>
        /// boolean on success
        /// </returns>
        /// </summary>
        public bool BtnBrightnessParamSet(config_params configParams)
        {
            const byte BUTTON_BRIGHTNESS_SET = 39;

            byte[] payloads = new byte[64];
            byte[] local_buffer = new byte[CONFIG__nEOLAreaSize];

            // Build payload according to the byte stream mentioned in Zenteno USB Protocol Document
            // Start SOF + PID(0x27....)
            try
            {
                PID = BUTTON_BRIGHTNESS_SET;

                ConfigParameterProtocol.CONFIG__i32SetAutoBTNBRIGHTLVL1(local_buffer, configParams.AutoButtonBrightLvl1);
                ConfigParameterProtocol.CONFIG__i32SetAutoBTNBRIGHTLVL2(local_buffer, configParams.AutoButtonBrightLvl2);
                ConfigParameterProtocol.CONFIG__i32SetAutoBTNBRIGHTLVL3(local_buffer, configParams.AutoButtonBrightLvl3);
                ConfigParameterProtocol.CONFIG__i32SetAutoBTNBRIGHTLVL4(local_buffer, configParams.AutoButtonBrightLvl4);

                BuildPacket(PID, ref local_buffer, ref payloads);

                WriteUSB(payloads);

                // Read from USB
                ReadUSB(64);

                return (true);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Exception occurred");
                return (false);
            }
        }

        /// <summary>
        /// 
        /// Method to read Configuration parameters in FW for Button brightness
        /// <param name="configParams">
        /// structure to hold params
        /// </param>
        /// <returns>
        /// boolean on success
        /// </returns>
        /// </summary>
        public bool BtnBrightnessParamGet(ref config_params configParams)
        {
            const byte BUTTON_BRIGHTNESS_GET = 38;

            byte[] payloads = new byte[64];
            byte[] responseBuffer = new byte[64];
            byte[] gData = new byte[64];
            byte[] gSrd = new byte[64];

            // Build payload according to the byte stream mentioned in Zenteno USB Protocol Document
            // Start SOF + PID(0x26....)
            try
            {
                PID = BUTTON_BRIGHTNESS_GET;

                BuildPacket(PID, ref payloads);

                WriteUSB(payloads);

                // Read from USB
                responseBuffer = ReadUSB(64);

                // read payload from response buffer
                for (int iIndex = PYL1; iIndex < PYL1 + CONFIG__nEOLAreaSize; iIndex++)
                    gData[iIndex - PYL1] = responseBuffer[iIndex];

                ConfigFeatures_Info.CONFIG__i32PrimeCfg(gSrd, gData, CONFIG__nEOLAreaSize);

                configParams.AutoButtonBrightLvl1 = ConfigParameterProtocol.CONFIG__i32GetAutoBTNBRIGHTLVL1(gSrd);
                configParams.AutoButtonBrightLvl2 = ConfigParameterProtocol.CONFIG__i32GetAutoBTNBRIGHTLVL2(gSrd);
                configParams.AutoButtonBrightLvl3 = ConfigParameterProtocol.CONFIG__i32GetAutoBTNBRIGHTLVL3(gSrd);
                configParams.AutoButtonBrightLvl4 = ConfigParameterProtocol.CONFIG__i32GetAutoBTNBRIGHTLVL4(gSrd);

                return true;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Exception occurred");
                return (false);
            }
        }

        /// <summary>
        /// 
        /// Method to set Configuration parameters in FW for Auto evf brightness 
        /// <param name="configParams">
        /// structure to hold params
        /// </param>
        /// <returns>
        /// boolean on success
        /// </returns>
        /// </summary>
        public bool AutoEVFBrightnessParamSet(config_params configParams)
        {
            const byte AUTO_EVF_SET = 36;

            byte[] payloads = new byte[64];
            byte[] local_buffer = new byte[CONFIG__nEOLAreaSize];

            // Build payload according to the byte stream mentioned in Zenteno USB Protocol Document
            // Start SOF + PID(0x24....)
            try
            {
                PID = AUTO_EVF_SET;

                ConfigParameterProtocol.CONFIG__i32SetAutoEVFBRIGHTLVL1(local_buffer, configParams.EVFAuto1);
                ConfigParameterProtocol.CONFIG__i32SetAutoEVFBRIGHTLVL2(local_buffer, configParams.EVFAuto2);
                ConfigParameterProtocol.CONFIG__i32SetAutoEVFBRIGHTLVL3(local_buffer, configParams.EVFAuto3);
                ConfigParameterProtocol.CONFIG__i32SetAutoEVFBRIGHTLVL4(local_buffer, configParams.EVFAuto4);

                BuildPacket(PID, ref local_buffer, ref payloads);

                WriteUSB(payloads);

                // Read from USB
                ReadUSB(64);

                return (true);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Exception occurred");
                return (false);
            }
        }

        /// <summary>
        /// 
        /// Method to read Configuration parameters in FW for Auto EVF brightness
        /// <param name="configParams">
        /// structure to hold params
        /// </param>
        /// <returns>
        /// boolean on success
        /// </returns>
        /// </summary>
        public bool AutoEVFBrightnessParamGet(ref config_params configParams)
        {
            const byte AUTO_EVF_GET = 35;

            byte[] payloads = new byte[64];
            byte[] responseBuffer = new byte[64];
            byte[] gData = new byte[64];
            byte[] gSrd = new byte[64];

            // Build payload according to the byte stream mentioned in Zenteno USB Protocol Document
            // Start SOF + PID(0x23....)
            try
            {
                PID = AUTO_EVF_GET;

                BuildPacket(PID, ref payloads);

                WriteUSB(payloads);

                // Read from USB
                responseBuffer = ReadUSB(64);

                // read payload from response buffer
                for (int iIndex = PYL1; iIndex < PYL1 + CONFIG__nEOLAreaSize; iIndex++)
                    gData[iIndex - PYL1] = responseBuffer[iIndex];

                ConfigFeatures_Info.CONFIG__i32PrimeCfg(gSrd, gData, CONFIG__nEOLAreaSize);

                configParams.EVFAuto1 = ConfigParameterProtocol.CONFIG__i32GetAutoEVFBRIGHTLVL1(gSrd);
                configParams.EVFAuto2 = ConfigParameterProtocol.CONFIG__i32GetAutoEVFBRIGHTLVL2(gSrd);
                configParams.EVFAuto3 = ConfigParameterProtocol.CONFIG__i32GetAutoEVFBRIGHTLVL3(gSrd);
                configParams.EVFAuto4 = ConfigParameterProtocol.CONFIG__i32GetAutoEVFBRIGHTLVL4(gSrd);

                return true;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Exception occurred");
                return (false);
            }
        }

        /// <summary>
        /// 
        /// Method to set Configuration parameters in FW for Ambient light max 
        /// <param name="configParams">
        /// structure to hold params
        /// </param>
        /// <returns>
        /// boolean on success
        /// </returns>
        /// </summary>
        public bool AmbLightMaxSet(config_params configParams)
        {
            const byte AMBIENT_LIGHTMAX_SET = 44;

            byte[] payloads = new byte[64];
            byte[] local_buffer = new byte[CONFIG__nEOLAreaSize];

            // Build payload according to the byte stream mentioned in Zenteno USB Protocol Document
            // Start SOF + PID(0x2C....)
            try
            {
                PID = AMBIENT_LIGHTMAX_SET;

                ConfigParameterProtocol.CONFIG__i32SetMaximumAmbientLight(local_buffer, configParams.AmbLightMax);

                BuildPacket(PID, ref local_buffer, ref payloads);

                WriteUSB(payloads);

                // Read from USB
                ReadUSB(64);

                return (true);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Exception occurred");
                return (false);
            }
        }

        /// <summary>
        /// 
        /// Method to read Configuration parameters in FW for Ambient light max
        /// <param name="configParams">
        /// structure to hold params
        /// </param>
        /// <returns>
        /// boolean on success
        /// </returns>
        /// </summary>
        public bool AmbLightMaxGet(ref config_params configParams)
        {
            const byte AMBIENT_LIGHTMAX_GET = 43 ;

            byte[] payloads = new byte[64];
            byte[] responseBuffer = new byte[64];
            byte[] gData = new byte[64];
            byte[] gSrd = new byte[64];

            // Build payload according to the byte stream mentioned in Zenteno USB Protocol Document
            // Start SOF + PID(0x2B....)
            try
            {
                PID = AMBIENT_LIGHTMAX_GET;

                BuildPacket(PID, ref payloads);

                WriteUSB(payloads);

                // Read from USB
                responseBuffer = ReadUSB(64);

                // read payload from response buffer
                for (int iIndex = PYL1; iIndex < PYL1 + CONFIG__nEOLAreaSize; iIndex++)
                    gData[iIndex - PYL1] = responseBuffer[iIndex];

                ConfigFeatures_Info.CONFIG__i32PrimeCfg(gSrd, gData, CONFIG__nEOLAreaSize);

                configParams.AmbLightMax = ConfigParameterProtocol.CONFIG__i32GetMaximumAmbientLight(gSrd);

                return true;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Exception occurred");
                return (false);
            }
        }
        
        /// <summary>
        /// 
        /// Method to get Configuration parameters from FW to get version
        /// <param name="USB_PID">
        /// PID value to get specific version.
        /// <param name="dataLength"> 
        /// length of the data to return
        /// </param>
        /// <returns>
        /// the requested information as string, null on error
        /// </returns>
        /// </summary>
        /// 
        public string GetCamera_Info(ConfigFeatures_Info.PIDs USB_PID, int dataLength)
        {
            byte[] payloads = new byte[64];
            byte[] responseBuffer = new byte[64];

            try
            {
                BuildPacket((byte)USB_PID, ref payloads);
                string retString;
                long serialNo;
                int cntr;
                string StrBuffer;
                int NullCharIndex;

                if (!bufferFlushed)
                {
                    WriteUSB(payloads);
                    System.Threading.Thread.Sleep(35);
                    responseBuffer = ReadUSB(64);
                    System.Threading.Thread.Sleep(20);
                    bufferFlushed = true;
                }

                retString = "";

                WriteUSB(payloads);

                responseBuffer = ReadUSB(64);
        

                if (USB_PID == ConfigFeatures_Info.PIDs.USB_PID_GET_TAU_SERIAL_NUMBER)
                {
                    serialNo = ((long)responseBuffer[PYL1] << 24) | (responseBuffer[PYL2] << 16) | (responseBuffer[PYL3] << 8) | responseBuffer[PYL4];
                    retString = serialNo.ToString();
                }
                else if (USB_PID == ConfigFeatures_Info.PIDs.USB_PID_GET_TAU_VERSION_NUMBER)
                {
                    for (cntr = PYL1; cntr <= PYL4; cntr++)
                    {
                        retString += responseBuffer[cntr].ToString() + ".";
                    }
                    retString = retString.Remove(retString.Length - 1);  // remove the extra '.' character from string
                    retString += "brk";
                    for (cntr = PYL5; cntr <= PYL8; cntr++)
                    {
                        retString += responseBuffer[cntr].ToString() + ".";
                    }
                    retString = retString.Remove(retString.Length - 1);  // remove the extra '.' character from string
                }
                else if (USB_PID == ConfigFeatures_Info.PIDs.USB_PID_GET_TAU_PART_NUMBER)
                {
                    StrBuffer = "";
                    NullCharIndex = 0;

                    for (cntr = PYL1; cntr < dataLength + PYL1; cntr++)
                    {
                        if (responseBuffer[cntr] == 0)
                        {
                            NullCharIndex = cntr; //avoid null chars at end                            
                            break;
                        }
                    }

                    if (NullCharIndex > 0 && NullCharIndex < dataLength + PYL1)
                        StrBuffer = System.Text.Encoding.UTF8.GetString(responseBuffer, PYL1, NullCharIndex - PYL1);
                    else
                        StrBuffer = System.Text.Encoding.UTF8.GetString(responseBuffer, PYL1, dataLength);

                    retString = StrBuffer;
                }
                else
                {
                    retString = System.Text.Encoding.UTF8.GetString(responseBuffer, PYL1, dataLength);                    
                }
                return retString;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Exception occurred");
                return (null);
            }
        }

        /// <summary>
        /// 
        /// Method to set Configuration parameters in FW to get version
        /// <param name="USB_PID">
        /// PID value to get specific version.
        /// <param name="dataLength"> 
        /// length of the data to send
        /// <param name="payload"> 
        /// the data to send
        /// </param>
        /// </summary>
        /// 
        public void SetCamera_Info(ConfigFeatures_Info.PIDs USB_PID, int dataLength, byte[] payload)
        {
            byte[] payloads = new byte[64];

            try
            {
                BuildPacket((byte)USB_PID, ref payloads);
                int cntr;

                for (cntr = PYL1; cntr < PYL1 + dataLength; cntr++)
                    payloads[cntr] = payload[cntr - PYL1];

                WriteUSB(payloads);

                ReadUSB(64);
                               
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Exception occurred");
            }
        }

        /// <summary>
        /// 
        /// Method to set Configuration parameters in FW 
        /// <param name="configParams">
        /// structure to hold params
        /// </param>
        /// <returns>
        /// boolean on success
        /// </returns>
        /// </summary>
        public bool SetCamera_Config(config config_data)
        {
            const byte CONFIG_SET = 7; // this is going to be PID for Eol settings.

            byte[] payload = new byte[CONFIG__nEOLAreaSize];
            byte[] payloads = new byte[64];

            // Build payload according to the byte stream mentioned in Zenteno USB Protocol Document
            // Start SOF + PID(0x07....)

            try
            {
                PID = CONFIG_SET;

                BuildPacket(PID,ref payloads);

                BuildConfigpacket(ref payload,config_data);

                for (int iIndex = PYL1; iIndex < PYL1 + CONFIG__nEOLAreaSize; iIndex++)
                {
                    payloads[iIndex] = payload[iIndex - PYL1];
                }


                WriteUSB(payloads);

                // Read from USB
                ReadUSB(64);

                return true;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Exception occurred");
                return false;
            }
        }
        /// <summary>
        /// 
        /// Method to set Configuration parameters in FW 
        /// <param name="configParams">
        /// structure to hold params
        /// </param>
        /// <returns>
        /// boolean on success
        /// </returns>
        /// </summary>
        public bool SetCamera_Config(ConfigFeatures_Info.PIDs USB_PID, config config_data)
        {
            byte[] payload = new byte[CONFIG__nEOLAreaSize];
            byte[] payloads = new byte[64];

            // Build payload according to the byte stream mentioned in Zenteno USB Protocol Document
            // Start SOF + PID

            try
            {
                if ((USB_PID != ConfigFeatures_Info.PIDs.USB_PID_SETTOCAMERA_EOL) && (USB_PID != ConfigFeatures_Info.PIDs.USB_PID_SETTOCAMERA_USER))
                {
                    System.Windows.Forms.MessageBox.Show("Invalid PID, no config sent!", "Error occurred");
                    return (false);                   
                }

                BuildPacket((byte)USB_PID, ref payloads);

                BuildConfigpacket(ref payload, config_data);

                if (USB_PID == ConfigFeatures_Info.PIDs.USB_PID_SETTOCAMERA_USER)     // update zoom factor from variable to byte
                    checkZoom(ref payload, config_data);

                for (int iIndex = PYL1; iIndex < PYL1 + CONFIG__nEOLAreaSize; iIndex++)
                {
                    payloads[iIndex] = payload[iIndex - PYL1];
                }

                WriteUSB(payloads);

                // Read from USB
                ReadUSB(64);

                return true;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Exception occurred");
                return false;
            }
        }
        /// <summary>
        /// 
        /// Method to build Configuration parameters from UI to send to firmware
        /// <param name="payloads">
        /// byte array to hold params
        /// <param name="configParams">
        /// structure to hold params
        /// </param>
        /// </summary>
        private void BuildConfigpacket(ref byte[] payloads,config config_data)
        {
            /// setting the PRZ  bytes to '0' at firstly
            for (int i = 0; i < CONFIG__nEOLAreaSize; i++)
            {
                payloads[i] = 0;
            }

            if(config_data.strconfigbtn1Val.Contains("Zoom"))
            {
                ConfigFeatures_Info.CONFIG__i32SetConfigButton1(payloads,(int)ConfigFeatures_Info.ConfigConstants.CONFIG_enFov);
            }
            else if (config_data.strconfigbtn2Val.Contains("Zoom"))
            {
                ConfigFeatures_Info.CONFIG__i32SetConfigButton2(payloads,(int)ConfigFeatures_Info.ConfigConstants.CONFIG_enFov);
            }
            else if (config_data.strconfigbtn3Val.Contains("Zoom"))
            {
                ConfigFeatures_Info.CONFIG__i32SetConfigButton3(payloads,(int)ConfigFeatures_Info.ConfigConstants.CONFIG_enFov);
            }
            if (config_data.strconfigbtn1Val.Contains("FreezeFrame"))
            {
                ConfigFeatures_Info.CONFIG__i32SetConfigButton1(payloads, (int)ConfigFeatures_Info.ConfigConstants.CONFIG_enCapture);
            }
            else if (config_data.strconfigbtn2Val.Contains("FreezeFrame"))
            {
                ConfigFeatures_Info.CONFIG__i32SetConfigButton2(payloads, (int)ConfigFeatures_Info.ConfigConstants.CONFIG_enCapture);
            }
            else if (config_data.strconfigbtn3Val.Contains("FreezeFrame"))
            {
                ConfigFeatures_Info.CONFIG__i32SetConfigButton3(payloads, (int)ConfigFeatures_Info.ConfigConstants.CONFIG_enCapture);
            }
            if (config_data.strconfigbtn1Val.Contains("EVFBrightness"))
            {
                ConfigFeatures_Info.CONFIG__i32SetConfigButton1(payloads, (int)ConfigFeatures_Info.ConfigConstants.CONFIG_enBrightness);
            }
            else if (config_data.strconfigbtn2Val.Contains("EVFBrightness"))
            {
                ConfigFeatures_Info.CONFIG__i32SetConfigButton2(payloads, (int)ConfigFeatures_Info.ConfigConstants.CONFIG_enBrightness);
            }
            else if (config_data.strconfigbtn3Val.Contains("EVFBrightness"))
            {
                ConfigFeatures_Info.CONFIG__i32SetConfigButton3(payloads, (int)ConfigFeatures_Info.ConfigConstants.CONFIG_enBrightness);
            }
            
            if (config_data.strconfigbtn1Val.Contains("Palette"))
            {
                ConfigFeatures_Info.CONFIG__i32SetConfigButton1(payloads,(int)ConfigFeatures_Info.ConfigConstants.CONFIG_enPalette);
            }
            else if (config_data.strconfigbtn2Val.Contains("Palette"))
            {
                ConfigFeatures_Info.CONFIG__i32SetConfigButton2(payloads,(int)ConfigFeatures_Info.ConfigConstants.CONFIG_enPalette);
            }
            else if (config_data.strconfigbtn3Val.Contains("Palette"))
            {
                ConfigFeatures_Info.CONFIG__i32SetConfigButton3(payloads,(int)ConfigFeatures_Info.ConfigConstants.CONFIG_enPalette);
            }
            if (config_data.strBlackHot.Contains("true"))
            {
                ConfigFeatures_Info.CONFIG__i32SetBlackHot(payloads);
            }
            if (config_data.strMaritimeRed.Contains("true"))
            {
                ConfigFeatures_Info.CONFIG__i32SetRedhot(payloads);
            }
            if (config_data.strColor1.Contains("true"))
            {
                ConfigFeatures_Info.CONFIG__i32SetColor1(payloads);
                ConfigFeatures_Info.CONFIG__i32SetColor1Value(payloads, config_data.Color1Index + TAUCOLORVALUE);
            }
            if (config_data.strColor2.Contains("true"))
            {
                ConfigFeatures_Info.CONFIG__i32SetColor2(payloads);
                ConfigFeatures_Info.CONFIG__i32SetColor2Value(payloads, config_data.Color2Index + TAUCOLORVALUE);
            }
            if (config_data.strColor3.Contains("true"))
            {
                ConfigFeatures_Info.CONFIG__i32SetColor3(payloads);
                ConfigFeatures_Info.CONFIG__i32SetColor3Value(payloads,config_data.Color3Index + TAUCOLORVALUE);
            }
            if (config_data.strColor4.Contains("true"))
            {
                ConfigFeatures_Info.CONFIG__i32SetColor4(payloads);
                ConfigFeatures_Info.CONFIG__i32SetColor4Value(payloads,config_data.Color4Index + TAUCOLORVALUE);
            }
            if (config_data.strColor5.Contains("true"))
            {
                ConfigFeatures_Info.CONFIG__i32SetColor5(payloads);
                ConfigFeatures_Info.CONFIG__i32SetColor5Value(payloads,config_data.Color5Index + TAUCOLORVALUE);
            }
            if (config_data.strThree20x240.Contains("true"))
            {
                ConfigFeatures_Info.CONFIG__i32SetCameraRes320(payloads);
            }
            else if (config_data.strTwo40x180.Contains("true"))
            {
                ConfigFeatures_Info.CONFIG__i32SetCameraRes240(payloads);
            }
            else if (config_data.strSix40x480.Contains("true"))
            {
                ConfigFeatures_Info.CONFIG__i32SetCameraRes640(payloads);
            }
            if (config_data.strconfigbtn1Val.Contains("Zoom"))
            {
                checkZoom(ref payloads, config_data);
                ConfigFeatures_Info.CONFIG__i32SetConfigButton1(payloads, (int)ConfigFeatures_Info.ConfigConstants.CONFIG_enFov);//zoom
            }
            if (config_data.strconfigbtn2Val.Contains("Zoom"))
            {
                checkZoom(ref payloads, config_data);
                ConfigFeatures_Info.CONFIG__i32SetConfigButton2(payloads, (int)ConfigFeatures_Info.ConfigConstants.CONFIG_enFov);
            }
            if (config_data.strconfigbtn3Val.Contains("Zoom"))
            {
                checkZoom(ref payloads, config_data);
                ConfigFeatures_Info.CONFIG__i32SetConfigButton3(payloads, (int)ConfigFeatures_Info.ConfigConstants.CONFIG_enFov);
            }
            if (config_data.strAutoShutDown.Contains("true")) // Check Auto Shutdown is true
                ConfigFeatures_Info.CONFIG__i32SetAutoShutdown(payloads, 1);
            if (config_data.strAcoustic.Contains("true"))
                ConfigFeatures_Info.CONFIG__i32SetAcoustic(payloads);
            if (config_data.strButtonBackLight.Contains("true"))
                ConfigFeatures_Info.CONFIG__i32SetButtonBackLight(payloads);
            if (config_data.strBackLightAuto .Contains("true"))
                ConfigFeatures_Info.CONFIG__i32SetButtonBacklightAutocontrol(payloads, 1);
            if (config_data.strEVFBrightness.Contains("true"))
                ConfigFeatures_Info.CONFIG__i32SetEVFBrightnessAutocontrol(payloads, 1);
            if (config_data.strInstAlert.Contains("true"))
                ConfigFeatures_Info.CONFIG__i32SetInstaalert(payloads);
            
        }

        private void checkZoom(ref byte[] payloads, config config_data)
        {
            if (config_data.str2xZoom.Contains("true"))
                ConfigFeatures_Info.CONFIG__i32Set2XZoom(payloads);
            if (config_data.str4xZoom.Contains("true"))
                ConfigFeatures_Info.CONFIG__i32Set4XZoom(payloads);            
            if (config_data.strNFOV.Contains("true"))
            {
                ConfigFeatures_Info.CONFIG__i32SetNFOV(payloads);
                ConfigFeatures_Info.CONFIG__i32SetCameraRes640(payloads);
            }
            else
            {
                //No zoom set, dont do anything.
            }
        }
        /// <summary>
        /// 
        /// Method to read Configuration parameters in FW 
        /// <param name="configParams">
        /// structure to hold params
        ///  <returns>
        /// boolean on success
        /// </returns>
        public bool GetCamera_Config(ref config config_data_param)
        {
            const byte CONFIG_GET =6;

            byte[] payloads = new byte[64];
            byte[] responseBuffer = new byte[64];
            byte[] gData = new byte[64];
            byte[] gSrd = new byte[64];

            // Build payload according to the byte stream mentioned in Zenteno USB Protocol Document
            // Start SOF + PID(0x06....)
            try
            {
                PID = CONFIG_GET;

                BuildPacket(PID,ref payloads);

                WriteUSB(payloads);

                // Read from USB
                responseBuffer = ReadUSB(64);

                //read payload from response buffer             
                for (int iIndex = PYL1; iIndex < PYL1 + CONFIG__nEOLAreaSize; iIndex++)
                    gData[iIndex - PYL1] = responseBuffer[iIndex];

                ConfigFeatures_Info.CONFIG__i32PrimeCfg(gSrd, gData, CONFIG__nEOLAreaSize);

                ReadFromCamera(gSrd, ref config_data_param);

                return true;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Exception occurred");
                return (false);
            }
        }

        /// <summary>
        /// 
        /// Method to read Configuration parameters in FW 
        /// <param name="configParams">
        /// structure to hold params
        ///  <returns>
        /// boolean on success
        /// </returns>
        public bool GetCamera_Config(ConfigFeatures_Info.PIDs USB_PID, ref config config_data_param)
        {
            byte[] payloads = new byte[64];
            byte[] responseBuffer = new byte[64];
            byte[] gData = new byte[64];
            byte[] gSrd = new byte[64];

            // Build payload according to the byte stream mentioned in Zenteno USB Protocol Document
            // Start SOF + PID
            try
            {
                if ((USB_PID != ConfigFeatures_Info.PIDs.USB_PID_GETFROMCAMERA_EOL) && (USB_PID != ConfigFeatures_Info.PIDs.USB_PID_GETFROMCAMERA_USER))
                {
                    System.Windows.Forms.MessageBox.Show("Invalid PID, no config sent!", "Error occurred");
                    return (false);
                }

                BuildPacket((byte)USB_PID, ref payloads);

                WriteUSB(payloads);

                // Read from USB
                responseBuffer = ReadUSB(64);

                //read payload from response buffer             
                for (int iIndex = PYL1; iIndex < PYL1 + CONFIG__nEOLAreaSize; iIndex++)
                    gData[iIndex - PYL1] = responseBuffer[iIndex];

                ConfigFeatures_Info.CONFIG__i32PrimeCfg(gSrd, gData, CONFIG__nEOLAreaSize);

                ReadFromCamera(gSrd, ref config_data_param);

                return true;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Exception occurred");
                return (false);
            }
        }
        /// <summary>
        /// 
        /// Method to map a palette color index to its name
        /// <param name="colorIndex">
        /// index of the color
        ///  <returns>
        /// name of the color
        ///  </returns>
        ///  </summary>

        private string getColorValue(int colorIndex)
        {
            string retVal=string.Empty;
            switch (colorIndex)
            {
                case 0:
                    retVal = "Fusion"; //Fusion
                    break;
                case 1:
                    retVal = "Rainbow"; //Rainbow
                    break;
                case 2:
                    retVal = "Globow"; //Globow
                    break;
                case 3:
                    retVal = "Ironbow1"; //Ironbow1
                    break;
                case 4:
                    retVal = "Ironbow2"; //Ironbow2
                    break;
                case 5:
                    retVal = "Sepia"; //Sepia
                    break;
                case 6:
                    retVal = "Color1"; //Color1 
                    break;
                case 7:
                    retVal = "Color2"; //Color2
                    break;
                case 8:
                    retVal = "Ice Fire"; //Ice fire
                    break;
                case 9:
                    retVal = "Rain"; //Rain
                    break;
                default:
                    retVal = "Fusion";
                    break;

            }
            return retVal;
        }
            private void ReadFromCamera(byte[] changedpayload, ref config config_data_param)
        {
            if (ConfigFeatures_Info.CONFIG__i32GetButtonBacklightAutocontrol(changedpayload) == 1)
                config_data_param.strBackLightAuto = "true";
            else
               config_data_param.strBackLightAuto = "false";

            if (ConfigFeatures_Info.CONFIG__i32IsEVFBrightnessAutocontrol(changedpayload) == 1)
                config_data_param.strEVFBrightness = "true";
            else
                config_data_param.strEVFBrightness = "false";

            if (ConfigFeatures_Info.CONFIG__i32GetAutoShutdown(changedpayload) == 1)
                config_data_param.strAutoShutDown = "true";
            else
                config_data_param.strAutoShutDown = "false";
            if (ConfigFeatures_Info.CONFIG__i32GetAcoustic(changedpayload) == 1)
                config_data_param.strAcoustic = "true";
            else
                config_data_param.strAcoustic = "false";
            if (ConfigFeatures_Info.CONFIG__i32GetBlackHot(changedpayload) == 1)
                config_data_param.strBlackHot = "true"; 
            else
                config_data_param.strBlackHot = "false";
            if (ConfigFeatures_Info.CONFIG__i32GetRedhot(changedpayload) == 1)
                config_data_param.strMaritimeRed = "true"; 
            else
                config_data_param.strMaritimeRed = "false";
            
            if (ConfigFeatures_Info.CONFIG__i32GetColor1(changedpayload) == 1)
            {
                config_data_param.strColor1 = "true"; //Color1 enable
                if (ConfigFeatures_Info.CONFIG__i32GetColor1Value(changedpayload) > 0)
                    config_data_param.Color1Index = ConfigFeatures_Info.CONFIG__i32GetColor1Value(changedpayload) - TAUCOLORVALUE;
                config_data_param.Color1Value = getColorValue(config_data_param.Color1Index);
            }
            else
                config_data_param.strColor1 = "false";
            if (ConfigFeatures_Info.CONFIG__i32GetColor2(changedpayload) == 1)
            {
                config_data_param.strColor2 = "true";//Color2 enable
                if (ConfigFeatures_Info.CONFIG__i32GetColor2Value(changedpayload) > 0)
                    config_data_param.Color2Index = ConfigFeatures_Info.CONFIG__i32GetColor2Value(changedpayload) - TAUCOLORVALUE;
                config_data_param.Color2Value = getColorValue(config_data_param.Color2Index);
                
            }
            else
                config_data_param.strColor2 = "false";
            if (ConfigFeatures_Info.CONFIG__i32GetColor3(changedpayload) == 1)
            {
                config_data_param.strColor3 = "true";//Color3 enable
                if (ConfigFeatures_Info.CONFIG__i32GetColor3Value(changedpayload) > 0)
                    config_data_param.Color3Index = ConfigFeatures_Info.CONFIG__i32GetColor3Value(changedpayload) - TAUCOLORVALUE;
                config_data_param.Color3Value = getColorValue(config_data_param.Color3Index);
                
            }
            else
                config_data_param.strColor3 = "false";
            if (ConfigFeatures_Info.CONFIG__i32GetColor4(changedpayload) == 1)
            {
                config_data_param.strColor4 = "true";
                if (ConfigFeatures_Info.CONFIG__i32GetColor4Value(changedpayload) > 0)
                    config_data_param.Color4Index = ConfigFeatures_Info.CONFIG__i32GetColor4Value(changedpayload) - TAUCOLORVALUE;
                config_data_param.Color4Value = getColorValue(config_data_param.Color4Index);
               
            }
            else
                config_data_param.strColor4 = "false";
            if (ConfigFeatures_Info.CONFIG__i32GetColor5(changedpayload) == 1)
            {
                config_data_param.strColor5 = "true";
                if (ConfigFeatures_Info.CONFIG__i32GetColor5Value(changedpayload) > 0)
                    config_data_param.Color5Index = ConfigFeatures_Info.CONFIG__i32GetColor5Value(changedpayload) - TAUCOLORVALUE;
                config_data_param.Color5Value = getColorValue(config_data_param.Color5Index);
            }
            else
                config_data_param.strColor5 = "false";
            if (ConfigFeatures_Info.CONFIG__i32IsResolution320(changedpayload) == 1)
            {
                config_data_param.strone60x120 = "false";
                config_data_param.strTwo40x180 = "false";
                config_data_param.strSix40x480 = "false";
                config_data_param.strThree20x240 = "true";
            }
            else if (ConfigFeatures_Info.CONFIG__i32IsResolution640(changedpayload) == 1)
            {
                config_data_param.strone60x120 = "false";
                config_data_param.strTwo40x180 = "false";
                config_data_param.strThree20x240 = "false";
                config_data_param.strSix40x480 = "true";
            }
            else if (ConfigFeatures_Info.CONFIG__i32IsResolution240(changedpayload) == 1)
            {
                config_data_param.strone60x120 = "false";
                config_data_param.strTwo40x180 = "true";
                config_data_param.strThree20x240 = "false";
                config_data_param.strSix40x480 = "false";
            }
            else
            {
                config_data_param.strone60x120 = "true";
                config_data_param.strTwo40x180 = "false";
                config_data_param.strThree20x240 = "false";
                config_data_param.strSix40x480 = "false"; 
            }
            if (ConfigFeatures_Info.CONFIG__i32Get2XZoom(changedpayload) == 1)
                config_data_param.str2xZoom = "true";
            
            else
                config_data_param.str2xZoom = "false";
            if (ConfigFeatures_Info.CONFIG__i32Get4XZoom(changedpayload) == 1)
                config_data_param.str4xZoom = "true"; 
            else
                config_data_param.str4xZoom = "false";
            if (ConfigFeatures_Info.CONFIG__i32GetButtonBackLight(changedpayload) == 1)
                config_data_param.strButtonBackLight = "true";
            else
                config_data_param.strButtonBackLight = "false";

             if(ConfigFeatures_Info.CONFIG__i32GetNFOV(changedpayload) == 1)
             {
                 config_data_param.strNFOV="true";
                 config_data_param.strSix40x480 = "true";
                 config_data_param.strThree20x240="false";
                 config_data_param.strTwo40x180="false";
                 config_data_param.strone60x120="false";
             }
             else
             {
                 config_data_param.strNFOV="false";
             }

            //for updating the button setting to UI
            config_data_param.configbut1 = "false";
            config_data_param.configbut2 = "false";
            config_data_param.configbut3 = "false";
            if (ConfigFeatures_Info.CONFIG__i32GetConfigButton1(changedpayload) == (int)ConfigFeatures_Info.ConfigConstants.CONFIG_enFov)
            {
                config_data_param.configbut1 = "true";
                config_data_param.strconfigbtn1Val = "Zoom";
            }
            if (ConfigFeatures_Info.CONFIG__i32GetConfigButton1(changedpayload) == (int)ConfigFeatures_Info.ConfigConstants.CONFIG_enPalette)
            {
                config_data_param.configbut1 = "true";
                config_data_param.strconfigbtn1Val = "Palette";
            }
            if (ConfigFeatures_Info.CONFIG__i32GetConfigButton1(changedpayload) == (int)ConfigFeatures_Info.ConfigConstants.CONFIG_enBrightness)
            {
                config_data_param.configbut1 = "true";
                config_data_param.strconfigbtn1Val = "EVFBrightness";
            }
            if (ConfigFeatures_Info.CONFIG__i32GetConfigButton1(changedpayload) == (int)ConfigFeatures_Info.ConfigConstants.CONFIG_enCapture)
            {
                config_data_param.configbut1 = "true";
                config_data_param.strconfigbtn1Val = "FreezeFrame";
            }
            if (ConfigFeatures_Info.CONFIG__i32GetConfigButton2(changedpayload) == (int)ConfigFeatures_Info.ConfigConstants.CONFIG_enFov)
            {
                config_data_param.configbut2 = "true";
                config_data_param.strconfigbtn2Val = "Zoom";
            }
            if (ConfigFeatures_Info.CONFIG__i32GetConfigButton2(changedpayload) == (int)ConfigFeatures_Info.ConfigConstants.CONFIG_enPalette)
            {
                config_data_param.configbut2 = "true";
                config_data_param.strconfigbtn2Val = "Palette";
            }
            if (ConfigFeatures_Info.CONFIG__i32GetConfigButton2(changedpayload) == (int)ConfigFeatures_Info.ConfigConstants.CONFIG_enBrightness)
            {
                config_data_param.configbut2 = "true";
                config_data_param.strconfigbtn2Val = "EVFBrightness";
            }
            if (ConfigFeatures_Info.CONFIG__i32GetConfigButton2(changedpayload) == (int)ConfigFeatures_Info.ConfigConstants.CONFIG_enCapture)
            {
                config_data_param.configbut2 = "true";
                config_data_param.strconfigbtn2Val = "FreezeFrame";
            }
            if (ConfigFeatures_Info.CONFIG__i32GetConfigButton3(changedpayload) == (int)ConfigFeatures_Info.ConfigConstants.CONFIG_enFov)
            {
                config_data_param.configbut3 = "true";
                config_data_param.strconfigbtn3Val = "Zoom";
            }
            if (ConfigFeatures_Info.CONFIG__i32GetConfigButton3(changedpayload) == (int)ConfigFeatures_Info.ConfigConstants.CONFIG_enPalette)
            {
                config_data_param.configbut3 = "true";
                config_data_param.strconfigbtn3Val = "Palette";
            }
            if (ConfigFeatures_Info.CONFIG__i32GetConfigButton3(changedpayload) == (int)ConfigFeatures_Info.ConfigConstants.CONFIG_enBrightness)
            {
                config_data_param.configbut3 = "true";
                config_data_param.strconfigbtn3Val = "EVFBrightness";
            }
            if (ConfigFeatures_Info.CONFIG__i32GetConfigButton3(changedpayload) == (int)ConfigFeatures_Info.ConfigConstants.CONFIG_enCapture)
            {
                config_data_param.configbut3 = "true";
                config_data_param.strconfigbtn3Val = "FreezeFrame";
            }
            if (ConfigFeatures_Info.CONFIG__i32GetInstaalert(changedpayload) == 1)
                config_data_param.strInstAlert = "true";
            else config_data_param.strInstAlert = "false";
        }

        #endregion

    }
}
