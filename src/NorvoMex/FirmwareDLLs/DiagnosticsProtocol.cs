/*
 * Declares P/Invoke entry points into the native w32Config.dll for a set of hardware diagnostics.
 * Callers can start individual tests (power rail, heater, switches, ADC, display and button
 * brightness, tone, volume and several IIC buses), read back their status, and stop a test. Every
 * function takes one byte array and returns an int. The class holds no state and enforces no order
 * between the calls.
 */
using System.Runtime.InteropServices;

namespace NorvoMex.FirmwareDLLs
{
    /// <summary>
    /// All members are static externs bound on their first call. If w32Config.dll cannot be loaded
    /// at that point the runtime throws DllNotFoundException, and a missing export throws
    /// EntryPointNotFoundException.
    /// </summary>
    public class DiagnosticsProtocol
    {
        ////////////////////////////////////////////////////////////////
        // W32 Zenteno 
        ////////////////////////////////////////////////////////////////
        // Diagnostics
        ////////////////////////////////////////////////////////////////
        [DllImport("w32Config.dll")]
        public static extern int CONFIG__i32DiagStopTest(byte[] buffer);

        /// <summary>
        /// The byte array goes across as a pointer to its first element and stays pinned for the
        /// call, so bytes the DLL writes into it are visible to the caller afterwards. No length is
        /// passed, so the caller must size the array for whatever the function reads or writes.
        /// </summary>
        [DllImport("w32Config.dll")]
        public static extern int CONFIG__i32Test5VRail(byte[] buffer);

        [DllImport("w32Config.dll")]
        public static extern int CONFIG__i32Get5VRailSts(byte[] buffer);

        [DllImport("w32Config.dll")]
        public static extern int CONFIG__i32TestHeaterOnOff(byte[] buffer);

        [DllImport("w32Config.dll")]
        public static extern int CONFIG__i32GetHeaterOnOffTestSts(byte[] buffer);

        /// <summary>
        /// Switches 1 to 4 each have three separate entries, W, R and Sts, and the IIC tests
        /// further down repeat that pattern; nothing in this class ties the three calls together.
        /// </summary>
        [DllImport("w32Config.dll")]
        public static extern int CONFIG__i32TestSwitch1W(byte[] buffer);

        [DllImport("w32Config.dll")]
        public static extern int CONFIG__i32TestSwitch1R(byte[] buffer);

        [DllImport("w32Config.dll")]
        public static extern int CONFIG__i32GetSwitch1TestSts(byte[] buffer);

        [DllImport("w32Config.dll")]
        public static extern int CONFIG__i32TestSwitch2W(byte[] buffer);

        [DllImport("w32Config.dll")]
        public static extern int CONFIG__i32TestSwitch2R(byte[] buffer);

        [DllImport("w32Config.dll")]
        public static extern int CONFIG__i32GetSwitch2TestSts(byte[] buffer);

        [DllImport("w32Config.dll")]
        public static extern int CONFIG__i32TestSwitch3W(byte[] buffer);

        [DllImport("w32Config.dll")]
        public static extern int CONFIG__i32TestSwitch3R(byte[] buffer);

        [DllImport("w32Config.dll")]
        public static extern int CONFIG__i32GetSwitch3TestSts(byte[] buffer);

        [DllImport("w32Config.dll")]
        public static extern int CONFIG__i32TestSwitch4W(byte[] buffer);

        [DllImport("w32Config.dll")]
        public static extern int CONFIG__i32TestSwitch4R(byte[] buffer);

        [DllImport("w32Config.dll")]
        public static extern int CONFIG__i32GetSwitch4TestSts(byte[] buffer);

        [DllImport("w32Config.dll")]
        public static extern int CONFIG__i32TestADC(byte[] buffer);

        /// <summary>
        /// The text after CONFIG__ must match the DLL export exactly, doubled Get included, or the
        /// first call fails with EntryPointNotFoundException.
        /// </summary>
        [DllImport("w32Config.dll")]
        public static extern int CONFIG__i32GetADCGetRawVal(byte[] buffer);

        [DllImport("w32Config.dll")]
        public static extern int CONFIG__i32TestTAU(byte[] buffer);

        [DllImport("w32Config.dll")]
        public static extern int CONFIG__i32TAUTestSts(byte[] buffer);

        [DllImport("w32Config.dll")]
        public static extern int CONFIG__i32TestEVFBright(byte[] buffer);

        [DllImport("w32Config.dll")]
        public static extern int CONFIG__i32EVFBrightTestSts(byte[] buffer);

        [DllImport("w32Config.dll")]
        public static extern int CONFIG__i32TestBTNBright(byte[] buffer);

        [DllImport("w32Config.dll")]
        public static extern int CONFIG__i32BTNBrightTestSts(byte[] buffer);

        [DllImport("w32Config.dll")]
        public static extern int CONFIG__i32TestTone(byte[] buffer);

        [DllImport("w32Config.dll")]
        public static extern int CONFIG__i32TestToneSts(byte[] buffer);

        [DllImport("w32Config.dll")]
        public static extern int CONFIG__i32TestVol(byte[] buffer);

        [DllImport("w32Config.dll")]
        public static extern int CONFIG__i32TestVolSts(byte[] buffer);

        /// <summary>
        /// As with every entry here, the int result is handed back unchanged; this class neither
        /// checks it nor throws on it.
        /// </summary>
        [DllImport("w32Config.dll")]
        public static extern int CONFIG__i32TestEVFIICW(byte[] buffer);

        [DllImport("w32Config.dll")]
        public static extern int CONFIG__i32TestEVFIICR(byte[] buffer);

        [DllImport("w32Config.dll")]
        public static extern int CONFIG__i32EVFIICSts(byte[] buffer);

        [DllImport("w32Config.dll")]
        public static extern int CONFIG__i32TestAMLIIICW(byte[] buffer);

        [DllImport("w32Config.dll")]
        public static extern int CONFIG__i32TestAMLIIICR(byte[] buffer);

        [DllImport("w32Config.dll")]
        public static extern int CONFIG__i32AMLIIICSts(byte[] buffer);

        [DllImport("w32Config.dll")]
        public static extern int CONFIG__i32TestTempIICW(byte[] buffer);

        [DllImport("w32Config.dll")]
        public static extern int CONFIG__i32TestTempIICR(byte[] buffer);

        [DllImport("w32Config.dll")]
        public static extern int CONFIG__i32TempIICSts(byte[] buffer);

    }
}
