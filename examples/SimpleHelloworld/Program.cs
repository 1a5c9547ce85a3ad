/*
 * Configures a service factory with an app id and a cloud configuration, then creates the device
 * service. It prints device add and remove events and blocks until the first scan ends or ten
 * seconds pass. Then it prints the SDK version and each available device with its ids, connection,
 * firmware and features, and uninitializes the service.
 */
using System;
using System.Threading;
using GalveVel;

namespace SimpleHelloworld
{
    /// <summary>
    /// The SDK's start, as a softphone makes it: set up, wait for the first scan, list the devices.
    /// </summary>
    class Program
    {
        static void Main()
        {
            var factory = new ServiceFactory();
            factory.SetAppId("SimpleHelloworld");
            factory.SetConfigurationParameters(new ConfigurationParams
            {
                CloudConfig = new CloudConfig()
            });

            IDeviceService deviceService = factory.CreateDeviceService();
            // The FirstScanDone handler sets this, so Main can block until the first scan
            // finishes.
            var scanDone = new ManualResetEventSlim();
            deviceService.DeviceAdded += (sender, e) => Console.WriteLine($"Device added: {e.Device.DeviceId} {e.Device.Name}");
            deviceService.DeviceRemoved += (sender, e) => Console.WriteLine($"Device removed: {e.DeviceId}");
            deviceService.FirstScanDone += (sender, e) =>
            {
                Console.WriteLine("First scan done");
                scanDone.Set();
            };
            // On timeout the program still goes on and lists whatever devices are available.
            if (!scanDone.Wait(TimeSpan.FromSeconds(10)))
            {
                Console.WriteLine("No first scan came within 10 seconds");
            }

            Console.WriteLine($"SDK version: {deviceService.SdkVersion}");
            foreach (IDevice device in deviceService.GetAllAvailableDevices())
            {
                Console.WriteLine($"{device.DeviceId}: {device.Name}, vendor {device.VendorId:X4}, product {device.ProductId:X4}, "
                    + $"serial {device.SerialNumber}, {device.DeviceConnectionType}, firmware {device.FirmwareVersion}");
                // A null feature list prints as an empty list.
                Console.WriteLine($"    features: {string.Join(", ", device.GetSupportedFeatures() ?? new DeviceFeature[0])}");
            }

            deviceService.Uninitialize();
        }
    }
}
