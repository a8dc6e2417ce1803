/*
 * Drives a firmware upgrade over USB DFU. Native functions in lmdfu.dll are loaded at run time
 * with LoadLibrary and GetProcAddress and called through Cdecl delegates, while the flashing
 * itself is done by launching dfuprog.exe from the application folder against a copy of the
 * firmware file. One UpgradeSoftware overload initialises the library and runs the tool through
 * the shell with the runas verb. The other looks for the DFU device among enumerated USB device
 * paths, runs the tool under supplied credentials, and then confirms by opening and closing device
 * 0 through the library. Both share one ProcessStartInfo and a temporary folder that is emptied
 * before and deleted after each run.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Threading;
using System.IO;
using System.Security;


namespace NorvoMex
{
    /// <summary>
    /// An instance keeps the library handle, resolved function pointers and last return codes, so
    /// eRetcode and eRetDfuCode reflect the most recent call on that instance.
    /// </summary>
    public class SWupgrade
    {

        // Delegate types to be used as parameter types on calls to dynamically bound functions defined in
        // lmdfu.h (the "unmanaged" functions). Delegates are roughly equivalent to "function pointers" in
        // C and C++. The delegates defined here look almost like the function signature (prototype) from the
        // C function, but the parameter and return types must be specified symbolically.



        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate tLMDFUErr LMDFUInit();


        /// <summary>
        /// Cdecl must match how lmdfu.dll exports each function, because a calling-convention
        /// mismatch unbalances the stack on 32-bit builds. Each delegate is only a signature; a
        /// callable instance comes from Marshal.GetDelegateForFunctionPointer applied to a
        /// GetProcAddress result.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate tLMDFUErr _LMDFUBlankCheck(IntPtr hHandle,
                                                         UInt64 ulStartAddr,
                                                         UInt64 ulLen);


        /// <summary>
        /// pcString is passed as a pointer to the array's first element, and pusStringLen is passed
        /// by reference so the callee can read the value given and write one back.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate tLMDFUErr _LMDFUDeviceASCIIStringGet(IntPtr hHandle,
                                                                       byte ucStringIndex,
                                                                       [MarshalAs(UnmanagedType.LPArray)] char[] pcString,
                                                                       ref UInt16 pusStringLen);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate tLMDFUErr _LMDFUDeviceClose(IntPtr hHandle,
                                                          bool bReset);


        /// <summary>
        /// Both ref parameters are written by the callee: the device-info struct is filled in and
        /// the opened handle stored, and SWdfu_check later passes that handle to the close
        /// function.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate tLMDFUErr _LMDFUDeviceOpen(Int32 iDeviceIndex,
                                                         ref tLMDFUDeviceInfo psDevInfo,
                                                         ref IntPtr phHandle);
                                                         

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate tLMDFUErr _LMDFUDeviceStringGet(IntPtr hHandle,
                                                              byte ucStringIndex,
                                                              UInt16 usLanguageID,
                                                              ref char pcString,
                                                              ref UInt16 pusStringLen);
        /// <summary>
        /// The image crosses as a pointer to the byte array's first element, and its length is
        /// passed separately because the array length itself is not transmitted.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate tLMDFUErr _LMDFUDownload(IntPtr hHandle,
                                                       byte[] pcDFUImage,
                                                       UInt64 ulImageLen,
                                                       bool bVerify,
                                                       bool bIgnoreIDs,
                                                       IntPtr hwndNotify);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate tLMDFUErr _LMDFUDownloadBin(IntPtr hHandle,
                                                          byte[] pcBinaryImage,
                                                          UInt64 ulImageLen,
                                                          UInt64 ulStartAddr,
                                                          bool bVerify,
                                                          IntPtr hwndNotify);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate tLMDFUErr _LMDFUErase(IntPtr hHandle,
                                                    UInt64 ulStartAddr,
                                                    UInt64 ulEraseLen,
                                                    bool bVerify,
                                                    IntPtr hwndNotify);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate tLMDFUErr _LMDFUErrorStringGet(tLMDFUErr eError);


        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate tLMDFUErr _LMDFUIsValidImage(IntPtr hHandle,
                                                           byte[] pcDFUImage,
                                                           UInt64 ulImageLen,
                                                           ref bool pbLuminaryFormat);
        /// <summary>
        /// The ref struct lets the callee write the fields in place, so the managed layout below
        /// must match the native one field for field.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate tLMDFUErr _LMDFUParamsGet(IntPtr hHandle,
                                                        [MarshalAs(UnmanagedType.Struct)] ref tLMDFUParams psParams);



        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate tLMDFUErr _LMDFUStatusGet(IntPtr hHandle,
                                                        [MarshalAs(UnmanagedType.Struct)] ref tDFUStatus pStatus);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate tLMDFUErr _LMDFUUpload(IntPtr hHandle,
                                                     byte[] pcBuffer,
                                                     UInt64 ulStartAddr,
                                                     UInt64 ulImageLen,
                                                     bool bRaw,
                                                     IntPtr hwndNotify);


        /// <summary>
        /// Zero is success and every failure is negative; the code here only ever compares results
        /// against DFU_OK.
        /// </summary>
        public enum tLMDFUErr : int
        {
            DFU_ERR_VERIFY_FAIL = -14, // image verify fail
            DFU_ERR_CANT_VERIFY =-13, // cannot upload to verify
            DFU_ERR_DNLOAD_FAIL = -12, // no download progress by device
            DFU_ERR_STALL = -11, // device stalled (bad request)
            DFU_ERR_TIMEOUT = -10, // failed to receive protocol reply
            DFU_ERR_DISCONNECTED = -9, // device disconnected
            DFU_ERR_INVALID_SIZE = -8, // invalid image size
            DFU_ERR_INVALID_ADDR = -7, // invalid start address
            DFU_ERR_INVALID_FORMAT = -6, // invalid image format
            DFU_ERR_UNSUPPORTED = -5, // unsupported command
            DFU_ERR_UNKNOWN = -4, // unknown error
            DFU_ERR_NOT_FOUND = -3, // no device found
            DFU_ERR_MEMORY = -2, // out of memory
            DFU_ERR_HANDLE = -1, // invalid device handle
            DFU_OK = 0  // success
        }
        
        private enum tDFUStatus : int
        {
            STATUS_OK = 0,
            STATUS_ERR_TARGET = 1, // File is not targeted for use by this device
            STATUS_ERR_FILE = 2, // File is for this device but fails some vendor-specific verification test
            STATUS_ERR_WRITE = 3, // Device is unable to write memory
            STATUS_ERR_ERASE = 4, // Memory erase function failed
            STATUS_ERR_CHECK_ERASED = 5, // Memory erase check failed
            STATUS_ERR_PROG = 6, // Program memory function failed
            STATUS_ERR_VERIFY = 7, // Programmed memory failed verification
            STATUS_ERR_ADDRESS = 8, // Cannot program memory due to received address that is out of range
            STATUS_ERR_NOTDONE = 9, // Received DFU_DNLOAD with wLength = 0, but device does not think it'shas all of the data yet
            STATUS_ERR_FIRMWARE = 10, // Device's firmware is corrupt. It cannot return to run-time (non-DFU) operations
            STATUS_ERR_VENDOR = 11, // iString indicates a vendor specific error
            STATUS_ERR_USBR = 12, // Device detected unexpected USB reset signaling
            STATUS_ERR_POR = 13, // Device detected unexpected power reset
            STATUS_ERR_UNKNOWN = 14, // Something went wrong, but the device does not know what it was
            STATUS_ERR_STALLEDPKT = 15, // Device stalled an unexpected request
        }
        /// <summary>
        /// Sequential layout keeps fields in declared order, so this struct lines up with the
        /// native one only while field order and types stay unchanged. CharSet.Ansi makes each char
        /// field marshal as a single byte.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct tLMDFUDeviceInfo
        {
            public UInt16 usVID;                        // USB vendor ID

            public UInt16 usPID;                        // Product ID

            public UInt16 usDevice;

            public UInt16 usDetachTimeOut;              // Bus reset timeout

            public UInt16 usTransferSize;

            public byte ucDFUAttributes;

            public byte ucManufacturerString;           // index of manufacturer string

            public byte ucProductString;                // index of product string

            public byte ucSerialString;                 // index of serial number string

            public byte ucDFUInterfaceString;           // index of DFU interface string

            

            /// <summary>
            /// I1 marshals the bool as one byte. Without it the default four-byte Win32 BOOL would
            /// be used, and every later field would be read at the wrong offset.
            /// </summary>
            [MarshalAs(UnmanagedType.I1)]
            public bool bSupportsLuminaryExtensions;    // True if device supports Luminary extensions (link registers)

            [MarshalAs(UnmanagedType.I1)]
            public bool bDFUMode;                       // True if device is currently in DFU mode

            public UInt64 ulPartNumber;                 // Part number of device

            public char cRevisionMajor;                 // Revision major (e.g. "1" for Rev 1.3)

            public char cRevisionMinor;                 // Revision minor (e.g. "3" for Rev 1.3)

        }



        /// <summary>
        /// The same layout rules apply here: reordering or retyping a field shifts the offsets the
        /// native side writes to.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct tLMDFUParams
        {
            public UInt16 usFlashBlockSize;
            public UInt16 usNumFlashBlocks;
            public UInt64 ulFlashTop;
            public UInt64 ulAppStartAddr;
        };


        /// <summary>
        /// Set only by the open and close calls in SWdfu_check; it is not touched when the DLL
        /// fails to load or initialise.
        /// </summary>
        public tLMDFUErr eRetcode;
        /// <summary>
        /// Holds the full result of SWdfu_check, including load and init failures, as recorded by
        /// ValidateSWDfu.
        /// </summary>
        public tLMDFUErr eRetDfuCode;
        /// <summary>
        /// Module handle from LoadLibrary; zero means the DLL could not be loaded.
        /// </summary>
        IntPtr hLMUSB;
        tLMDFUDeviceInfo sDevInfo;
        /// <summary>
        /// Written by the open call and passed unchanged to the close call.
        /// </summary>
        IntPtr hHandle;
        /// <summary>
        /// Raw export addresses from GetProcAddress, where zero means the export was not found.
        /// They become callable only after conversion to a delegate of matching signature.
        /// </summary>
        IntPtr pfnLMDFUInit;
        IntPtr pfnLMDFUDeviceOpen;
        IntPtr pfnLMDFUDeviceClose;
        const UInt32 INFINITE = 0xffffffff;
        static IntPtr hUSB = IntPtr.Zero;
        static IntPtr fhusb = IntPtr.Zero;

        /// <summary>
        /// LoadLibrary reports failure by returning IntPtr.Zero rather than throwing, which is why
        /// callers compare the result with IntPtr.Zero.
        /// </summary>
        [DllImport("kernel32", EntryPoint="LoadLibrary")]
        static extern IntPtr LoadLibrary(string libraryName);
 
        /// <summary>
        /// CharSet.Ansi is needed because GetProcAddress takes export names only as ANSI strings.
        /// </summary>
        [DllImport("kernel32", EntryPoint="GetProcAddress", CharSet=CharSet.Ansi)]
        static extern IntPtr GetProcAddress(IntPtr hModule,string procedureName);

        IntPtr hBreak = IntPtr.Zero;
        /// <summary>
        /// Loads lmdfu.dll and returns whatever its init function returns. DFU_ERR_NOT_FOUND means
        /// the DLL did not load, and DFU_ERR_INVALID_ADDR means the init export was not found. No
        /// device is opened here.
        /// </summary>
        public tLMDFUErr dfu_check()
        {
            hLMUSB = LoadLibrary("lmdfu.dll");
            if (IntPtr.Zero != hLMUSB)
            {
                pfnLMDFUInit = GetProcAddress(hLMUSB, "LMDFUInit");
                pfnLMDFUDeviceOpen = GetProcAddress(hLMUSB, "LMDFUDeviceOpen");
                if (IntPtr.Zero == pfnLMDFUInit)
                {
                    return tLMDFUErr.DFU_ERR_INVALID_ADDR;
                }
                LMDFUInit _LMDFUInit = (LMDFUInit)Marshal.GetDelegateForFunctionPointer(pfnLMDFUInit, typeof(LMDFUInit));
                return _LMDFUInit();
            }
            return tLMDFUErr.DFU_ERR_NOT_FOUND;
        }


        /// <summary>
        /// Device_Present compares this against upper-cased device paths, so it must stay upper
        /// case.
        /// </summary>
        public const string STELLARIS_DFU_DEVICEID = "VID_1CBE&PID_00FF";
        private DeviceManagement MyDeviceManagement = new DeviceManagement();

        /// <summary>
        /// Returns true when any enumerated path, once upper-cased, contains device_id. device_id
        /// itself is not upper-cased, so a lower-case argument never matches. Enumeration
        /// exceptions are shown in a message box and reported as false.
        /// </summary>
        public bool Device_Present(string device_id)
        {
            // The array has 50 slots and is passed by reference; the loop reads only the first
            // NumberOfDevices entries.
            string[] DevicePathNames = new string[50];

            try
            {
                int NumberOfDevices = GetDevicePathNames(ref DevicePathNames);
                for (int i = 0; i < NumberOfDevices; i++)
                {
                    if (DevicePathNames[i].ToUpper().Contains(device_id))
                        return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Camera DFU detection", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
        }

        /// <summary>
        /// Hands the fixed GUID and the array to DeviceManagement.FindDeviceFromGuid and returns
        /// its result, which Device_Present treats as the count of filled entries.
        /// </summary>
        internal int GetDevicePathNames( ref string[] DevicePathNames)
        {
            Guid MyGuid = new Guid("A5DCBF10-6530-11D2-901F-00C04FB951ED");
            return MyDeviceManagement.FindDeviceFromGuid(MyGuid, ref DevicePathNames);
        }


        /// <summary>
        /// Always 0, the same number that is passed to dfuprog.exe as -i 0.
        /// </summary>
        int iDevIndex=0;

        /// <summary>
        /// The steps run in order: load the DLL, resolve the exports, init, open device iDevIndex,
        /// then close it with bReset true only if the open succeeded. The first failing step's code
        /// is returned; for example, if init is OK but open returns DFU_ERR_NOT_FOUND, that code is
        /// returned and close is never called.
        /// </summary>
        internal tLMDFUErr SWdfu_check()
        {
            hLMUSB = LoadLibrary("lmdfu.dll");
            if (IntPtr.Zero != hLMUSB)
            {
                pfnLMDFUInit = GetProcAddress(hLMUSB, "LMDFUInit");
                pfnLMDFUDeviceOpen = GetProcAddress(hLMUSB, "LMDFUDeviceOpen");
                pfnLMDFUDeviceClose = GetProcAddress(hLMUSB, "LMDFUDeviceClose");
                if (IntPtr.Zero == pfnLMDFUInit || IntPtr.Zero==pfnLMDFUDeviceOpen)
                {
                    return tLMDFUErr.DFU_ERR_INVALID_ADDR;
                }

                LMDFUInit _LMDFUInit = (LMDFUInit)Marshal.GetDelegateForFunctionPointer(pfnLMDFUInit, typeof(LMDFUInit));
                tLMDFUErr dfuret = _LMDFUInit();
                if (tLMDFUErr.DFU_OK == dfuret)
                {
                    _LMDFUDeviceOpen _LMDFUDeviceOpen = (_LMDFUDeviceOpen)Marshal.GetDelegateForFunctionPointer(pfnLMDFUDeviceOpen, typeof(_LMDFUDeviceOpen));
                    eRetcode = _LMDFUDeviceOpen(iDevIndex, ref sDevInfo, ref hHandle);

                    dfuret = eRetcode;

                    if (tLMDFUErr.DFU_OK == dfuret)
                    {
                        _LMDFUDeviceClose _LMDFUDeviceClose = (_LMDFUDeviceClose)Marshal.GetDelegateForFunctionPointer(pfnLMDFUDeviceClose, typeof(_LMDFUDeviceClose));
                        eRetcode = _LMDFUDeviceClose(hHandle, true);

                        dfuret = eRetcode;
                    }

                    return dfuret;
                }
                return dfuret;
            }
            return tLMDFUErr.DFU_ERR_NOT_FOUND;
        }
        /// <summary>
        /// True only when every step of SWdfu_check returned DFU_OK; the detailed code remains in
        /// eRetDfuCode.
        /// </summary>
        public  bool ValidateSWDfu()
        {
            eRetDfuCode = SWdfu_check();
            return eRetDfuCode == tLMDFUErr.DFU_OK;
        }

        /// <summary>
        /// Both overloads write into this same instance, so values set by an earlier call, such as
        /// UserName and Password, remain unless a later call overwrites them.
        /// </summary>
        System.Diagnostics.ProcessStartInfo proc = new System.Diagnostics.ProcessStartInfo();
        System.Diagnostics.Process process = null;
        object str=0;
        /// <summary>
        /// Returns false on each failure it reports. True means every step ran without an
        /// exception: the tool's exit code is not read, and the polling loop may end before the
        /// tool exits.
        /// </summary>
        public bool UpgradeSoftware(string strFilepath)
        {
            const string tempDownloadpath = "C:\\ZentenoDffuffiles";
            
            try
            {
                tLMDFUErr retStatus;

                // Emptying the folder first means the copy starts clean. An IOException here, such
                // as a file still held open, aborts the upgrade before anything runs.
                if (Directory.Exists(tempDownloadpath) == true)
                {
                    try
                    {
                        string[] filePaths = Directory.GetFiles(tempDownloadpath);
                        foreach (string filePath in filePaths)
                            File.Delete(filePath);
                        Directory.Delete(tempDownloadpath, true);
                    }
                    catch (IOException ioexp)
                    {
                        MessageBox.Show(ioexp.Message, "Camera Firmware Download", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return false;
                    }
                }

                // Only the library's init is checked on this path; no device presence is tested
                // before the tool runs.
                retStatus = dfu_check();

                if (retStatus != tLMDFUErr.DFU_OK)
                {
                    MessageBox.Show("DFU mode check Failed!", "Camera Firmware Download", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }

                // The pause and the modal box leave time for the driver installation described in
                // the message; execution blocks until the user presses OK.
                Thread.Sleep(2000);
                MessageBox.Show("DFU(Device Firmware Upgrade) Mode entered. Press OK to continue. \r\n\r\nNOTE: If this is the first time upgrading Firmware on this PC, DFU drivers \r\nmight be installing. Let driver installation complete before pressing OK.", "DFU(Device Firmware Upgrade) Mode");

                // STring manupulation for Directory and FileName
                string sFilename = Path.GetFileName(strFilepath);
                // For D:\fw\cam.dfu, sFilename is cam.dfu and sSourceDirectory is D:\fw, so source
                // rebuilds the same path and destination is cam.dfu inside tempDownloadpath.
                string sSourceDirectory = Path.GetDirectoryName(strFilepath);

                string source = Path.Combine(sSourceDirectory, sFilename);
                string destination = Path.Combine(tempDownloadpath, sFilename);
                if (!Directory.Exists(tempDownloadpath))
                    Directory.CreateDirectory(tempDownloadpath);
                // A read-only or locked source surfaces here as an exception, which the outer
                // catch matches by its message text.
                File.Copy(source, destination, true);


                proc.CreateNoWindow = true;
                // UseShellExecute must be true for the runas verb to take effect and request
                // elevation. Under the shell, CreateNoWindow is ignored and only WindowStyle
                // applies.
                proc.UseShellExecute = true;
                proc.WindowStyle = ProcessWindowStyle.Hidden;
                proc.FileName = Application.StartupPath + "\\dfuprog.exe";
                proc.Verb = "runas";
                
                // The path is quoted so that spaces in it survive, and the tool receives -i 0
                // followed by -f and the copied file.
                proc.Arguments = " -i 0 -f \"" + destination + "\"";
                try
                {
                    process = System.Diagnostics.Process.Start(proc);
                    // Waits at most 20 seconds; if the tool is still running, the method moves on
                    // after sleeping a further 3 seconds.
                    process.WaitForExit(20000);
                    Thread.Sleep(3000);
                }
                catch (Exception e)
                {
                    MessageBox.Show(e.Message, "Camera Firmware Download", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }
                // Polls HasExited up to 5,000,000 times with no delay. On exit it deletes the temp
                // folder and stops; if the tool is still running after the last pass, the folder
                // is left behind and the method still returns true.
                for (int i = 0; i < 5000000; i++)
                {
                    if (process != null)
                    {
                        if (process.HasExited == true)
                        {
                            if (Directory.Exists(tempDownloadpath) == true)
                            {
                                try
                                {
                                    Directory.Delete(tempDownloadpath, true);
                                }
                                catch (IOException ioexp)
                                {
                                    // A cleanup failure is only shown to the user and does not
                                    // change the result.
                                    MessageBox.Show(ioexp.Message, "Camera Software Download", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                }
                            }
                            break;
                        }

                    }
                }
            }
            catch (Exception e)
            {
                // Failures are told apart only by exception message text, so these checks depend
                // on that exact wording. Any other exception returns false without a message.
                if (e.Message.Contains("denied"))
                {
                    MessageBox.Show("Please ensure that the firmware file is not Read only", "Camera Software Download", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }
                if (e.Message.Contains("Index and length must refer to a location within the string."))
                {
                    MessageBox.Show("Please ensure that the firmware file is a valid .dfu file. For example zenteno_xx.xx.xx.dfu file", "Camera Software Download", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }
                return false;
            }
            finally
            {

            }

            return true;
        }
        
        /// <summary>
        /// Follows the same flow as the other overload, with three differences. It checks device
        /// presence by path instead of initialising the library, runs the tool under the given
        /// account, and returns ValidateSWDfu's result instead of true.
        /// </summary>
        public bool UpgradeSoftware(string strFilepath, string admin_account_name, string admin_password)
        {
            const string tempDownloadpath = "C:\\ZentenoDffuffiles";

            try
            {
                bool status;
                if (Directory.Exists(tempDownloadpath) == true)
                {
                    try
                    {
                        string[] filePaths = Directory.GetFiles(tempDownloadpath);
                        foreach (string filePath in filePaths)
                            File.Delete(filePath);
                        Directory.Delete(tempDownloadpath, true);
                    }
                    catch (IOException ioexp)
                    {
                        MessageBox.Show(ioexp.Message, "Camera Firmware Download", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return false;
                    }
                }

                // No confirmation box is shown on this path; copying starts as soon as the device
                // path is found.
                status = Device_Present(STELLARIS_DFU_DEVICEID);
                
                if (status == false)
                {
                    MessageBox.Show("DFU mode check Failed!", "Camera Firmware Download", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }

                // STring manupulation for Directory and FileName
                string sFilename = Path.GetFileName(strFilepath);
                // This changes the attributes of the user's own source file, not only the copy.
                File.SetAttributes(strFilepath, FileAttributes.Normal); //to avoid the unauthorized access
                string sSourceDirectory = Path.GetDirectoryName(strFilepath);

                string source = Path.Combine(sSourceDirectory, sFilename);
                string destination = Path.Combine(tempDownloadpath, sFilename);
                if (!Directory.Exists(tempDownloadpath))
                    Directory.CreateDirectory(tempDownloadpath);
                File.Copy(source, destination, true);


                proc.CreateNoWindow = true;
                // UseShellExecute must be false when UserName and Password are set, or
                // Process.Start throws. With it false, the runas verb is ignored and the tool
                // starts directly under the given account.
                proc.UseShellExecute = false;
                proc.WindowStyle = ProcessWindowStyle.Hidden;
                proc.FileName = Application.StartupPath + "\\dfuprog.exe";
                proc.Verb = "runas";

                proc.Arguments = " -i 0 -f \"" + destination + "\"";
                proc.UserName = admin_account_name;
                // ProcessStartInfo.Password accepts only a SecureString, so the password is
                // appended one character at a time; an empty admin_password gives an empty
                // password.
                proc.Password = new SecureString();
                foreach (char c in admin_password)
                {
                    proc.Password.AppendChar(c);
                }

                try
                {
                    // The wait cursor is reset on both the success path and the failure path.
                    Cursor.Current = Cursors.WaitCursor;
                    process = System.Diagnostics.Process.Start(proc);
                    process.WaitForExit(20000);
                    Thread.Sleep(3000);
                    Cursor.Current = Cursors.Default;
                }
                catch (Exception e)
                {
                    Cursor.Current = Cursors.Default;
                    MessageBox.Show(e.Message, "Camera Firmware Download", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }
                // Uses the same bounded poll as the other overload, so the folder is removed only
                // if the tool exits within the loop.
                for (int i = 0; i < 5000000; i++)
                {
                    if (process != null)
                    {
                        if (process.HasExited == true)
                        {
                            if (Directory.Exists(tempDownloadpath) == true)
                            {
                                try
                                {
                                    Directory.Delete(tempDownloadpath, true);
                                }
                                catch (IOException ioexp)
                                {
                                    MessageBox.Show(ioexp.Message, "Camera Firmware Download", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                }
                            }
                            break;
                        }

                    }
                }
                // Success here means the device could be opened and closed through lmdfu.dll after
                // flashing, not just that the tool ran.
                return ValidateSWDfu();

            }
            catch (Exception e)
            {
                // Both message checks are tested independently, and the method then falls through
                // to return false.
                if (e.Message.Contains("denied"))
                    MessageBox.Show("Please ensure that the firmware file is not Read only", "Camera Firmware Download", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                if (e.Message.Contains("Index and length must refer to a location within the string."))
                    MessageBox.Show("Please ensure that the firmware file is a valid .dfu file. For example zenteno_xx.xx.xx.dfu file", "Camera Firmware Download", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
               
            }
            finally
            {

            }

            return false;
        }

    }
}
