// Stand-in for the Windows image acquisition (WIA) device manager, which only Windows has.
// It lists the devices named in the variable QUAVEDEX_WIA_DEVICES as "id=name;id=name".
using System;
using System.Collections.Generic;

namespace WIA
{
    public class DeviceManager
    {
        public List<DeviceInfo> DeviceInfos
        {
            get
            {
                List<DeviceInfo> devices = new List<DeviceInfo>();
                string list = Environment.GetEnvironmentVariable("QUAVEDEX_WIA_DEVICES") ?? string.Empty;
                foreach (string entry in list.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    string[] parts = entry.Split(new[] { '=' }, 2);
                    devices.Add(new DeviceInfo { DeviceID = parts[0], Name = parts[parts.Length - 1] });
                }
                return devices;
            }
        }
    }

    public class DeviceInfo
    {
        public string DeviceID;
        public string Name;
    }
}
