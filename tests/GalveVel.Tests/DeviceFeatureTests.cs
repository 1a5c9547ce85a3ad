/*
 * Exercises per-device features through the SDK: battery, busylight, audio modes, audio export,
 * ringtones and contacts. A simulated device is attached with key=value options that set its
 * starting state; the SDK's calls are checked through return values, Stub.Get and change events
 * raised on the shared service. A device attached without those options shows the default or
 * unsupported answers.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using Xunit;

namespace GalveVel.Tests
{
    public class DeviceFeatureTests
    {
        [Fact]
        public void BatteryIsReadAndItsChangesArrive()
        {
            // The battery option holds level, charging and low flags, so 80,1,0 is read as 80
            // percent, charging and not low.
            var device = Stub.Attach(30, "name=Battery features=1006 battery=80,1,0");
            var updates = new Recorder<BatteryStatusUpdateEventArgs>();
            Stub.Service.BatteryStatusUpdateInput += updates.Add;

            Assert.Equal(ReturnCodeDef.Return_OK, device.GetBatteryStatus(out int level, out bool charging, out bool low));
            Assert.Equal((80, true, false), (level, charging, low));
            // The scripted update 15 0 1 must arrive as 15 percent, not charging and low.
            Stub.Run("battery 30 15 0 1");
            var update = updates.Wait(e => e.DeviceId == 30);
            Assert.Equal((15, false, true), (update.LevelInPercent, update.Charging, update.BatteryLow));
        }

        [Fact]
        public void BusylightIsSetReadBackAndReported()
        {
            var device = Stub.Attach(31, "name=Light features=1010 busylight=0");
            var updates = new Recorder<BusylightEventArgs>();
            Stub.Service.BusylightUpdateInput += updates.Add;

            Assert.True(device.IsBusylightSupported());
            // Setting the status updates the value read back and also raises an update event.
            Assert.Equal(ReturnCodeDef.Return_OK, device.SetBusylightStatus(UsbBusylight.BUSYLIGHT_TALKING));
            Assert.Equal(UsbBusylight.BUSYLIGHT_TALKING, device.GetBusylightStatus());
            Assert.Equal(UsbBusylight.BUSYLIGHT_TALKING, updates.Wait(e => e.DeviceId == 31).Status);

            // A device with no busylight state key reports no support and an UNKNOWN status, even
            // though its feature list is the same as above.
            var plain = Stub.Attach(32, "name=Plain features=1010");
            Assert.False(plain.IsBusylightSupported());
            Assert.Equal(UsbBusylight.BUSYLIGHT_UNKNOWN, plain.GetBusylightStatus());
        }

        [Fact]
        public void AudioModesAreSetAndReadBack()
        {
            var device = Stub.Attach(33, "name=Audio equalizer=0 wizard=0 audiomode=0 dect=1");
            Assert.True(device.IsEqualizerSupported());
            Assert.Equal(ReturnCodeDef.Return_OK, device.SetEqualizerMode(EqualizerMode.Equalizer_Treble));
            Assert.Equal(EqualizerMode.Equalizer_Treble, device.GetEqualizerMode());
            Assert.True(device.IsWizardModeSupported());
            Assert.Equal(ReturnCodeDef.Return_OK, device.SetWizardMode(WizardModes.Normal_Wizard));
            Assert.Equal(WizardModes.Normal_Wizard, device.GetWizardMode());
            Assert.True(device.IsAudioModeSupported());
            Assert.Equal(ReturnCodeDef.Return_OK, device.ChangeAudioMode(AudioMode.AM_HEADSET));
            // The headset audio mode is stored as 1.
            Assert.Equal("1", Stub.Get(33, "audiomode"));
            Assert.True(device.HasDectInDocked());

            var plain = Stub.Attach(34, "name=Plain");
            Assert.False(plain.IsEqualizerSupported());
            // Without these keys the device returns Normal, No_Wizard and no DECT dock instead of
            // failing.
            Assert.Equal(EqualizerMode.Equalizer_Normal, plain.GetEqualizerMode());
            Assert.Equal(WizardModes.No_Wizard, plain.GetWizardMode());
            Assert.False(plain.HasDectInDocked());
        }

        [Fact]
        public void AudioExportStartsIntoAFileAndStops()
        {
            var device = Stub.Attach(35, "name=Export features=1011");
            var path = Path.Combine(Path.GetTempPath(), "galvevel-audio-35.wav");
            // The file is deleted first so that File.Exists below proves StartExportAudio created
            // it.
            File.Delete(path);

            Assert.Equal(ReturnCodeDef.Return_OK, device.StartExportAudio(path));
            Assert.True(File.Exists(path));
            Assert.Equal(path, Stub.Get(35, "exportaudio"));
            Assert.Equal(ReturnCodeDef.Return_OK, device.StopExportAudio());
            // Stopping the export clears the stored path.
            Assert.Null(Stub.Get(35, "exportaudio"));
        }

        [Fact]
        public void RingtoneIsUploadedAndPlayed()
        {
            var device = Stub.Attach(36, "name=Ring features=1008,1009");
            var path = Path.Combine(Path.GetTempPath(), "galvevel-ring-36.wav");
            // A small file is written so the uploaded path points to an existing file.
            File.WriteAllText(path, "RIFF");

            Assert.True(device.IsUploadRingtoneSupported());
            Assert.Equal(ReturnCodeDef.Return_OK, device.UploadRingtone(path));
            Assert.Equal(path, Stub.Get(36, "ringtone"));
            Assert.Equal(ReturnCodeDef.Return_OK, device.PlayRingtone(2));
            Assert.Equal("2", Stub.Get(36, "playing"));
        }

        [Fact]
        public void ContactsReachTheDevice()
        {
            var device = Stub.Attach(37, "name=Phone features=1007,1017");
            var sync = new Recorder<SyncContactEventArgs>();
            Stub.Service.SyncContactInput += sync.Add;

            var contacts = new List<ContactInfo> { new ContactInfo { Name = "Ana", Number = "101" }, new ContactInfo { Name = "Ben", Number = "102" } };
            Assert.Equal(ReturnCodeDef.Return_OK, device.SetContactInfoList(contacts));
            Assert.Equal("Ana:101;Ben:102", Stub.Get(37, "contacts"));
            Assert.Equal(ReturnCodeDef.Return_OK, device.SetCurrentTalkContact(contacts[1]));
            Assert.Equal("Ben:102", Stub.Get(37, "talk"));
            // A null contact is refused and the earlier talk contact stays stored.
            Assert.Equal(ReturnCodeDef.Return_ParameterFail, device.SetCurrentTalkContact(null));
            Assert.Equal("Ben:102", Stub.Get(37, "talk"));
            Assert.Equal(ReturnCodeDef.Return_OK, device.SetContactInfoList(new List<ContactInfo>()));
            // An empty list is stored as an empty string, not removed.
            Assert.Equal(string.Empty, Stub.Get(37, "contacts"));

            Stub.Run("synccontacts 37");
            Assert.NotNull(sync.Wait(e => e.DeviceId == 37));
            var data = new[]
            {
                new YL_ContactData { strName = "Ana", strCompany = "Acme", strOfficeNumber = "101", strMobileNumber = "555", strOthers = "" },
                new YL_ContactData { strName = "Ben", strCompany = "Acme", strOfficeNumber = "102" }
            };
            // The contacts are laid out one after another in unmanaged memory at SizeOf strides,
            // as SyncContactList expects an array pointer and a count.
            int size = Marshal.SizeOf<YL_ContactData>();
            IntPtr array = Marshal.AllocHGlobal(size * data.Length);
            for (int i = 0; i < data.Length; i++)
                Marshal.StructureToPtr(data[i], array + i * size, false);
            device.SyncContactList(new ContactDataList { Count = (ushort)data.Length, ContactDatas = array });
            // The memory is freed only after SyncContactList has returned, since the call reads
            // from it.
            Marshal.FreeHGlobal(array);
            // Each contact is joined as name|company|office|mobile|others, and a null field (Ben's
            // mobile and others) comes out empty, just like the explicit empty string.
            Assert.Equal("Ana|Acme|101|555|;Ben|Acme|102||", Stub.Get(37, "syncedcontacts"));
        }
    }
}
