/*
 * Drives Bluetooth pairing and remote MMI features of simulated devices, checking the results
 * through the SDK's device objects and the stub's stored state. Stub.Attach creates a device from
 * key=value text, Stub.Run feeds scripted device events, and Stub.Get reads back what the SDK
 * wrote. Recorder collects events from the shared service, and Wait returns the first match or
 * null once its timeout passes. Each test uses its own device ids, and every Wait filters by
 * DeviceId, because all tests share one service.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace GalveVel.Tests
{
    public class BluetoothAndMmiTests
    {
        /// <summary>
        /// Projects the device names in list order, so assertions can compare both membership and
        /// order as plain arrays.
        /// </summary>
        private static string[] Names(List<IBluetoothDevice> devices) => devices.Select(d => d.Name).ToArray();

        [Fact]
        public void BluetoothDevicesAreFoundPairedConnectedAndCleared()
        {
            // Each following "bt" line adds a remote device with a six-byte colon-separated MAC, a
            // name and state flags; Laptop is only "paired", so it should stay out of scan
            // results.
            var device = Stub.Attach(40, "name=Bt features=1004");
            Stub.Run("bt 40 aa:bb:cc:dd:ee:01 Phone found");
            Stub.Run("bt 40 aa:bb:cc:dd:ee:02 Tablet found connected");
            Stub.Run("bt 40 aa:bb:cc:dd:ee:03 Laptop paired");
            // The recorder is subscribed before ScanNewDevices so the scan's events cannot be
            // raised before anyone listens.
            var lists = new Recorder<BluetoothPairingListEventArgs>();
            Stub.Service.BluetoothPairingList += lists.Add;

            Assert.Equal(ReturnCodeDef.Return_OK, device.SetBTDiscoverable());
            Assert.Equal("1", Stub.Get(40, "discoverable"));
            Assert.Equal(ReturnCodeDef.Return_OK, device.ScanNewDevices());
            // A scan raises a SearchResult event carrying the devices found and later a
            // SearchComplete event; the predicate picks the first of these for device 40.
            var found = lists.Wait(e => e.DeviceId == 40 && e.SearchStatus == DeviceSearchStatus.SearchResult).AvailableDevices;
            // Only the "found" entries appear, in the order they were added, so the paired-only
            // Laptop is left out.
            Assert.Equal(new[] { "Phone", "Tablet" }, Names(found));
            // The MAC text aa:bb:cc:dd:ee:01 comes back as six raw bytes in the same order.
            Assert.Equal(new byte[] { 0xaa, 0xbb, 0xcc, 0xdd, 0xee, 0x01 }, found[0].BluetoothAddress);
            Assert.Equal(new[] { false, true }, found.Select(d => d.IsConnected));
            // The completion event carries an empty list; the results arrive only in the
            // SearchResult event.
            Assert.Empty(lists.Wait(e => e.DeviceId == 40 && e.SearchStatus == DeviceSearchStatus.SearchComplete).AvailableDevices);
            Assert.Equal(ReturnCodeDef.Return_OK, device.StopBTScan());
            Assert.Equal("0", Stub.Get(40, "scanning"));
            // The search list still holds the scan results after the scan has been stopped.
            Assert.Equal(new[] { "Phone", "Tablet" }, Names(device.GetSearchDeviceList()));

            var phone = found[0].BluetoothAddress;
            // Connecting Phone by its scanned address also pairs it, so it then leads the paired
            // list ahead of Laptop.
            Assert.Equal(ReturnCodeDef.Return_OK, device.ConnectNewDevice(phone));
            Assert.True(device.IsPairedListSupported());
            var paired = device.GetPairedList();
            Assert.Equal(new[] { "Phone", "Laptop" }, Names(paired));
            Assert.Equal(new[] { true, false }, paired.Select(d => d.IsConnected));
            Assert.Equal("Phone", device.GetConnectedBTDeviceName());
            Assert.Equal(ReturnCodeDef.Return_OK, device.DisConnectPairedDevice(phone));
            Assert.Null(device.GetConnectedBTDeviceName());
            Assert.Equal(ReturnCodeDef.Return_OK, device.ConnectPairedDevice(paired[1].BluetoothAddress));
            Assert.Equal("Laptop", device.GetConnectedBTDeviceName());
            // DisconnectBTDevice and ConnectBTDevice take no address; in this sequence the
            // reconnect brings back Phone, not Laptop, which was the last one connected.
            Assert.Equal(ReturnCodeDef.Return_OK, device.DisconnectBTDevice());
            Assert.Null(device.GetConnectedBTDeviceName());
            Assert.Equal(ReturnCodeDef.Return_OK, device.ConnectBTDevice());
            Assert.Equal("Phone", device.GetConnectedBTDeviceName());

            // Clearing one paired address leaves the others in place, while ClearPairedList
            // removes them all.
            Assert.Equal(ReturnCodeDef.Return_OK, device.ClearPairedDevice(phone));
            Assert.Equal(new[] { "Laptop" }, Names(device.GetPairedList()));
            Assert.Equal(ReturnCodeDef.Return_OK, device.ClearPairedList());
            Assert.Empty(device.GetPairedList());

            Assert.Equal(ReturnCodeDef.Return_OK, device.SetAutoConnecting(true));
            Assert.True(device.GetAutoConnecting());
            Assert.Equal(ReturnCodeDef.Return_OK, device.SetMediaAudioStatus(true));
            Assert.True(device.GetMediaAudioStatus());
            Assert.Equal(ReturnCodeDef.Return_OK, device.SetMediaAudioStatus(false));
            Assert.False(device.GetMediaAudioStatus());
        }

        [Fact]
        public void AMacOfFiveBytesIsRefusedByTheSdk()
        {
            var device = Stub.Attach(42, "name=Bt features=1004");
            Stub.Run("bt 42 aa:bb:cc:dd:ee:00 Phone paired connected");
            // Five bytes instead of six: each address-taking call must refuse it with
            // Return_ParameterFail rather than act on it.
            var mac = new byte[] { 0xaa, 0xbb, 0xcc, 0xdd, 0xee };
            Assert.Equal(ReturnCodeDef.Return_ParameterFail, device.ConnectNewDevice(mac));
            Assert.Equal(ReturnCodeDef.Return_ParameterFail, device.ConnectPairedDevice(mac));
            Assert.Equal(ReturnCodeDef.Return_ParameterFail, device.DisConnectPairedDevice(mac));
            Assert.Equal(ReturnCodeDef.Return_ParameterFail, device.ClearPairedDevice(mac));
            // The refused calls leave the existing Phone connection untouched.
            Assert.Equal("Phone", device.GetConnectedBTDeviceName());
        }

        [Fact]
        public void RemoteMmiIsDecodedFocusedPressedAndLit()
        {
            var device = Stub.Attach(41, "name=Mmi features=1005");
            // Each "mmi" line adds one remote MMI configuration with a type code, three numeric
            // fields and colour letters; the assertions below show how the SDK decodes them, with
            // "rg" becoming red and green, and "b" becoming blue.
            Stub.Run("mmi 41 4 3 6 3 rg");
            Stub.Run("mmi 41 1 0 1 0 b");
            var presses = new Recorder<RemoteMmiEventArgs>();
            Stub.Service.RemoteMmiInput += presses.Add;

            var configurations = device.GetRemoteMmiConfigurations();
            var mute = configurations[0];
            Assert.Equal((4, "MMI_TYPE_MUTE"), (mute.Type, mute.Name));
            // The dictionaries expose their keys and values in ascending order, so two set entries
            // yield two items, such as keys 1 and 2.
            Assert.Equal(new[] { 1, 2 }, mute.RemoteMmiInputs.Keys);
            Assert.Equal(new[] { "MMI_PRIORITY_LOW", "MMI_PRIORITY_HIGH" }, mute.RemoteMmiPriority.Values);
            Assert.Equal(new[] { 2, 4 }, mute.RemoteMmiSequence.Keys);
            Assert.Equal(new[] { "red", "green" }, mute.RemoteMmiOutputs);
            var phone = configurations[1];
            // A configuration whose fields hold no set entries still yields one NONE or OFF entry,
            // not an empty dictionary.
            Assert.Equal(new[] { "MMI_ACTION_NONE" }, phone.RemoteMmiInputs.Values);
            Assert.Equal(new[] { "MMI_PRIORITY_NONE" }, phone.RemoteMmiPriority.Values);
            Assert.Equal(new[] { "MMI_LED_SEQUENCE_OFF" }, phone.RemoteMmiSequence.Values);
            Assert.Equal(new[] { "blue" }, phone.RemoteMmiOutputs);

            var actions = new List<RemoteMmiInput> { RemoteMmiInput.MMI_ACTION_CLICK, RemoteMmiInput.MMI_ACTION_DBCLICK };
            // Focus is requested for two actions; the press codes below show that click is 1 and
            // double click is 2, so the stored focus value is 1 + 2 = 3.
            Assert.Equal(ReturnCodeDef.Return_OK, device.GetRemoteMmiFocus(RemoteMmiType.MMI_TYPE_MUTE, actions, RemoteMmiPriority.MMI_PRIORITY_HIGH));
            Assert.Equal("3", Stub.Get(41, "mmifocus.4"));
            Assert.True(device.IsRemoteMmiInFocus(RemoteMmiType.MMI_TYPE_MUTE));
            Stub.Run("mmipress 41 4 2");
            Assert.Equal(RemoteMmiType.MMI_TYPE_MUTE, presses.Wait(e => e.DeviceId == 41 && e.Action == RemoteMmiInput.MMI_ACTION_DBCLICK).Type);

            Assert.Equal(ReturnCodeDef.Return_OK, device.ReleaseRemoteMmiFocus(RemoteMmiType.MMI_TYPE_MUTE));
            Assert.False(device.IsRemoteMmiInFocus(RemoteMmiType.MMI_TYPE_MUTE));
            Stub.Run("mmipress 41 4 1");
            // After the release, a click on the same type raises no event, so Wait times out after
            // 300 ms and returns null.
            Assert.Null(presses.Wait(e => e.DeviceId == 41 && e.Action == RemoteMmiInput.MMI_ACTION_CLICK, 300));

            var output = new RemoteMmiActionOutputInfo { Red = 255, Green = 16, Blue = 0, Sequence = RemoteMmiSequence.MMI_LED_SEQUENCE_SLOW };
            Assert.Equal(ReturnCodeDef.Return_OK, device.SetRemoteMmiAction(RemoteMmiType.MMI_TYPE_MUTE, output));
            // Colour and sequence are stored as "red,green,blue,sequence", with the slow LED
            // sequence written as 4.
            Assert.Equal("255,16,0,4", Stub.Get(41, "mmi.4"));
            // TEAMS was never focused on this device, so it reports false.
            Assert.False(device.IsRemoteMmiInFocus(RemoteMmiType.MMI_TYPE_TEAMS));
        }
    }
}
