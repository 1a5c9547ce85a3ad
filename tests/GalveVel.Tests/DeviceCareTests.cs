/*
 * Checks device upkeep through the SDK: reading and writing settings, finding, downloading and
 * installing firmware, exporting and uploading logs, setting the clock, rebooting and factory
 * reset. Scripted "setting" and "firmware" lines give a simulated device its data, the device
 * object's calls act on it, and results are checked through return codes, Stub.Get and progress or
 * logging events on the shared service. Firmware download and update return Return_Async and
 * report through FirmwareUpdateProgress events, so those steps wait on events rather than on
 * return values.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

namespace GalveVel.Tests
{
    public class DeviceCareTests
    {
        [Fact]
        public void SettingsAreReadWrittenAndReadBack()
        {
            var device = Stub.Attach(20, "name=Settings features=1012");
            // The setting line gives guid, data type, current value and name, then key=value
            // options; in choices, "300:Medium:+G-NAME:-G-TONE" attaches dependencies to that
            // value, where + sets EnableFlag true and - sets it false.
            Stub.Run("setting 20 G-RING short 300 Ringer help=Ring_volume group=Audio grouphelp=Sound control=2 protected=1 protectionenabled=1 dependent=1 choices=1:Low,300:Medium:+G-NAME:-G-TONE,900:High");
            Stub.Run("setting 20 G-NAME string Desk DeviceName control=5 min=1 max=16 regex=^[A-Za-z]+$ restart=1");

            var settings = device.GetSettings();
            Assert.Equal(new[] { "G-RING", "G-NAME" }, settings.Select(s => s.Guid));
            var ring = settings[0];
            Assert.Equal(("Ringer", "Ring_volume", "Audio"), (ring.SettingName, ring.HelpText, ring.GroupName));
            // control=2 yields a combo box here, and control=5 a text box for the name setting.
            Assert.Equal((DataType.settingShort, ControlType.cntrlComboBox, "300"), (ring.SettingDataType, ring.ControlType, ring.CurrentValue));
            Assert.Equal(new[] { "1:Low", "300:Medium", "900:High" }, ring.SettingValues.Select(v => $"{v.Key}:{v.Value}"));
            Assert.Equal(new[] { "G-NAME:True", "G-TONE:False" }, ring.SettingValues[1].DependencySettings.Select(d => $"{d.Guid}:{d.EnableFlag}"));
            Assert.Equal(("Sound", true, true, true), (ring.GroupHelpText, ring.IsSettingProtected, ring.IsSettingProtectionEnabled, ring.IsDepedentSettingSupported));
            // The ring setting has no min, max or regex options, so it reports no validation
            // support.
            Assert.False(ring.IsValidationSupported);
            var name = settings[1];
            Assert.Equal((DataType.settingString, ControlType.cntrlTextBox, "Desk"), (name.SettingDataType, name.ControlType, name.CurrentValue));
            Assert.True(name.IsDeviceRestartRequired);
            // min, max and regex fill the ValidationRules of the name setting.
            Assert.Equal((1, 16, "^[A-Za-z]+$"), (name.ValidationRules.MinLength, name.ValidationRules.MaxLength, name.ValidationRules.RegexExp));

            ring.CurrentValue = "900";
            name.CurrentValue = "Lobby";
            // Both edited settings are written in one SetSettings call and then read back by guid.
            Assert.Equal(ReturnCodeDef.Return_OK, device.SetSettings(settings));
            Assert.Equal("900", device.GetSetting("G-RING").Single().CurrentValue);
            Assert.Equal("Lobby", device.GetSetting("G-NAME").Single().CurrentValue);

            name.CurrentValue = null;
            Assert.Equal(ReturnCodeDef.Return_OK, device.SetSettings(new List<ISetting> { name }));
            // A null current value is written back as an empty string.
            Assert.Equal(string.Empty, device.GetSetting("G-NAME").Single().CurrentValue);
        }

        [Fact]
        public void FirmwareIsFoundDownloadedAndUpdated()
        {
            var device = Stub.Attach(21, "name=Fw fw=1.2.0");
            // Everything after the stage word is taken as release notes, including spaces and
            // non-ASCII characters.
            Stub.Run("firmware 21 1.10.0 2048 2026-11-01 release Grüße – fixes for calls");
            Stub.Run("firmware 21 1.9.5 1024 2026-09-01 beta Older");
            var progress = new Recorder<FirmwareUpdateProgressEventArgs>();
            Stub.Service.FirmwareUpdateProgressInput += progress.Add;

            // The device reports 1.2.0, so the two listed versions make an update available.
            Assert.Equal(ReturnCodeDef.Firmware_Available, device.CheckForFirmwareUpdate());
            var latest = device.GetLatestFirmwareInformation();
            Assert.Equal((new Version(1, 10, 0), "2048", "2026-11-01", "release"), (latest.Version, latest.Size, latest.ReleaseDate, latest.Stage));
            Assert.Equal("Grüße – fixes for calls", latest.ReleaseNotes);
            // Versions are sorted newest first as Version values: 1.10.0 ranks above 1.9.5 because
            // 10 > 9, though "1.9.5" would sort first as text.
            Assert.Equal(new[] { "1.10.0", "1.9.5" }, device.GetAllFirmwareInformation().Select(f => f.Version.ToString()));

            Assert.Equal(ReturnCodeDef.Return_Async, device.DownloadFirmware("1.9.5"));
            // Cancelling a running download raises a Cancelled event and leaves no file; a second
            // cancel with nothing running returns No_Information.
            Assert.Equal(ReturnCodeDef.Return_OK, device.CancelFirmwareDownload());
            Assert.NotNull(progress.Wait(e => e.DeviceId == 21 && e.Status == FirmwareEventStatusDef.Cancelled));
            Assert.Null(device.GetFirmwareFilePath("1.9.5"));
            Assert.Equal(ReturnCodeDef.No_Information, device.CancelFirmwareDownload());

            Assert.Equal(ReturnCodeDef.Return_Async, device.DownloadLatestFirmware());
            Assert.NotNull(progress.Wait(e => e.DeviceId == 21 && e.Type == FirmwareEventTypeDef.Firmware_Download && e.Status == FirmwareEventStatusDef.Completed));
            // At least one progress event between 0 and 100 percent must come before or after
            // completion; Wait searches every event recorded so far.
            Assert.NotNull(progress.Wait(e => e.DeviceId == 21 && e.Status == FirmwareEventStatusDef.InProgress && e.Percentage > 0 && e.Percentage < 100));
            // The downloaded file's text starts with the firmware version it was downloaded for.
            Assert.StartsWith("firmware 1.10.0", File.ReadAllText(device.GetFirmwareFilePath("1.10.0")));

            // A fresh recorder is needed here, because the old one already holds a Completed
            // download event for 1.10.0 and its Wait would return that at once.
            var older = new Recorder<FirmwareUpdateProgressEventArgs>();
            Stub.Service.FirmwareUpdateProgressInput += older.Add;
            Assert.Equal(ReturnCodeDef.Return_Async, device.DownloadFirmware("1.9.5"));
            Assert.NotNull(older.Wait(e => e.DeviceId == 21 && e.Type == FirmwareEventTypeDef.Firmware_Download && e.Status == FirmwareEventStatusDef.Completed));
            Assert.Equal(ReturnCodeDef.Return_Async, device.UpdateFirmware(device.GetFirmwareFilePath("1.10.0")));
            Assert.NotNull(progress.Wait(e => e.DeviceId == 21 && e.Type == FirmwareEventTypeDef.Firmware_Update && e.Status == FirmwareEventStatusDef.Completed));
            // The update writes the new version to the device, so the next check reports it up to
            // date.
            Assert.Equal("1.10.0", Stub.Get(21, "fw"));
            Assert.Equal(ReturnCodeDef.Firmware_UpToDate, device.CheckForFirmwareUpdate());
        }

        [Fact]
        public void ACloudConfigThatBlocksTheNetworkKeepsFirmwareRequestsOffline()
        {
            var device = Stub.Attach(24, "name=Offline fw=1.0");
            Stub.Run("firmware 24 2.0 10 2026-01-01 release New");
            var factory = new ServiceFactory();
            // The factory is given a configuration that blocks all network access, and creating a
            // device service from it affects the device attached to the shared service too.
            factory.SetConfigurationParameters(new ConfigurationParams { CloudConfig = new CloudConfig { BlockAllNetworkAccess = true } });
            var offline = factory.CreateDeviceService();
            try
            {
                Assert.Equal(ReturnCodeDef.NetworkRequest_Fail, device.CheckForFirmwareUpdate());
                Assert.Equal(ReturnCodeDef.NetworkRequest_Fail, device.DownloadLatestFirmware());
                // With the network blocked, the firmware information holds no version.
                Assert.Null(device.GetLatestFirmwareInformation().Version);
            }
            finally
            {
                // Stub.Start brings back the shared service's normal configuration for later
                // tests, and GC.KeepAlive keeps the offline service reachable until that has run.
                Stub.Start();
                GC.KeepAlive(offline);
            }
        }

        [Fact]
        public void DeviceLogIsExportedAndUploaded()
        {
            var device = Stub.Attach(22, "name=Log features=1002 fw=9.9");
            var logs = new Recorder<LoggingEventArgs>();
            Stub.Service.LoggingInput += logs.Add;
            var path = Path.Combine(Path.GetTempPath(), "galvevel-log-22.txt");

            Assert.Equal(ReturnCodeDef.Return_OK, device.ExportDevLog(path));
            // The exported log contains the device's fw value, which shows it came from this
            // device.
            Assert.Contains("fw=9.9", File.ReadAllText(path));
            // Export and upload each report through a logging event whose Success flag must be
            // true.
            Assert.True(logs.Wait(e => e.DeviceId == 22 && e.LogType == LogEventTypeDef.Log_Export).Success);
            Assert.Equal(ReturnCodeDef.Return_OK, device.UploadDevLogToCloud());
            Assert.True(logs.Wait(e => e.DeviceId == 22 && e.LogType == LogEventTypeDef.Log_Upload).Success);
        }

        [Fact]
        public void DateTimeRebootAndFactoryReset()
        {
            var device = Stub.Attach(23, "name=Care features=1000,1001,1003");
            Stub.Run("setting 23 G-VOL short 5 Volume");
            var added = new Recorder<DeviceAddedEventArgs>();
            var removed = new Recorder<DeviceRemovedEventArgs>();
            Stub.Service.DeviceAdded += added.Add;
            Stub.Service.DeviceRemoved += removed.Add;

            Assert.True(device.IsSetDateTimeSupported());
            Assert.Equal(ReturnCodeDef.Return_OK, device.SetDateTime(new DateTime(2026, 12, 10, 14, 5, 9)));
            // The date and time are stored as text followed by one more field that the device
            // computes.
            Assert.Equal("2026-12-10 14:05:09 4", Stub.Get(23, "datetime"));

            Assert.Equal(ReturnCodeDef.Return_OK, device.RebootDevice());
            // A reboot appears as a removal and a new arrival of the same device id, and the
            // device object stays usable afterwards.
            Assert.NotNull(removed.Wait(e => e.DeviceId == 23));
            Assert.NotNull(added.Wait(e => e.Device.DeviceId == 23));

            var volume = device.GetSetting("G-VOL");
            volume[0].CurrentValue = "9";
            Assert.Equal(ReturnCodeDef.Return_OK, device.SetSettings(volume));
            Assert.Equal(ReturnCodeDef.Return_OK, device.FactoryReset());
            // A factory reset restores the scripted default of 5 and clears the stored date and
            // time.
            Assert.Equal("5", device.GetSetting("G-VOL").Single().CurrentValue);
            Assert.Null(Stub.Get(23, "datetime"));
        }
    }
}
