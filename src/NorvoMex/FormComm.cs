using System.Windows.Forms;

namespace NorvoMex
{
    /// <summary>
    /// Windows Form that hosts the WinUSB component through which USBComm talks to the camera.
    /// </summary>
    public class FormComm : Form
    {
        public WinUSBDevice.WinUSBDevice winUSBDevice_Zenteno;

        public FormComm()
        {
            winUSBDevice_Zenteno = new WinUSBDevice.WinUSBDevice();
        }
    }
}
