/*
 * Declares the managed entry points into the native w32Config.dll, plus two integer enumerations;
 * the class itself has no fields and no logic. Every import except one takes a byte array owned by
 * the caller. The runtime pins that array and passes a pointer to its first element, so anything
 * the native code writes into it is visible to the caller after the call returns. Most features
 * come as Set and Get pairs, a few as Is queries, and all of them report through an int return.
 * Nothing here enforces a call order or checks arguments; any such rules belong to the native
 * library and to the callers.
 */
using System;

namespace NorvoMex.FirmwareDLLs
{
    /// <summary>
    /// Holds only static extern declarations and nested enums, so it keeps no state between calls.
    /// Any state that persists lives in the arrays callers pass in or inside the loaded native
    /// library.
    /// </summary>
    public class ConfigFeatures_Info
    {
        /// <summary>
        /// Names a small set of integer codes; its underlying type is the default int.
        /// default(ConfigConstants) is 0, which is CONFIG_enFov.
        /// </summary>
        public enum ConfigConstants
        {
            CONFIG_enFov = 0,
            CONFIG_enPalette = 1,
            CONFIG_enBrightness = 2,
            /// <summary>
            /// No member has the value 3, so casting 3 to this enum produces a value with no name,
            /// and ToString() on it returns "3".
            /// </summary>
            CONFIG_enCapture = 4,
            CONFIG_enShutdown = 5,
            CONFIG_enFailSafe = 6,
            CONFIG_enNotAFunction = 7
        }

        /// <summary>
        /// The DLL is loaded the first time any of these imports is called, not when the class is
        /// loaded. A missing DLL surfaces at that call as a DllNotFoundException. A missing export
        /// surfaces as an EntryPointNotFoundException, raised only for the method that names it. No
        /// EntryPoint is given, so each method binds to the export with exactly its own name.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("w32Config.dll")]
        public static extern int CONFIG__i32Init(Byte[] buffer);


        /// <summary>
        /// A byte[] is blittable and is pinned only for the duration of the call. The native side
        /// must not keep the pointer after it returns, because the garbage collector may then move
        /// or free the array.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("w32Config.dll")]
        public static extern int CONFIG__i32SetFreezeFrame(Byte[] buffer);

        [System.Runtime.InteropServices.DllImport("w32Config.dll")]
        public static extern int CONFIG__i32SetBlackHot(Byte[] buffer);


        [System.Runtime.InteropServices.DllImport("w32Config.dll")]
        public static extern int CONFIG__i32SetRedhot(Byte[] buffer);



        [System.Runtime.InteropServices.DllImport("w32Config.dll")]
        public static extern int CONFIG__i32SetColor1(Byte[] buffer);

        [System.Runtime.InteropServices.DllImport("w32Config.dll")]
        public static extern int CONFIG__i32SetColor2(Byte[] buffer);

        [System.Runtime.InteropServices.DllImport("w32Config.dll")]
        public static extern int CONFIG__i32SetColor3(Byte[] buffer);

        [System.Runtime.InteropServices.DllImport("w32Config.dll")]
        public static extern int CONFIG__i32SetColor4(Byte[] buffer);

        [System.Runtime.InteropServices.DllImport("w32Config.dll")]
        public static extern int CONFIG__i32SetColor5(Byte[] buffer);


        /// <summary>
        /// colorvalue is marshaled by value as a 32-bit int. Unlike the five argument-less colour
        /// setters above, these five overloads carry the value as a separate argument rather than
        /// inside the buffer.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("w32Config.dll")]
        public static extern int CONFIG__i32SetColor1Value(Byte[] buffer, int colorvalue);


        [System.Runtime.InteropServices.DllImport("w32Config.dll")]
        public static extern int CONFIG__i32SetColor2Value(Byte[] buffer, int colorvalue);


        [System.Runtime.InteropServices.DllImport("w32Config.dll")]
        public static extern int CONFIG__i32SetColor3Value(Byte[] buffer, int colorvalue);


        [System.Runtime.InteropServices.DllImport("w32Config.dll")]
        public static extern int CONFIG__i32SetColor4Value(Byte[] buffer, int colorvalue);


        [System.Runtime.InteropServices.DllImport("w32Config.dll")]
        public static extern int CONFIG__i32SetColor5Value(Byte[] buffer, int colorvalue);



        [System.Runtime.InteropServices.DllImport("w32Config.dll")]
        public static extern int CONFIG__i32Set2XZoom(Byte[] buffer);


        [System.Runtime.InteropServices.DllImport("w32Config.dll")]
        public static extern int CONFIG__i32Set4XZoom(Byte[] buffer);


        [System.Runtime.InteropServices.DllImport("w32Config.dll")]
        public static extern int CONFIG__i32SetFFCEnable(Byte[] buffer);


        [System.Runtime.InteropServices.DllImport("w32Config.dll")]
        public static extern int CONFIG__i32SetButtonBackLight(Byte[] buffer);


        [System.Runtime.InteropServices.DllImport("w32Config.dll")]
        public static extern int CONFIG__i32SetBacklightLevel(Byte[] buffer);


        /// <summary>
        /// The int is passed by value alongside the buffer. The three SetConfigButton imports
        /// differ only in the exported name they bind to.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("w32Config.dll")]
        public static extern int CONFIG__i32SetConfigButton1(Byte[] buffer, int cb1Value);


        [System.Runtime.InteropServices.DllImport("w32Config.dll")]
        public static extern int CONFIG__i32SetConfigButton2(Byte[] buffer, int cb1Value);



        [System.Runtime.InteropServices.DllImport("w32Config.dll")]
        public static extern int CONFIG__i32SetConfigButton3(Byte[] buffer, int cb1Value);



        /// <summary>
        /// This shares its name with the single-argument GetConfigButton2 declared further down. C#
        /// resolves the two as overloads by argument count. Because neither sets an EntryPoint,
        /// both bind to the same exported symbol, and the native code alone decides which arguments
        /// it reads.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("w32Config.dll")]
        public static extern int CONFIG__i32GetConfigButton2(Byte[] buffer, int cb2Value);


        /// <summary>
        /// Overloaded in the same way as GetConfigButton2: this form and the one-argument form both
        /// bind to one export name.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("w32Config.dll")]
        public static extern int CONFIG__i32GetConfigButton3(Byte[] buffer, int cb3Value);



        /// <summary>
        /// The parameter name cb3Value is shared with the button imports, but here it is simply the
        /// int that goes to the auto-shutdown setter.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("w32Config.dll")]
        public static extern int CONFIG__i32SetAutoShutdown(Byte[] buffer, int cb3Value);


        [System.Runtime.InteropServices.DllImport("w32Config.dll")]
        public static extern int CONFIG__i32SetAcoustic(Byte[] buffer);



        [System.Runtime.InteropServices.DllImport("w32Config.dll")]
        public static extern int CONFIG__i32SetEVFHeater(Byte[] buffer);


        [System.Runtime.InteropServices.DllImport("w32Config.dll")]
        public static extern int CONFIG__i32SetExternalLEDs(Byte[] buffer);


        [System.Runtime.InteropServices.DllImport("w32Config.dll")]
        public static extern int CONFIG__i32SetNTSC(Byte[] buffer);


        [System.Runtime.InteropServices.DllImport("w32Config.dll")]
        public static extern int CONFIG__i32SetPAL(Byte[] buffer);



        /// <summary>
        /// One of only a handful of setters that take an int next to the buffer. The matching
        /// query, IsEVFBrightnessAutocontrol, takes the buffer alone.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("w32Config.dll")]
        public static extern int CONFIG__i32SetEVFBrightnessAutocontrol(Byte[] buffer, int EVFBrightValue);




        /// <summary>
        /// The parameter name matches the EVF setter above, but the argument is handed to the
        /// button backlight export.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("w32Config.dll")]
        public static extern int CONFIG__i32SetButtonBacklightAutocontrol(Byte[] buffer, int EVFBrightValue);





        [System.Runtime.InteropServices.DllImport("w32Config.dll")]
        public static extern int CONFIG__i32SetInstaalert(Byte[] buffer);


        [System.Runtime.InteropServices.DllImport("w32Config.dll")]
        public static extern int CONFIG__i32GetInstaalert(Byte[] buffer);


        /// <summary>
        /// Getters and Is queries take only the buffer. The value they report can reach the caller
        /// only through the int return or through writes into that same buffer.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("w32Config.dll")]
        public static extern int CONFIG__i32IsEVFBrightnessAutocontrol(Byte[] buffer);



        [System.Runtime.InteropServices.DllImport("w32Config.dll")]
        public static extern int CONFIG__i32GetButtonBacklightAutocontrol(Byte[] buffer);

        [System.Runtime.InteropServices.DllImport("w32Config.dll")]
        public static extern int CONFIG__i32GetButtonBackLight(Byte[] buffer);


        /// <summary>
        /// Resolution is queried through three separate Is functions, one per size, each returning
        /// its own int. A caller must combine the three results itself to find which size applies.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("w32Config.dll")]
        public static extern int CONFIG__i32IsResolution240(Byte[] buffer);



        [System.Runtime.InteropServices.DllImport("w32Config.dll")]
        public static extern int CONFIG__i32IsResolution320(Byte[] buffer);



        [System.Runtime.InteropServices.DllImport("w32Config.dll")]
        public static extern int CONFIG__i32IsResolution640(Byte[] buffer);


        [System.Runtime.InteropServices.DllImport("w32Config.dll")]
        public static extern int CONFIG__i32GetConfigButton1(Byte[] buffer);


        [System.Runtime.InteropServices.DllImport("w32Config.dll")]
        public static extern int CONFIG__i32GetConfigButton2(Byte[] buffer);



        [System.Runtime.InteropServices.DllImport("w32Config.dll")]
        public static extern int CONFIG__i32GetConfigButton3(Byte[] buffer);



        [System.Runtime.InteropServices.DllImport("w32Config.dll")]
        public static extern int CONFIG__i32GetAutoShutdown(Byte[] buffer);



        [System.Runtime.InteropServices.DllImport("w32Config.dll")]
        public static extern int CONFIG__i32GetAcoustic(Byte[] buffer);

        /// <summary>
        /// The runtime passes length as a plain Int32 and never checks it against the size of
        /// either array. The caller must keep it within both arrays, because the native side has no
        /// other way to learn their sizes.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("w32Config.dll")]
        public static extern int CONFIG__i32PrimeCfg(Byte[] databuffer, Byte[] buffer, Int32 length);

        [System.Runtime.InteropServices.DllImport("w32Config.dll")]
        public static extern int CONFIG__i32GetFrameStorage(Byte[] buffer);



        [System.Runtime.InteropServices.DllImport("w32Config.dll")]
        public static extern int CONFIG__i32GetFreezeFrame(Byte[] buffer);


        /// <summary>
        /// Takes the same buffer as every other getter. If the value does not fit in an int, the
        /// native side can only deliver it by writing into that buffer.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("w32Config.dll")]
        public static extern int CONFIG__i32GetRTC(Byte[] buffer);



        [System.Runtime.InteropServices.DllImport("w32Config.dll")]
        public static extern int CONFIG__i32GetEVFHeater(Byte[] buffer);




        [System.Runtime.InteropServices.DllImport("w32Config.dll")]
        public static extern int CONFIG__i32GetWhiteHot(Byte[] buffer);



        [System.Runtime.InteropServices.DllImport("w32Config.dll")]
        public static extern int CONFIG__i32GetBlackHot(Byte[] buffer);



        [System.Runtime.InteropServices.DllImport("w32Config.dll")]
        public static extern int CONFIG__i32GetRedhot(Byte[] buffer);




        [System.Runtime.InteropServices.DllImport("w32Config.dll")]
        public static extern int CONFIG__i32GetColor1(Byte[] buffer);

        [System.Runtime.InteropServices.DllImport("w32Config.dll")]
        public static extern int CONFIG__i32GetColor2(Byte[] buffer);



        [System.Runtime.InteropServices.DllImport("w32Config.dll")]
        public static extern int CONFIG__i32GetColor3(Byte[] buffer);


        [System.Runtime.InteropServices.DllImport("w32Config.dll")]
        public static extern int CONFIG__i32GetColor4(Byte[] buffer);



        [System.Runtime.InteropServices.DllImport("w32Config.dll")]
        public static extern int CONFIG__i32GetColor5(Byte[] buffer);


        [System.Runtime.InteropServices.DllImport("w32Config.dll")]
        public static extern int CONFIG__i32GetColor1Value(Byte[] buffer);


        [System.Runtime.InteropServices.DllImport("w32Config.dll")]
        public static extern int CONFIG__i32GetColor2Value(Byte[] buffer);


        [System.Runtime.InteropServices.DllImport("w32Config.dll")]
        public static extern int CONFIG__i32GetColor3Value(Byte[] buffer);


        [System.Runtime.InteropServices.DllImport("w32Config.dll")]
        public static extern int CONFIG__i32GetColor4Value(Byte[] buffer);


        [System.Runtime.InteropServices.DllImport("w32Config.dll")]
        public static extern int CONFIG__i32GetColor5Value(Byte[] buffer);


        [System.Runtime.InteropServices.DllImport("w32Config.dll")]
        public static extern int CONFIG__i32Get2XZoom(Byte[] buffer);




        [System.Runtime.InteropServices.DllImport("w32Config.dll")]
        public static extern int CONFIG__i32Get4XZoom(Byte[] buffer);



        [System.Runtime.InteropServices.DllImport("w32Config.dll")]
        public static extern int CONFIG__i32GetVideoStorage(Byte[] buffer);


        [System.Runtime.InteropServices.DllImport("w32Config.dll")]
        public static extern int CONFIG__i32GetExternalLEDs(Byte[] buffer);


        [System.Runtime.InteropServices.DllImport("w32Config.dll")]
        public static extern int CONFIG__i32IsNTSCConfigured(Byte[] buffer);



        [System.Runtime.InteropServices.DllImport("w32Config.dll")]
        public static extern int CONFIG__i32IsPALConfigured(Byte[] buffer);



        [System.Runtime.InteropServices.DllImport("w32Config.dll")]
        public static extern int CONFIG__i32GetTemperatureRO(Byte[] buffer);



        [System.Runtime.InteropServices.DllImport("w32Config.dll")]
        public static extern int CONFIG__i32GetFFCEnable(Byte[] buffer);


        [System.Runtime.InteropServices.DllImport("w32Config.dll")]
        public static extern int CONFIG__i32GetIsotherm1Enable(Byte[] buffer);


        [System.Runtime.InteropServices.DllImport("w32Config.dll")]
        public static extern int CONFIG__i32GetIsotherm2Enable(Byte[] buffer);


        [System.Runtime.InteropServices.DllImport("w32Config.dll")]
        public static extern int CONFIG__i32GetFFCWarning(Byte[] buffer);


        [System.Runtime.InteropServices.DllImport("w32Config.dll")]
        public static extern int CONFIG__i32GetThermometerEnable(Byte[] buffer);


        [System.Runtime.InteropServices.DllImport("w32Config.dll")]
        public static extern int CONFIG__i32GetRFTxEnable(Byte[] buffer);


        [System.Runtime.InteropServices.DllImport("w32Config.dll")]
        public static extern int CONFIG__i32GetBaseChannel(Byte[] buffer);

        [System.Runtime.InteropServices.DllImport("w32Config.dll")]
        public static extern int CONFIG__i32GetTransmitChannel(Byte[] buffer);


        /// <summary>
        /// temptype is marshaled as a 32-bit int. The getter declared next returns the unit through
        /// its int result.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("w32Config.dll")]
        public static extern int CONFIG__i32SetTemeratureUnit(Byte[] buffer,int temptype);


        [System.Runtime.InteropServices.DllImport("w32Config.dll")]
        public static extern int CONFIG__i32GetTemeratureUnit(Byte[] buffer);


        /// <summary>
        /// Two caller-owned arrays and an int are passed with no lengths. The sizes the native side
        /// expects must be known to the caller, because nothing in this declaration conveys them.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("w32Config.dll")]
        public static extern int CONFIG__i32PrimePage3SysInfo(Byte[] buffer,Byte[] inputbuffer,int ival);



        /// <summary>
        /// The only import here with no arguments at all. Its result comes back as a 32-bit int,
        /// whatever the prefix in its name suggests.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("w32Config.dll")]
        public static extern int CONFIG__u8GetPID_ReadZentenoSerialNumber();


        /// <summary>
        /// The second array receives or supplies data next to the main buffer, and no length is
        /// passed. It must therefore be at least as large as the native function reads or writes,
        /// or memory past its end is touched.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("w32Config.dll")]
        public static extern int CONFIG__i32TauSerialNumber(Byte[] buffer, Byte[] bTauSerialNumber);


        [System.Runtime.InteropServices.DllImport("w32Config.dll")]
        public static extern int CONFIG__i32TauVersionNumber(Byte[] buffer, Byte[] bTauVersionNumber);



        /// <summary>
        /// Same two-array shape as the serial and version imports, with the same need for the
        /// caller to size the second array.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("w32Config.dll")]
        public static extern int CONFIG__i32ConfigurationDate(Byte[] buffer, Byte[] bConfigurationDate);


        [System.Runtime.InteropServices.DllImport("w32Config.dll")]
        public static extern int CONFIG__i32BootloaderVersion(Byte[] buffer, Byte[] bBootloaderVersion);



        /// <summary>
        /// The managed parameter name differs from the method name. Only the position of the
        /// argument matters to the native call, so the name has no effect on marshaling.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("w32Config.dll")]
        public static extern int CONFIG__i32GetAvalonSWVersion(Byte[] buffer, Byte[] bZentenoSWVersionNumber);

        [System.Runtime.InteropServices.DllImport("w32Config.dll")]
        public static extern int CONFIG__i32GetNFOV(Byte[] buffer);


        [System.Runtime.InteropServices.DllImport("w32Config.dll")]
        public static extern int CONFIG__i32GetInstAlert(Byte[] buffer);


        [System.Runtime.InteropServices.DllImport("w32Config.dll")]
        public static extern int CONFIG__i32SetNFOV(Byte[] buffer);


        [System.Runtime.InteropServices.DllImport("w32Config.dll")]
        public static extern int CONFIG__i32SetTemperatureRO(Byte[] buffer);


        /// <summary>
        /// Both SetResolution and GetResolution take only the buffer. Any resolution value must
        /// therefore already be in the buffer or come back through the int return.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("w32Config.dll")]
        public static extern int CONFIG__i32SetResolution(Byte[] buffer);

        [System.Runtime.InteropServices.DllImport("w32Config.dll")]
        public static extern int CONFIG__i32GetResolution(Byte[] buffer);




        /// <summary>
        /// Each resolution has its own setter export, mirroring the three IsResolution queries
        /// above.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("w32Config.dll")]
        public static extern int CONFIG__i32SetCameraRes240(Byte[] buffer);



        [System.Runtime.InteropServices.DllImport("w32Config.dll")]
        public static extern int CONFIG__i32SetCameraRes320(Byte[] buffer);


        [System.Runtime.InteropServices.DllImport("w32Config.dll")]
        public static extern int CONFIG__i32SetCameraRes640(Byte[] buffer);

        [System.Runtime.InteropServices.DllImport("w32Config.dll")]
        public static extern int CONFIG__i32SetInstAlert(Byte[] buffer);


        [System.Runtime.InteropServices.DllImport("w32Config.dll")]
        public static extern int CONFIG__i32SetLBatAutoShut(Byte[] buffer);


        [System.Runtime.InteropServices.DllImport("w32Config.dll")]
        public static extern int CONFIG__i32GetLBatAutoShut(Byte[] buffer);




        /// <summary>
        /// The filter window value is passed as a separate int by value. The getter below returns
        /// it through its int result.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("w32Config.dll")]
        public static extern int CONFIG__i32SetBatFilterWindowTime(Byte[] buffer, int value);


        [System.Runtime.InteropServices.DllImport("w32Config.dll")]
        public static extern int CONFIG__i32GetBatFilterWindowTime(Byte[] buffer);
        
        
        /// <summary>
        /// The values run from 1 to 53 with no gaps, and there is no member for 0. An uninitialised
        /// PIDs field or default(PIDs) therefore holds an unnamed value.
        /// </summary>
        public enum PIDs
        {
            /// <summary>
            /// Members are written in numeric order, so a new code added at the end would naturally
            /// take 54.
            /// </summary>
            USB_PID_CONFIG_CMD_MODE = 1,
            USB_PID_SOFTWARE_UPGRADE_MODE = 2,
            USB_PID_IMAGE_EXTRACTION_MODE = 3,
            USB_PID_DIAGNOSTIC_MODE = 4,
            USB_PID_RESERVEDPID1 = 5,
            USB_PID_GETFROMCAMERA_EOL = 6,
            USB_PID_SETTOCAMERA_EOL = 7,
            USB_PID_GETFROMCAMERA_USER = 8,
            USB_PID_SETTOCAMERA_USER = 9,
            USB_PID_READ_ZENTENO_SERIALNUMBER = 10,
            USB_PID_WRITE_ZENTENO_SERIALNUMBER = 11,
            USB_PID_GET_TAU_SERIAL_NUMBER = 12,
            USB_PID_GET_TAU_VERSION_NUMBER = 13,
            USB_PID_GET_TAU_PART_NUMBER = 14,
            USB_PID_GET_ZENTENO_PART_NUMBER = 15,
            USB_PID_SET_ZENTENO_PART_NUMBER = 16,
            USB_PID_RESERVEDPID2 = 17,
            USB_PID_GET_BOOTLOADER_VER = 18,
            USB_PID_GET_SW_VER = 19,
            USB_PID_SET_CONFIGURATION_DATE=20,
            USB_PID_GET_CONFIGURATION_DATE=21,
            USB_PID_READSERIALNUMBER=22,
            USB_PID_SET_BOOTLOADER_VER=23,
            USB_PID_WRITESERIALNUMBER=24,
           
            /// <summary>
            /// Several members from here on come in adjacent GET and SET pairs, with GET on the
            /// lower number, for example 29 and 30, or 49 and 50.
            /// </summary>
            USB_PID_CONFIGURATION_GET=25,
            USB_PID_CONFIGURATION_SET=26,
            USB_PID_CONFIGURATION_GET_TEMP=27,
            USB_PID_CONFIGURATION_SET_TEMP=28,
            USB_PID_CONFIGURATION_GET_EVFBRIGHT=29,
            USB_PID_CONFIGURATION_SET_EVFBRIGHT=30,
            
            USB_PID_CONFIGURATION_GET_DEFAULTVOL = 31,
            USB_PID_CONFIGURATION_SET_DEFAULTVOL = 32,
            USB_PID_CONFIGURATION_GET_BTNBRIGHT = 33,
            USB_PID_CONFIGURATION_SET_BTNBRIGHT = 34,
            USB_PID_CONFIGURATION_GET_AUTOEVFBRIGHT = 35,
            USB_PID_CONFIGURATION_SET_AUTOEVFBRIGHT = 36,
            USB_PID_CONFIGURATION_GET_AMLIHRAWVAL = 37,
            USB_PID_CONFIGURATION_GET_AUTOBTNBRIGHT = 38,
            USB_PID_CONFIGURATION_SET_AUTOBTNBRIGHT = 39,
            USB_PID_CONFIGURATION_GET_BATTLUT = 40,
            /// <summary>
            /// This member sits between the GET and SET of the same feature, 40 and 42, rather than
            /// in a pair of its own.
            /// </summary>
            USB_PID_PASS_THROUGH_MODE=41,
            USB_PID_CONFIGURATION_SET_BATTLUT=42,

            USB_PID_CONFIGURATION_GET_MAX_AMBIENT_LIGHT = 43,

            USB_PID_CONFIGURATION_SET_MAX_AMBIENT_LIGHT = 44,

            USB_PID_CONFIGURATION_RESET = 45,

            USB_PID_CONFIGURATION_START_BATTERY_LOG = 46, //Start the battery voltage log.

            USB_PID_CONFIGURATION_GET_BATTERY_LOG = 47,  //Get the battery voltage log.

            USB_PID_CONFIGURATION_ERASE_LOG = 48,  //Erase the battery log.

            USB_PID_CONFIGURATION_GET_BATFILTER_WINDOW = 49,     //Gets the filter window value.
            USB_PID_CONFIGURATION_SET_BATFILTER_WINDOW = 50,     //Sets the filter window value.

            USB_PID_CONFIGURATION_GET_5MINLBAT_SHUT = 51,     //Gets the low battery shutdown value. 
            USB_PID_CONFIGURATION_SET_5MINLBAT_SHUT = 52,     //Sets the low battery shutdown value.

            /// <summary>
            /// The last member has no trailing comma, so adding another member requires putting one
            /// after it.
            /// </summary>
            USB_PID_CONFIGURATION_GET_BAT_OFFSET = 53         //Gets the low battery offset value. 

        }
    }
}
