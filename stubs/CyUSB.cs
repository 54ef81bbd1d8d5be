// Stand-in for Cypress's CyUSB.dll, the USB library through which the installer looks for an
// attached camera. Only the members MainForm calls. No camera can be attached here, so the list
// of devices is always empty.
namespace CyUSB
{
    public static class CyConst
    {
        public const byte DEVICES_CYUSB = 1;
    }

    public class USBDeviceList
    {
        public USBDeviceList(byte deviceMask)
        {
        }

        public int Count
        {
            get { return 0; }
        }
    }
}
