/*
 * Interface storing minimum version strings per platform. A default-implemented property picks the
 * one that matches the current device.
 */
using System;
using Galralio.Core.Common;

namespace Galralio.Core.Models
{
    public interface IMinAppVersion
    {
        public string MinVersionIos { get; set; }
        public string MinVersionAndroid { get; set; }
        public string MinVersionHuawei { get; set; }

        public string MinVersion
        {
            get
            {
                string res = null;
                // Huawei is tested first because it is also Android, and the manufacturer match
                // ignores case. An Android device from "HUAWEI" gets MinVersionHuawei, while any
                // platform other than Android or iOS yields null.
                if (HProvider.Shared.DevicePlatform == HDevicePlatform.Android &&
                    HProvider.Shared.DeviceManufacturer.Equals("huawei", StringComparison.CurrentCultureIgnoreCase))
                    res = MinVersionHuawei;
                else if (HProvider.Shared.DevicePlatform == HDevicePlatform.Android)
                    res = MinVersionAndroid;
                else if (HProvider.Shared.DevicePlatform == HDevicePlatform.iOS)
                    res = MinVersionIos;

                return res;
            }
        }
    }
}
