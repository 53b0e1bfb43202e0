using System.Collections.Generic;

namespace LibWIA
{
    /// <summary>
    /// The imaging devices that the Windows image acquisition service knows.
    /// </summary>
    public static class WIAInterface
    {
        public static List<DeviceInformation> AvailableDevices
        {
            get
            {
                List<DeviceInformation> devices = new List<DeviceInformation>();
                foreach (WIA.DeviceInfo info in new WIA.DeviceManager().DeviceInfos)
                {
                    devices.Add(new DeviceInformation { ID = info.DeviceID, Name = info.Name });
                }
                return devices;
            }
        }
    }

    /// <summary>
    /// One imaging device; the scanner combo shows its name.
    /// </summary>
    public class DeviceInformation
    {
        public string ID;
        public string Name;

        public override string ToString()
        {
            return Name;
        }
    }
}
