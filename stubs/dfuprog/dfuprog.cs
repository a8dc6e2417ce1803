// Stand-in for TI's dfuprog.exe, which downloads a firmware image to a device in DFU mode.
// "dfuprog -i 0 -f FILE" writes FILE's bytes to the file "image" of the camera stand-in (the folder
// named by ZENTENO_CAMERA) when the camera is in DFU mode, and exits with 0; else it says why and
// exits with 1.
using System;
using System.IO;
using WinUSBDevice;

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

            if (Camera.Mode != "dfu")
            {
                Console.WriteLine("No DFU device found at index 0");
                return 1;
            }
            if (!File.Exists(args[file + 1]))
            {
                Console.WriteLine("Cannot open " + args[file + 1]);
                return 1;
            }

            File.WriteAllBytes(Path.Combine(Camera.Folder, "image"), File.ReadAllBytes(args[file + 1]));
            Console.WriteLine("Download complete");
            return 0;
        }
    }
}
