/*
 * Declares a bridge from managed code to the native library w32Config.dll, one static extern
 * method per exported CONFIG__ function, and keeps no state between calls. Each setter passes a
 * caller-owned byte buffer plus one int value, and each getter passes only a byte buffer. All of
 * them hand back the native int result unchanged. The runtime loads the library on the first call
 * to any member, so a missing library or export shows up then as DllNotFoundException or
 * EntryPointNotFoundException, not when the program starts.
 */
namespace NorvoMex.FirmwareDLLs
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Every member is static, so the class needs no instance. Each EntryPoint string names the
    /// native export, so a C# method can be renamed without effect as long as its EntryPoint string
    /// stays exact. The default calling convention applies, which on 32-bit Windows means the
    /// exports must be stdcall.
    /// </summary>
    public class ConfigParameterProtocol
    {
        /// <summary>
        /// The int argument is named BattLevel1Value here but is passed through unchanged like
        /// every other setter value. The byte array is passed to native code as a pointer to its
        /// first element with no length, so the caller must size it for whatever the native side
        /// reads or writes.
        /// </summary>
        [DllImport("w32Config.dll", EntryPoint = "CONFIG__i32SetMaximumAmbientLight")]
        public static extern int CONFIG__i32SetMaximumAmbientLight(byte[] databuffer, int BattLevel1Value);

        /// <summary>
        /// Reads back the value stored by the matching setter above. As with every getter here, the
        /// only argument is the buffer, and the int result comes straight from native code with no
        /// managed check.
        /// </summary>
        [DllImport("w32Config.dll", EntryPoint = "CONFIG__i32GetMaximumAmbientLight")]
        public static extern int CONFIG__i32GetMaximumAmbientLight(byte[] buffer);




        /// <summary>
        /// Four numbered battery levels, a low-battery value and a shutdown value form six setters.
        /// Each has a getter of the same suffix further down, and each follows the same
        /// buffer-plus-value pattern.
        /// </summary>
        [DllImport("w32Config.dll", EntryPoint = "CONFIG__i32SetBATLevel1")]
        public static extern int CONFIG__i32SetBATLevel1(byte[] databuffer, int BattLevel1Value);

        [DllImport("w32Config.dll", EntryPoint = "CONFIG__i32SetBATLevel2")]
        public static extern int CONFIG__i32SetBATLevel2(byte[] databuffer, int BattLevel2Value);

        [DllImport("w32Config.dll", EntryPoint = "CONFIG__i32SetBATLevel3")]
        public static extern int CONFIG__i32SetBATLevel3(byte[] databuffer, int BattLevel3Value);

        [DllImport("w32Config.dll", EntryPoint = "CONFIG__i32SetBATLevel4")]
        public static extern int CONFIG__i32SetBATLevel4(byte[] databuffer, int BattLevel4Value);

        [DllImport("w32Config.dll", EntryPoint = "CONFIG__i32SetBATLowBat")]
        public static extern int CONFIG__i32SetBATLowBat(byte[] databuffer, int LowBattValue);

        [DllImport("w32Config.dll", EntryPoint = "CONFIG__i32SetBATShutDown")]
        public static extern int CONFIG__i32SetBATShutDown(byte[] databuffer, int BattAutoShutdownValue);


        /// <summary>
        /// These six getters mirror the six battery setters above in the same order. A call such as
        /// CONFIG__i32GetBATLevel1(buf) returns whatever int the native export yields for that
        /// buffer.
        /// </summary>
        [DllImport("w32Config.dll", EntryPoint = "CONFIG__i32GetBATLevel1")]
        public static extern int CONFIG__i32GetBATLevel1(byte[] buffer);

        [DllImport("w32Config.dll", EntryPoint = "CONFIG__i32GetBATLevel2")]
        public static extern int CONFIG__i32GetBATLevel2(byte[] buffer);

        [DllImport("w32Config.dll", EntryPoint = "CONFIG__i32GetBATLevel3")]
        public static extern int CONFIG__i32GetBATLevel3(byte[] buffer);

        [DllImport("w32Config.dll", EntryPoint = "CONFIG__i32GetBATLevel4")]
        public static extern int CONFIG__i32GetBATLevel4(byte[] buffer);

        [DllImport("w32Config.dll", EntryPoint = "CONFIG__i32GetBATLowBat")]
        public static extern int CONFIG__i32GetBATLowBat(byte[] buffer);

        [DllImport("w32Config.dll", EntryPoint = "CONFIG__i32GetBATShutDown")]
        public static extern int CONFIG__i32GetBATShutDown(byte[] buffer);



        /// <summary>
        /// Two temperature thresholds and two heater values are set here. Their four getters follow
        /// directly after in the same order.
        /// </summary>
        [DllImport("w32Config.dll", EntryPoint = "CONFIG__i32SetTemperatureHighWarning")]
        public static extern int CONFIG__i32SetTemperatureHighWarning(byte[] databuffer, int tempWarning);

        [DllImport("w32Config.dll", EntryPoint = "CONFIG__i32SetTemperatureHighShutdown")]
        public static extern int CONFIG__i32SetTemperatureHighShutdown(byte[] databuffer, int tempShutdown);

        [DllImport("w32Config.dll", EntryPoint = "CONFIG__i32SetHeaterOn")]
        public static extern int CONFIG__i32SetHeaterOn(byte[] databuffer, int tempHeaterOn);

        [DllImport("w32Config.dll", EntryPoint = "CONFIG__i32SetHeaterOff")]
        public static extern int CONFIG__i32SetHeaterOff(byte[] databuffer, int tempHeaterOff);


        /// <summary>
        /// The names and order match the four temperature and heater setters above one for one, so
        /// changes to one group should be made to the other as well.
        /// </summary>
        [DllImport("w32Config.dll", EntryPoint = "CONFIG__i32GetTemperatureHighWarning")]
        public static extern int CONFIG__i32GetTemperatureHighWarning(byte[] buffer);

        [DllImport("w32Config.dll", EntryPoint = "CONFIG__i32GetTemperatureHighShutdown")]
        public static extern int CONFIG__i32GetTemperatureHighShutdown(byte[] buffer);

        [DllImport("w32Config.dll", EntryPoint = "CONFIG__i32GetHeaterOn")]
        public static extern int CONFIG__i32GetHeaterOn(byte[] buffer);

        [DllImport("w32Config.dll", EntryPoint = "CONFIG__i32GetHeaterOff")]
        public static extern int CONFIG__i32GetHeaterOff(byte[] buffer);


        /// <summary>
        /// Five numbered EVFBRIGHTLVL setters, 1 through 5. This group has one level more than the
        /// Auto EVF and Auto BTN groups further down, which stop at 4.
        /// </summary>
        [DllImport("w32Config.dll", EntryPoint = "CONFIG__i32SetEVFBRIGHTLVL1")]
        public static extern int CONFIG__i32SetEVFBRIGHTLVL1(byte[] databuffer, int EVFBrightnessL1);

        [DllImport("w32Config.dll", EntryPoint = "CONFIG__i32SetEVFBRIGHTLVL2")]
        public static extern int CONFIG__i32SetEVFBRIGHTLVL2(byte[] databuffer, int EVFBrightnessL2);

        [DllImport("w32Config.dll", EntryPoint = "CONFIG__i32SetEVFBRIGHTLVL3")]
        public static extern int CONFIG__i32SetEVFBRIGHTLVL3(byte[] databuffer, int EVFBrightnessL3);

        [DllImport("w32Config.dll", EntryPoint = "CONFIG__i32SetEVFBRIGHTLVL4")]
        public static extern int CONFIG__i32SetEVFBRIGHTLVL4(byte[] databuffer, int EVFBrightnessL4);

        [DllImport("w32Config.dll", EntryPoint = "CONFIG__i32SetEVFBRIGHTLVL5")]
        public static extern int CONFIG__i32SetEVFBRIGHTLVL5(byte[] databuffer, int EVFBrightnessL5);

        /// <summary>
        /// Getters for EVFBRIGHTLVL1 through 5, matching the setters above by number.
        /// </summary>
        [DllImport("w32Config.dll", EntryPoint = "CONFIG__i32GetEVFBRIGHTLVL1")]
        public static extern int CONFIG__i32GetEVFBRIGHTLVL1(byte[] buffer);

        [DllImport("w32Config.dll", EntryPoint = "CONFIG__i32GetEVFBRIGHTLVL2")]
        public static extern int CONFIG__i32GetEVFBRIGHTLVL2(byte[] buffer);

        [DllImport("w32Config.dll", EntryPoint = "CONFIG__i32GetEVFBRIGHTLVL3")]
        public static extern int CONFIG__i32GetEVFBRIGHTLVL3(byte[] buffer);

        [DllImport("w32Config.dll", EntryPoint = "CONFIG__i32GetEVFBRIGHTLVL4")]
        public static extern int CONFIG__i32GetEVFBRIGHTLVL4(byte[] buffer);

        [DllImport("w32Config.dll", EntryPoint = "CONFIG__i32GetEVFBRIGHTLVL5")]
        public static extern int CONFIG__i32GetEVFBRIGHTLVL5(byte[] buffer);


        /// <summary>
        /// Two unrelated single settings share this block. Each takes the same buffer-plus-int form
        /// as the other setters.
        /// </summary>
        [DllImport("w32Config.dll", EntryPoint = "CONFIG__i32SetAutoShutDownTime")]
        public static extern int CONFIG__i32SetAutoShutDownTime(byte[] databuffer, int AutoShutdownParam);

        [DllImport("w32Config.dll", EntryPoint = "CONFIG__i32SetDefaultVolumeLvl")]
        public static extern int CONFIG__i32SetDefaultVolumeLvl(byte[] databuffer, int DefaultVolumeParam);


        /// <summary>
        /// These getters pair with CONFIG__i32SetAutoShutDownTime and
        /// CONFIG__i32SetDefaultVolumeLvl in the same order.
        /// </summary>
        [DllImport("w32Config.dll", EntryPoint = "CONFIG__i32GetAutoShutDownTime")]
        public static extern int CONFIG__i32GetAutoShutDownTime(byte[] buffer);

        [DllImport("w32Config.dll", EntryPoint = "CONFIG__i32GetDefaultVolumeLvl")]
        public static extern int CONFIG__i32GetDefaultVolumeLvl(byte[] buffer);

        /// <summary>
        /// Four Auto EVF brightness setters. They are distinct exports from the five plain
        /// EVFBRIGHTLVL setters, so one group cannot stand in for the other.
        /// </summary>
        [DllImport("w32Config.dll", EntryPoint = "CONFIG__i32SetAutoEVFBRIGHTLVL1")]
        public static extern int CONFIG__i32SetAutoEVFBRIGHTLVL1(byte[] databuffer, int AutoEVFBrightL1);

        [DllImport("w32Config.dll", EntryPoint = "CONFIG__i32SetAutoEVFBRIGHTLVL2")]
        public static extern int CONFIG__i32SetAutoEVFBRIGHTLVL2(byte[] databuffer, int AutoEVFBrightL2);

        [DllImport("w32Config.dll", EntryPoint = "CONFIG__i32SetAutoEVFBRIGHTLVL3")]
        public static extern int CONFIG__i32SetAutoEVFBRIGHTLVL3(byte[] databuffer, int AutoEVFBrightL3);

        [DllImport("w32Config.dll", EntryPoint = "CONFIG__i32SetAutoEVFBRIGHTLVL4")]
        public static extern int CONFIG__i32SetAutoEVFBRIGHTLVL4(byte[] databuffer, int AutoEVFBrightL4);


        /// <summary>
        /// Getters for AutoEVFBRIGHTLVL1 through 4, matching the setters above by number.
        /// </summary>
        [DllImport("w32Config.dll", EntryPoint = "CONFIG__i32GetAutoEVFBRIGHTLVL1")]
        public static extern int CONFIG__i32GetAutoEVFBRIGHTLVL1(byte[] buffer);

        [DllImport("w32Config.dll", EntryPoint = "CONFIG__i32GetAutoEVFBRIGHTLVL2")]
        public static extern int CONFIG__i32GetAutoEVFBRIGHTLVL2(byte[] buffer);

        [DllImport("w32Config.dll", EntryPoint = "CONFIG__i32GetAutoEVFBRIGHTLVL3")]
        public static extern int CONFIG__i32GetAutoEVFBRIGHTLVL3(byte[] buffer);

        [DllImport("w32Config.dll", EntryPoint = "CONFIG__i32GetAutoEVFBRIGHTLVL4")]
        public static extern int CONFIG__i32GetAutoEVFBRIGHTLVL4(byte[] buffer);


        /// <summary>
        /// Four Auto BTN brightness setters, using the same numbering as the Auto EVF group.
        /// </summary>
        [DllImport("w32Config.dll", EntryPoint = "CONFIG__i32SetAutoBTNBRIGHTLVL1")]
        public static extern int CONFIG__i32SetAutoBTNBRIGHTLVL1(byte[] databuffer, int AutoBtnBrightL1);

        [DllImport("w32Config.dll", EntryPoint = "CONFIG__i32SetAutoBTNBRIGHTLVL2")]
        public static extern int CONFIG__i32SetAutoBTNBRIGHTLVL2(byte[] databuffer, int AutoBtnBrightL2);

        [DllImport("w32Config.dll", EntryPoint = "CONFIG__i32SetAutoBTNBRIGHTLVL3")]
        public static extern int CONFIG__i32SetAutoBTNBRIGHTLVL3(byte[] databuffer, int AutoBtnBrightL3);

        [DllImport("w32Config.dll", EntryPoint = "CONFIG__i32SetAutoBTNBRIGHTLVL4")]
        public static extern int CONFIG__i32SetAutoBTNBRIGHTLVL4(byte[] databuffer, int AutoBtnBrightL4);


        /// <summary>
        /// Getters for AutoBTNBRIGHTLVL1 through 4, in the same order as their setters.
        /// </summary>
        [DllImport("w32Config.dll", EntryPoint = "CONFIG__i32GetAutoBTNBRIGHTLVL1")]
        public static extern int CONFIG__i32GetAutoBTNBRIGHTLVL1(byte[] buffer);

        [DllImport("w32Config.dll", EntryPoint = "CONFIG__i32GetAutoBTNBRIGHTLVL2")]
        public static extern int CONFIG__i32GetAutoBTNBRIGHTLVL2(byte[] buffer);

        [DllImport("w32Config.dll", EntryPoint = "CONFIG__i32GetAutoBTNBRIGHTLVL3")]
        public static extern int CONFIG__i32GetAutoBTNBRIGHTLVL3(byte[] buffer);

        [DllImport("w32Config.dll", EntryPoint = "CONFIG__i32GetAutoBTNBRIGHTLVL4")]
        public static extern int CONFIG__i32GetAutoBTNBRIGHTLVL4(byte[] buffer);


        /// <summary>
        /// The AMLILVL group has getters only, levels 1 through 4, and this class declares no
        /// setter for it. Like the other getters, each passes just the buffer and returns the
        /// native int.
        /// </summary>
        [DllImport("w32Config.dll", EntryPoint = "CONFIG__i32GetAMLILVL1")]
        public static extern int CONFIG__i32GetAMLILVL1(byte[] buffer);

        [DllImport("w32Config.dll", EntryPoint = "CONFIG__i32GetAMLILVL2")]
        public static extern int CONFIG__i32GetAMLILVL2(byte[] buffer);

        [DllImport("w32Config.dll", EntryPoint = "CONFIG__i32GetAMLILVL3")]
        public static extern int CONFIG__i32GetAMLILVL3(byte[] buffer);

        /// <summary>
        /// This is the last declared export. Any new native function needs its own DllImport line
        /// here whose EntryPoint matches the export name exactly.
        /// </summary>
        [DllImport("w32Config.dll", EntryPoint = "CONFIG__i32GetAMLILVL4")]
        public static extern int CONFIG__i32GetAMLILVL4(byte[] buffer);



    }
}
