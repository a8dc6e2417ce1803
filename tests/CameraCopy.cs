using System;
using System.IO;
using NorvoMex;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace NorvoMex.Tests
{
    /// <summary>
    /// A temporary copy of the sample camera, named by ZENTENO_CAMERA, with a USBComm talking to it:
    /// the base of each test class, made anew for each test.
    /// </summary>
    public class CameraCopy : IDisposable
    {
        /// <summary>
        /// A fresh folder for each instance keeps one test's camera files from reaching the next;
        /// the "N" format gives 32 hex digits with no hyphens.
        /// </summary>
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "camera-" + Guid.NewGuid().ToString("N"));
        public readonly USBComm Comm;

        public CameraCopy()
        {
            Directory.CreateDirectory(Folder);
            foreach (string file in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "camera")))
                File.Copy(file, Path.Combine(Folder, Path.GetFileName(file)));
            // The variable is process-wide, which is why the assembly attribute turns off parallel
            // tests: two copies at once would overwrite each other's folder name.
            Environment.SetEnvironmentVariable("ZENTENO_CAMERA", Folder);
            Comm = new USBComm();
        }

        public string Mode
        {
            // Throws if the mode file is missing, unlike the stub's Mode, which gives null.
            get { return File.ReadAllText(Path.Combine(Folder, "mode")).Trim(); }
            set { File.WriteAllText(Path.Combine(Folder, "mode"), value); }
        }

        public void Write(string name, params byte[] data)
        {
            File.WriteAllBytes(Path.Combine(Folder, name), data);
        }

        public void Dispose()
        {
            Comm.Close_Device();
            Environment.SetEnvironmentVariable("ZENTENO_CAMERA", null);
            // Recursive, so files a test wrote into the copy, such as firmware or image, go with
            // it.
            Directory.Delete(Folder, true);
        }
    }
}
