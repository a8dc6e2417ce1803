// Stand-in for TI's dfuprog.exe, which downloads a firmware image to a device in DFU mode.
// "dfuprog -i 0 -f FILE" writes FILE's bytes to the file "image" of the camera stand-in (the folder
// named by ZENTENO_CAMERA) when the camera is in DFU mode, and exits with 0; else it says why and
// exits with 1.
using System;
using System.IO;

namespace dfuprog
{
    class Program
    {
        static int Main(string[] args)
        {
            int index = Array.IndexOf(args, "-i");
            int file = Array.IndexOf(args, "-f");
            if (index < 0 || file < 0 || file + 1 >= args.Length || index + 1 >= args.Length || args[index + 1] != "0")
            {
                Console.WriteLine("Usage: dfuprog -i 0 -f FILE");
                return 1;
            }

            string camera = Environment.GetEnvironmentVariable("ZENTENO_CAMERA");
            string mode = string.IsNullOrEmpty(camera) ? null : Path.Combine(camera, "mode");
            if (mode == null || !File.Exists(mode) || File.ReadAllText(mode).Trim() != "dfu")
            {
                Console.WriteLine("No DFU device found at index 0");
                return 1;
            }
            if (!File.Exists(args[file + 1]))
            {
                Console.WriteLine("Cannot open " + args[file + 1]);
                return 1;
            }

            File.WriteAllBytes(Path.Combine(camera, "image"), File.ReadAllBytes(args[file + 1]));
            Console.WriteLine("Download complete");
            return 0;
        }
    }
}
