// Stand-in for the Zenteno camera itself, kept in the folder named by ZENTENO_CAMERA (no such
// folder: no camera plugged in). The file "mode" holds bulk, dfu or passthrough; every other file
// holds the payload that the camera answers for the PID that names it. A diagnostic request (PID 4)
// is kept in the file "4" and answered with the result in the file "4-<sub-command>".
using System;
using System.Collections.Generic;
using System.IO;

namespace WinUSBDevice
{
    internal static class Camera
    {
        public const int PayloadStart = 9;
        public const int PayloadLength = 53;            // bytes 9 to 61, before the end bytes A5 5A

        private const int DiagnosticResultOffset = 7;

        // SET PID -> the GET PID that reads back what it stored
        private static readonly Dictionary<int, int> SetToGet = new Dictionary<int, int>
        {
            { 7, 6 }, { 9, 8 }, { 11, 10 }, { 16, 15 }, { 20, 21 }, { 23, 18 }, { 24, 22 },
            { 28, 27 }, { 30, 29 }, { 32, 31 }, { 36, 35 }, { 39, 38 }, { 42, 40 }, { 44, 43 }
        };

        public static string Folder
        {
            get { return Environment.GetEnvironmentVariable("ZENTENO_CAMERA"); }
        }

        public static string Mode
        {
            get
            {
                string file = FilePath("mode");
                return file != null && File.Exists(file) ? File.ReadAllText(file).Trim() : null;
            }
            set { File.WriteAllText(FilePath("mode"), value); }
        }

        public static byte[] Answer(byte[] request)
        {
            int pid = request[2];
            byte[] payload = new byte[PayloadLength];
            Array.Copy(request, PayloadStart, payload, 0, PayloadLength);

            int getPid;
            if (SetToGet.TryGetValue(pid, out getPid))
            {
                File.WriteAllBytes(FilePath(getPid.ToString()), payload);
                return payload;
            }
            if (pid == 4)
            {
                File.WriteAllBytes(FilePath("4"), payload);     // the diagnostic test last asked for
                return Lay("4-" + payload[0], payload, DiagnosticResultOffset);
            }
            if (pid == 2)
                Mode = "dfu";
            else if (pid == 41)
                Mode = "passthrough";
            else if (pid == 48)
                File.Delete(FilePath("47"));
            return Lay(pid.ToString(), new byte[PayloadLength], 0);
        }

        // Lays the bytes of the named file, where there is one, into the payload from offset on.
        private static byte[] Lay(string name, byte[] payload, int offset)
        {
            string file = FilePath(name);
            if (File.Exists(file))
            {
                byte[] data = File.ReadAllBytes(file);
                Array.Copy(data, 0, payload, offset, Math.Min(data.Length, PayloadLength - offset));
            }
            return payload;
        }

        private static string FilePath(string name)
        {
            string folder = Folder;
            return string.IsNullOrEmpty(folder) ? null : Path.Combine(folder, name);
        }
    }
}
