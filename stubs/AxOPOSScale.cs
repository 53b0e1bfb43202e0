// Stand-in for the OPOS scale control, a device that this machine lacks. The weight in grams comes
// from the variable QUAVEDEX_SCALE_WEIGHT; ZeroScale makes the present weight read as zero.
using System;

namespace AxOposScale_CCO
{
    public class AxOPOSScale
    {
        private static int zero;

        public int ResultCode { get; private set; }

        public bool DeviceEnabled { get; set; }

        public bool AsyncMode { get; set; }

        private static int Load
        {
            get { return int.Parse(Environment.GetEnvironmentVariable("QUAVEDEX_SCALE_WEIGHT") ?? "0"); }
        }

        public int Open(string deviceName)
        {
            ResultCode = 0;
            return ResultCode;
        }

        public int ClaimDevice(int timeout)
        {
            return ResultCode;
        }

        public int ReadWeight(out int weight, int timeout)
        {
            weight = Load - zero;
            return ResultCode;
        }

        public int ZeroScale()
        {
            zero = Load;
            return ResultCode;
        }

        public int Close()
        {
            return ResultCode;
        }
    }
}
