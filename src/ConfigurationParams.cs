/*
 * IConfigurationParams holder wrapping a cloud configuration and a reserved string.
 */
namespace GalveVel
{
    public class ConfigurationParams : IConfigurationParams
    {
        public ICloudConfig CloudConfig { get; set; }

        public string Reserved { get; set; }
    }
}
