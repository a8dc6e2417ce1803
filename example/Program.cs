using System;
using NorvoMex;
using NorvoMex.FirmwareDLLs;

namespace Example
{
    /// <summary>
    /// Tells whether the camera is attached and, if so, its software version.
    /// </summary>
    class Program
    {
        static void Main()
        {
            USBComm comm = new USBComm();
            bool attached = comm.USB_Attached();
            Console.WriteLine("Camera attached: " + attached);
            if (attached)
                Console.WriteLine("Software version: " + comm.GetCamera_Info(ConfigFeatures_Info.PIDs.USB_PID_GET_SW_VER, 8));
            comm.Close_Device();
        }
    }
}
