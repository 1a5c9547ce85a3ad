/*
 * ICloudConfig holder: a block-all-network flag, capability and firmware base URLs, and a proxy
 * string.
 */
namespace GalveVel
{
    public class CloudConfig : ICloudConfig
    {
        public bool BlockAllNetworkAccess { get; set; }

        public string BaseUrlCapabilities { get; set; }

        public string BaseUrlFirmware { get; set; }

        public string Proxy { get; set; }
    }
}
