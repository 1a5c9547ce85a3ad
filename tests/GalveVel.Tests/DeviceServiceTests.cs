/*
 * Checks the shared device service itself: start-up configuration passed to the library, device
 * arrival and removal, device information and button input events. The id 0 in Stub.Get holds
 * library-wide values rather than a device's state. Stub.FirstScan records the devices present
 * when the service started, and Stub.Start restarts the service after a test shuts it down.
 */
using System;
using System.Linq;
using Xunit;

namespace GalveVel.Tests
{
    public class DeviceServiceTests
    {
        [Fact]
        public void StartHandsAppIdAndCloudConfigToTheLibraryAndUninitializeStopsEvents()
        {
            var service = Stub.Service;
            // Start must pass the app id, the network block flag, URLs, proxy and reserved field
            // on to the library, read back here from its library-wide state.
            Assert.Equal("softphone-tests", Stub.Get(0, "appid"));
            Assert.Equal("0", Stub.Get(0, "blocknetwork"));
            Assert.Equal("http://localhost/capabilities", Stub.Get(0, "capabilitiesurl"));
            Assert.Equal("http://localhost/firmware", Stub.Get(0, "firmwareurl"));
            Assert.Equal("localhost:3128", Stub.Get(0, "proxy"));
            Assert.Equal("none", Stub.Get(0, "reserved"));
            Assert.Equal("galvevel-stand-in 1.0.0", service.SdkVersion);

            var added = new Recorder<DeviceAddedEventArgs>();
            service.DeviceAdded += added.Add;
            // After Uninitialize, a newly attached device raises no DeviceAdded event within 300
            // ms.
            service.Uninitialize();
            Stub.Run("attach 9 name=Late");
            Assert.Null(added.Wait(e => e.Device.DeviceId == 9, 300));
            // The late device is detached and the service restarted, so later tests find the usual
            // state.
            Stub.Run("detach 9");
            Stub.Start();
        }

        [Fact]
        public void DevicesArriveThroughTheScanAndLaterPlugsAndLeave()
        {
            Assert.Equal("Headset", Stub.FirstScan.Wait(e => e.Device.DeviceId == 1).Device.Name);
            Assert.Equal("Speaker", Stub.FirstScan.Wait(e => e.Device.DeviceId == 2).Device.Name);
            var added = new Recorder<DeviceAddedEventArgs>();
            var removed = new Recorder<DeviceRemovedEventArgs>();
            Stub.Service.DeviceAdded += added.Add;
            Stub.Service.DeviceRemoved += removed.Add;

            var device = Stub.Attach(3, "name=Camera");
            Assert.Equal("Camera", added.Wait(e => e.Device.DeviceId == 3).Device.Name);
            var all = Stub.Service.GetAllAvailableDevices();
            // Other tests attach devices with higher ids to the same service, so only ids up to 3
            // are compared.
            Assert.Equal(new[] { 1, 2, 3 }, all.Select(d => d.DeviceId).Where(id => id <= 3).OrderBy(id => id));
            // The attached count must match the number of available devices.
            Assert.Equal(all.Count, Stub.Service.GetAttachedIxmerenDeviceNumber());
            Assert.True(device.IsDeviceAttached());

            Stub.Run("detach 3");
            // Detaching raises DeviceRemoved, clears IsDeviceAttached and drops the device from
            // the list.
            Assert.NotNull(removed.Wait(e => e.DeviceId == 3));
            Assert.False(device.IsDeviceAttached());
            Assert.DoesNotContain(Stub.Service.GetAllAvailableDevices(), d => d.DeviceId == 3);
        }

        [Fact]
        public void DeviceInformationComesBackAsDescribed()
        {
            var device = Stub.Attach(4, "name=Dock pid=12 vid=6993 serial=SN4 variant=EU dongle=Dongle1 bt=1 update=1 error=3"
                + " usbpath=/dev/usb4 parent=USB\\ROOT fw=1.2.3 features=1006,1010 image=/img/dock.png region=R2 url=http://localhost/support");
            Assert.Equal(("Dock", 12, 6993, "SN4", "EU"), (device.Name, device.ProductId, device.VendorId, device.SerialNumber, device.VariantType));
            Assert.True(device.IsDongleDevice);
            Assert.Equal("Dongle1", device.DongleName);
            // bt=1 gives a Bluetooth connection, error=3 maps to NetworkError and update=1 sets
            // firmware update mode.
            Assert.Equal(DeviceConnectionType.BT, device.DeviceConnectionType);
            Assert.True(device.IsInFirmwareUpdateMode);
            Assert.Equal(ErrorStatusDef.NetworkError, device.ErrorStatus);
            Assert.Equal(("/dev/usb4", "USB\\ROOT"), (device.UsbDevicePath, device.ParentInstanceId));
            Assert.Equal("1.2.3", device.FirmwareVersion);
            Assert.True(device.IsFeatureSupported(DeviceFeature.FeaBattery));
            Assert.False(device.IsFeatureSupported(DeviceFeature.FeaReboot));
            // Feature codes 1006 and 1010 come back as FeaBattery and FeaBusyLight, in list order.
            Assert.Equal(new[] { DeviceFeature.FeaBattery, DeviceFeature.FeaBusyLight }, device.GetSupportedFeatures());
            Assert.Equal("/img/dock.png", device.GetDeviceImagePath());
            Assert.Equal("R2", device.GetRegionVersion());
            Assert.Equal("http://localhost/support", device.GetSupportUrl());

            var bare = Stub.Attach(5, "name=Bare");
            Assert.Equal(string.Empty, bare.FirmwareVersion);
            Assert.False(bare.IsDongleDevice);
            Assert.Equal(DeviceConnectionType.USB, bare.DeviceConnectionType);
            // With no keys given, the firmware version is empty, the connection is USB and the
            // feature list is null.
            Assert.Null(bare.GetSupportedFeatures());
        }

        [Fact]
        public void ButtonPressesArriveRawAndTranslated()
        {
            var raw = new Recorder<RawButtonInputEventArgs>();
            var translated = new Recorder<TranslatedButtonInputEventArgs>();
            var withCid = new Recorder<TranslatedButtonInputWithCidEventArgs>();
            Stub.Service.RawButtonInput += raw.Add;
            Stub.Service.TranslatedButtonInput += translated.Add;
            Stub.Service.TranslatedButtonInputWithCidEventInput += withCid.Add;
            Stub.Attach(6, "name=Keys");

            // One press must produce three events: raw usage page 11 and usage 47, its translation
            // to Mute, and the same with call id 77.
            Stub.Run("button 6 11 47 2 1 77");
            var r = raw.Wait(e => e.DeviceId == 6);
            Assert.Equal((11, 47, true), (r.UsagePage, r.Usage, r.Value));
            var t = translated.Wait(e => e.DeviceId == 6);
            Assert.Equal((HidInputDef.Mute, true), (t.ButtonId, t.Value));
            var c = withCid.Wait(e => e.DeviceId == 6);
            Assert.Equal((77, HidInputDef.Mute, true), (c.CallId, c.ButtonId, c.Value));

            Stub.Run("button 6 11 32 1 0");
            Assert.False(translated.Wait(e => e.DeviceId == 6 && e.ButtonId == HidInputDef.OffHook).Value);
            // A press without a call id raises the translated event but no with-Cid event within
            // 300 ms.
            Assert.Null(withCid.Wait(e => e.DeviceId == 6 && e.ButtonId == HidInputDef.OffHook, 300));

            // The flag for standard HID events is read back from the service after each change.
            Stub.Service.SetStdHIDEventsFromIxmerenDevices(true);
            Assert.True(Stub.Service.IsStdHIDEventsFromIxmerenDevicesEnabled);
            Stub.Service.SetStdHIDEventsFromIxmerenDevices(false);
            Assert.False(Stub.Service.IsStdHIDEventsFromIxmerenDevicesEnabled);
        }
    }
}
