using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;

namespace GalveVel
{
    /// <summary>
    /// Integration service factory used to create
    /// required services per type
    /// </summary>
    public interface IServiceFactory
    {
        /// <summary>
        /// Sets the application identifier.
        /// </summary>
        /// <param name="appId">ClientId</param>
        void SetAppId(string appId);

        /// <summary>
        /// Sets the configuration parameters.
        /// </summary>
        /// <param name="configParams">The configuration parameters.</param>
        void SetConfigurationParameters(IConfigurationParams configParams);

        /// <summary>
        /// Creates the device service.
        /// </summary>
        /// <returns></returns>
        IDeviceService CreateDeviceService();
        
        /// <summary>
        /// Creates the integration service.
        /// </summary>
        /// <returns></returns>
        IIntegrationService CreateIntegrationService();
    }

    /// <summary>
    /// The interface to IxmerenConnecter.exe
    /// </summary>
    public interface IIntegrationService
    {
        /// <summary>
        /// Connects to IxmerenConnecter
        /// </summary>
        bool ConnectToIxmerenConnecter(string guid, string softphoneName);

        /// <summary>
        /// Disconnects the to IxmerenConnecter.
        /// </summary>
        void DisconnectFromIxmerenConnecter();

        /// <summary>
        /// Sends the softphone's ready state as a plain flag. There is no return value, so the
        /// caller gets no confirmation that it was applied.
        /// </summary>
        void SetSoftphoneReady(bool isReady);

        /// <summary>
        /// Answers only true or false, so a failed query cannot be told apart from "not in focus".
        /// Focus changes are also delivered through SoftPhoneFocusChangeInput on IDeviceService.
        /// </summary>
        bool IsSoftphoneInFocus();
    }

    /// <summary>
    /// Device service handles the device management of devices detect, attach and remove
    /// </summary>
    public interface IDeviceService
    {
        /// <summary>
        /// Occurs when [first scan done].
        /// </summary>
        event EventHandler<EventArgs> FirstScanDone;

        /// <summary>
        /// Occurs when [device added].
        /// </summary>
        event EventHandler<DeviceAddedEventArgs> DeviceAdded;

        /// <summary>
        /// Occurs when [device removed].
        /// </summary>
        event EventHandler<DeviceRemovedEventArgs> DeviceRemoved;

        /// <summary>
        /// Occurs when [translated button input].
        /// </summary>
        event EventHandler<TranslatedButtonInputEventArgs> TranslatedButtonInput;

        /// <summary>
        /// Occurs when [raw button input].
        /// </summary>
        event EventHandler<RawButtonInputEventArgs> RawButtonInput;

        /// <summary>
        /// Occurs when [Bluetooth pairing list].
        /// </summary>
        event EventHandler<BluetoothPairingListEventArgs> BluetoothPairingList;

        /// <summary>
        /// Occurs when [Log progress input]
        /// </summary>
        event EventHandler<LoggingEventArgs> LoggingInput;

        /// <summary>
        /// Occurs when [RegisterFirmwareUpdateProgress]
        /// </summary>
        event EventHandler<FirmwareUpdateProgressEventArgs> FirmwareUpdateProgressInput;

        /// <summary>
        /// Occurs when [RemoteMmi]
        /// </summary>
        event EventHandler<RemoteMmiEventArgs> RemoteMmiInput;

        /// <summary>
        /// Occurs when [BatteryStatusUpdate]
        /// </summary>
        event EventHandler<BatteryStatusUpdateEventArgs> BatteryStatusUpdateInput;
        
        /// <summary>
        /// Occurs when [BusylightStatus]
        /// </summary>
        event EventHandler<BusylightEventArgs> BusylightUpdateInput;
        
        /// <summary>
        /// Occurs when [SoftPhoneFocusChange]
        /// </summary>
        event EventHandler<SoftPhoneFocusChangeEventArgs> SoftPhoneFocusChangeInput;

        /// <summary>
        /// Occurs when [CameraReady]
        /// </summary>
        event EventHandler<CameraReadyEventArgs> CameraReadyInput;

        /// <summary>
        /// Occurs when [CameraSmartTracking]
        /// </summary>
        event EventHandler<CameraSmartTrackingEventArgs> CameraSmartTrackingEventInput;
        
        /// <summary>
        /// Occurs when [CallAction]
        /// </summary>
        event EventHandler<CallActionEventArgs> CallActionEventInput;
        
        /// <summary>
        /// Occurs when [DialNumChanged]
        /// </summary>
        event EventHandler<DialNumChangedEventArgs> DialNumChangedEventInput;

        /// <summary>
        /// Occurs when [TranslatedButtonInput]
        /// </summary>
        event EventHandler<TranslatedButtonInputWithCidEventArgs> TranslatedButtonInputWithCidEventInput;

        /// <summary>
        /// Occurs when [SyncContactInput]
        /// </summary>
        event EventHandler<SyncContactEventArgs> SyncContactInput;

        /// <summary>
        /// Gets a value indicating whether this instance is standard hid events from ixmeren devices enabled.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is standard hid events from ixmeren devices enabled; otherwise, <c>false</c>.
        /// </value>
        bool IsStdHIDEventsFromIxmerenDevicesEnabled { get; }

        /// <summary>
        /// Sets the standard hid events from Ixmeren devices.
        /// </summary>
        /// <param name="hidEvents">if set to <c>true</c> [hid events].</param>
        void SetStdHIDEventsFromIxmerenDevices(bool hidEvents);

        /// <summary>
        /// deprecated from release 1.1.0 use GetAllAvailableDevices
        /// </summary>
        /// <returns></returns>
        int GetAttachedIxmerenDeviceNumber();

        /// <summary>
        /// Gets all available devices.
        /// </summary>
        /// <returns></returns>
        ReadOnlyCollection<IDevice> GetAllAvailableDevices();

        /// <summary>
        /// Uninitializes this instance.
        /// </summary>
        void Uninitialize();

        /// <summary>
        /// Gets the sdk version
        /// </summary>
        string SdkVersion { get; }
    }

    /// <summary>
    /// Bluetooth related interfaces
    /// </summary>
    public interface IBluetooth
    {
        /// <summary>
        /// Like most Bluetooth members here, this reports its outcome as a ReturnCodeDef rather
        /// than by throwing, so callers must check the returned code.
        /// </summary>
        ReturnCodeDef SetBTDiscoverable();

        /// <summary>
        /// Starts a search for new devices. What it finds is read back with GetSearchDeviceList,
        /// and StopBTScan ends the search.
        /// </summary>
        ReturnCodeDef ScanNewDevices();

        /// <summary>
        /// Counterpart to ScanNewDevices.
        /// </summary>
        ReturnCodeDef StopBTScan();

        /// <summary>
        /// Returns a List, so the caller can change the collection it receives. Each entry's
        /// BluetoothAddress is in the same byte[] form that ConnectNewDevice takes.
        /// </summary>
        List<IBluetoothDevice> GetSearchDeviceList();

        /// <summary>
        /// Paired with GetAutoConnecting, which reads the flag back as a plain bool without a
        /// status code.
        /// </summary>
        ReturnCodeDef SetAutoConnecting(bool bValue);

        /// <summary>
        /// Reads the value set by SetAutoConnecting. A failure cannot be told apart from false.
        /// </summary>
        bool GetAutoConnecting();

        /// <summary>
        /// Paired with GetMediaAudioStatus. The setter returns a status code and the getter only a
        /// bool.
        /// </summary>
        ReturnCodeDef SetMediaAudioStatus(bool bValue);

        /// <summary>
        /// Reads the value set by SetMediaAudioStatus. A failure cannot be told apart from false.
        /// </summary>
        bool GetMediaAudioStatus();

        /// <summary>
        /// Takes no address, unlike ConnectNewDevice and ConnectPairedDevice, which name the target
        /// by its byte[] address.
        /// </summary>
        ReturnCodeDef ConnectBTDevice();

        /// <summary>
        /// The address is a raw byte[] in the form returned by IBluetoothDevice.BluetoothAddress
        /// from GetSearchDeviceList.
        /// </summary>
        ReturnCodeDef ConnectNewDevice(byte[] macAddress);

        /// <summary>
        /// Takes no address, unlike DisConnectPairedDevice, which names the target.
        /// </summary>
        ReturnCodeDef DisconnectBTDevice();

        /// <summary>
        /// The address is the byte[] form found in the BluetoothAddress of entries from
        /// GetPairedList.
        /// </summary>
        ReturnCodeDef ConnectPairedDevice(byte[] macAddress);

        /// <summary>
        /// Counterpart to ConnectPairedDevice, taking the same byte[] address form.
        /// </summary>
        ReturnCodeDef DisConnectPairedDevice(byte[] macAddress);

        /// <summary>
        /// Returns only the name as a string, with no status code.
        /// </summary>
        string GetConnectedBTDeviceName();

        /// <summary>
        /// Tells whether this device offers a paired list. The paired-list members GetPairedList,
        /// ClearPairedList and ClearPairedDevice go with this check.
        /// </summary>
        bool IsPairedListSupported();

        /// <summary>
        /// Returns a List the caller can change. Each entry's IsConnected shows which paired device
        /// is currently connected.
        /// </summary>
        List<IBluetoothDevice> GetPairedList();

        /// <summary>
        /// Clears the whole paired list. ClearPairedDevice removes a single entry by address.
        /// </summary>
        ReturnCodeDef ClearPairedList();

        /// <summary>
        /// Removes one paired entry, given its byte[] address in the form used by GetPairedList.
        /// </summary>
        ReturnCodeDef ClearPairedDevice(byte[] macAddress);
    }

    /// <summary>
    /// Bluetooth device information
    /// </summary>
    public interface IBluetoothDevice
    {
        /// <summary>
        /// Gets the device name.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Gets the bluetooth address.
        /// </summary>
        byte[] BluetoothAddress { get; }

        /// <summary>
        /// Gets a value indicating whether this device is connected.
        /// </summary>
        bool IsConnected { get; }
    }


    /// <summary>
    /// Device instance interface
    /// </summary>
    public interface IDevice : IBluetooth, IFirmwareUpdate, IRemoteMmi, ISettings, ICallControl, ICamera
    {
        /// <summary>
        /// Gets the type of the variant.
        /// </summary>
        /// <value>
        /// The type of the variant.
        /// </value>
        string VariantType { get; }

        /// <summary>
        /// Gets the device identifier.
        /// </summary>
        /// <value>
        /// The device identifier.
        /// </value>
        int DeviceId { get; }

        /// <summary>
        /// Gets the device product identifier.
        /// </summary>
        /// <value>
        /// The device product identifier.
        /// </value>
        int ProductId { get; }

        /// <summary>
        /// Gets the device vendor identifier.
        /// </summary>
        /// <value>
        /// The device vendor identifier.
        /// </value>
        int VendorId { get; }

        /// <summary>
        /// Gets the device common name.
        /// </summary>
        /// <value>
        /// The device common name.
        /// </value>
        string Name { get; }

        /// <summary>
        /// Gets the device's firmware version.
        /// </summary>
        /// <value>
        /// The device's firmware version.
        /// </value>
        string FirmwareVersion { get; }

        /// <summary>
        /// Gets the USB device DevicePath.
        /// </summary>
        /// <value>
        /// The USB device DevicePath.
        /// </value>
        string UsbDevicePath { get; }

        /// <summary>
        /// Gets the device's InstanceId.
        /// </summary>
        /// <value>
        /// The device's InstanceId.
        /// </value>
        string ParentInstanceId { get; }

        /// <summary>
        /// Gets a value indicating whether this instance is dongle device.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is dongle device; otherwise, <c>false</c>.
        /// </value>
        bool IsDongleDevice { get; }

        /// <summary>
        /// Gets the name of the dongle.
        /// </summary>
        /// <value>
        /// The name of the dongle.
        /// </value>
        string DongleName { get; }

        /// <summary>
        /// Gets a value indicating whether this instance is in firmware update mode.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is in firmware update mode; otherwise, <c>false</c>.
        /// </value>
        bool IsInFirmwareUpdateMode { get; }

        /// <summary>
        /// Gets the device connection type.
        /// </summary>
        /// <value>
        /// The device connection type.
        /// </value>
        DeviceConnectionType DeviceConnectionType { get; }

        /// <summary>
        /// Gets the error status indicator.
        /// </summary>
        /// <value>
        /// The error status.
        /// </value>
        ErrorStatusDef ErrorStatus { get; }

        /// <summary>
        /// Gets device serial number.
        /// </summary>
        /// <value>
        /// Device super no..
        /// </value>
        string SerialNumber { get; }
        
       /// <summary>
        ///checks whether device is attached.
        /// </summary>
        /// <returns>True if device is attached,false if device is detached</returns>
        bool IsDeviceAttached();

        /// <summary>
        ///Checks whether given device feature is supported.
        /// </summary>
        /// <param name="feature">The feature.</param>
        /// <returns><c>true</c> if the device feature is supported; otherwise, <c>false</c>.</returns>
        bool IsFeatureSupported(DeviceFeature feature);

        /// <summary>
        ///Gets the supported device features.
        /// </summary>
        /// <returns>Array of DeviceFeature.</returns>
        DeviceFeature[] GetSupportedFeatures();

        /// <summary>
        /// Uploads the device log cloud.
        /// </summary>
        /// <returns></returns>
        ReturnCodeDef UploadDevLogToCloud();

        /// <summary>
        /// Exports the device log.
        /// </summary>
        /// <param name="Path">The path.</param>
        /// <returns></returns>
        ReturnCodeDef ExportDevLog(string Path);

        /// <summary>
        /// Starts the audio export.
        /// </summary>
        /// <param name="Path">The path.</param>
        /// <returns></returns>
        ReturnCodeDef StartExportAudio(string Path);

        /// <summary>
        /// Stops the audio export.
        /// </summary>
        /// <returns></returns>
        ReturnCodeDef StopExportAudio();

        /// <summary>
        /// Reboots the device.
        /// </summary>
        /// <returns></returns>
        ReturnCodeDef RebootDevice();

        /// <summary>
        /// Factories reset.
        /// </summary>
        /// <returns></returns>
        ReturnCodeDef FactoryReset();

        /// <summary>
        /// Sets the date time supported.
        /// </summary>
        /// <returns>true, set date time supported. false, no support.</returns>
        bool IsSetDateTimeSupported();

        /// <summary>
        /// Sets the date and time.
        /// </summary>
        /// <param name="dateTime">the local date and time.</param>
        /// <returns></returns>
        ReturnCodeDef SetDateTime(DateTime dateTime);

        /// <summary>
        /// Gets the device image path.
        /// </summary>
        /// <returns></returns>
        string GetDeviceImagePath();

        /// <summary>
        /// Gets the battery status.
        /// </summary>
        /// <param name="levelPercent">The level percent.</param>
        /// <param name="charging">if set to <c>true</c> [charging].</param>
        /// <param name="batteryLow">if set to <c>true</c> [battery low].</param>
        /// <returns></returns>
        ReturnCodeDef GetBatteryStatus(out int levelPercent, out bool charging, out bool batteryLow);

        /// <summary>
        /// Sets the contact info list.
        /// </summary>
        /// <param name="InfoList">The information list.</param>
        /// <returns></returns>
        ReturnCodeDef SetContactInfoList(List<ContactInfo> InfoList);

        /// <summary>
        /// Sync contact information to Phone device.
        /// </summary>
        /// <param name="Info">Contact information to be set to device.</param>
        /// <returns></returns>
        ReturnCodeDef SetCurrentTalkContact(ContactInfo Info);

        /// <summary>
        /// Determines whether [is upload ringtone supported].
        /// </summary>
        /// <returns></returns>
        bool IsUploadRingtoneSupported();

        /// <summary>
        /// Uploads the ringtone.
        /// </summary>
        /// <param name="filePath">Local Ringtone file path</param>
        /// <returns></returns>
        ReturnCodeDef UploadRingtone(string filePath);

        /// <summary>
        /// Plays the ringtone.
        /// </summary>
        /// <param name="iType">Ringtone Type</param>
        /// <returns></returns>
        ReturnCodeDef PlayRingtone(int iType);

        /// <summary>
        /// Gets the region version.
        /// </summary>
        /// <returns></returns>
        string GetRegionVersion();

        /// <summary>
        /// Determines whether [has dect in docked].
        /// </summary>
        /// <returns></returns>
        bool HasDectInDocked();

        /// <summary>
        /// Determines whether [is equalizer supported].
        /// </summary>
        /// <returns>true if supported, otherwise false</returns>
        bool IsEqualizerSupported();

        /// <summary>
        /// Gets the equalizer mode.
        /// </summary>
        /// <returns></returns>
        EqualizerMode GetEqualizerMode();

        /// <summary>
        /// Sets the equalizer mode.
        /// </summary>
        /// <param name="eMode">The  e mode.</param>
        /// <returns></returns>
        ReturnCodeDef SetEqualizerMode(EqualizerMode eMode);

        /// <summary>
        ///Determines whether [wizard mode supported].
        /// </summary>
        /// <returns></returns>
        bool IsWizardModeSupported();

        /// <summary>
        /// Sets the wizard mode.
        /// </summary>
        /// <param name="eMode">The wizard device Mode.</param>
        /// <returns></returns>
        ReturnCodeDef SetWizardMode(WizardModes eMode);

        /// <summary>
        ///Gets the wizard mode.
        /// </summary>
        /// <returns></returns>
        WizardModes GetWizardMode();

        /// <summary>
        ///Determines whether [is busylight supported].
        /// </summary>
        /// <returns></returns>
        bool IsBusylightSupported();

        /// <summary>
        /// Sets the busylight status.
        /// </summary>
        /// <param name="eStatus"> Status of busylight.</param>
        /// <returns></returns>
        ReturnCodeDef SetBusylightStatus(UsbBusylight eStatus);

        /// <summary>
        ///Gets the busylight status.
        /// </summary>
        /// <returns></returns>
        UsbBusylight GetBusylightStatus();

        /// <summary>
        ///Determines whether [audio mode supported].
        /// </summary>
        /// <returns></returns>
        bool IsAudioModeSupported();

        /// <summary>
        /// Changes the audio mode.
        /// </summary>
        /// <param name="eType">The audio Mode.</param>
        /// <returns></returns>
        ReturnCodeDef ChangeAudioMode(AudioMode eType);

        /// <summary>
        /// Gets the support URL.
        /// </summary>
        /// <returns></returns>
        string GetSupportUrl();

        /// <summary>
        /// Syncs the contact list.
        /// </summary>
        /// <param name="contact">The contact.</param>
        void SyncContactList(ContactDataList contact);
    }

    /// <summary>
    /// Configuration parameters to be set other than settings GUID and soft phone name
    /// </summary>
    public interface IConfigurationParams
    {
        /// <summary>
        /// Gets the cloud configuration.
        /// </summary>
        /// <value>
        /// The cloud configuration.
        /// </value>
        ICloudConfig CloudConfig { get; set; }

        /// <summary>
        /// reserved.
        /// </summary>
        /// <value>
        /// reserved
        /// </value>
        string Reserved { get; set; }
    }

    /// <summary>
    /// Cloud configuration parameters
    /// </summary>
    public interface ICloudConfig
    {
        /// <summary>
        /// Block  allnetwork connection by sdk
        /// </summary>
        bool BlockAllNetworkAccess { get; set; }

        /// <summary>
        /// Base URL to access Ixmeren Cloud API for capabilities 
        /// </summary>
        string BaseUrlCapabilities { get; set; }

        /// <summary>
        /// Base URL to access Ixmeren Cloud FirmwareUpdate API
        /// </summary>
        string BaseUrlFirmware { get; set; }

        /// <summary>
        /// Proxy
        /// </summary>
        string Proxy { get; set; }
    }

    /// <summary>
    /// Setting related interfaces
    /// </summary>
    public interface ISettings
    {
        /// <summary>
        /// Gets the setting.
        /// </summary>
        /// <param name="guid">The GUID.</param>
        /// <returns></returns>
        List<ISetting> GetSetting(string guid);

        /// <summary>
        /// Gets the settings.
        /// </summary>
        /// <returns></returns>
        List<ISetting> GetSettings();

        /// <summary>
        /// Sets the settings.
        /// </summary>
        /// <param name="settings">The settings.</param>
        /// <returns></returns>
        ReturnCodeDef SetSettings(List<ISetting> settings);
    }

    /// <summary>
    /// Hid related interfaces
    /// </summary>
    public interface IRemoteMmi
    {
        /// <summary>
        /// Gets the RemoteMmi configurations.
        /// </summary>
        /// <returns></returns>
        List<IRemoteMmiConfiguration> GetRemoteMmiConfigurations();

        /// <summary>
        /// Focus is tracked per RemoteMmiType, so holding focus for one type says nothing about
        /// another type.
        /// </summary>
        bool IsRemoteMmiInFocus(RemoteMmiType type);

        /// <summary>
        /// Returns only a ReturnCodeDef, not the focus itself. Whether focus is held is read with
        /// IsRemoteMmiInFocus. The action list and priority apply only to the given type.
        /// </summary>
        ReturnCodeDef GetRemoteMmiFocus(RemoteMmiType type, List<RemoteMmiInput> actions, RemoteMmiPriority priority);

        /// <summary>
        /// Counterpart to GetRemoteMmiFocus for the same RemoteMmiType.
        /// </summary>
        ReturnCodeDef ReleaseRemoteMmiFocus(RemoteMmiType type);

        /// <summary>
        /// Sets the output action for one RemoteMmiType. The outcome comes back as a ReturnCodeDef.
        /// </summary>
        ReturnCodeDef SetRemoteMmiAction(RemoteMmiType type, RemoteMmiActionOutputInfo outputAction);
    }

    /// <summary>
    /// RemoteMmi configurations
    /// </summary>
    public interface IRemoteMmiConfiguration
    {
        /// <summary>
        /// The type of the RemoteMmi configuration.
        /// </summary>
        int Type { get; set; }
        /// <summary>
        /// This is the feature name that is associated the RemoteMmi configuration.
        /// For example, feature "Busy" is related to the RemoteMmi type "MMI_TYPE_PHONE".
        /// </summary>
        string Name { get; }
        /// <summary>
        /// This is the priority setting list of the RemoteMmi.
        /// For example, when a telephone exited and an incoming call comes, the "High" priority call is more prefer.
        /// </summary>
        Dictionary<int, string> RemoteMmiPriority { get; set; }
        /// <summary>
        /// The sequence setting list the RemoteMmi. e.g led light on, led light off.
        /// </summary>
        Dictionary<int, string> RemoteMmiSequence { get; set; }
        /// <summary>
        /// The light action. e.g. apply mmi action, drop mmi action, or bounce of the action.
        /// </summary>
        Dictionary<int, string> RemoteMmiInputs { get; set; }
        /// <summary>
        /// The capibilities of the lights on the device.
        /// </summary>
        List<string> RemoteMmiOutputs { get; }
    }

    /// <summary>
    /// Setting value
    /// </summary>
    public interface IValidations
    {
        /// <summary>
        /// Gets the minimum length.
        /// </summary>
        /// <value>
        /// The minimum length.
        /// </value>
        int MinLength { get; }

        /// <summary>
        /// Gets the maximum length.
        /// </summary>
        /// <value>
        /// The maximum length.
        /// </value>
        int MaxLength { get; }

        /// <summary>
        /// Gets the regular expression.
        /// </summary>
        /// <value>
        /// The regular expression.
        /// </value>
        string RegexExp { get; }
    }

    /// <summary>
    /// Firmware information
    /// </summary>
    public interface IFirmware
    {
        /// <summary>
        /// Gets or sets the versoin.
        /// </summary>
        /// <value>
        /// The versoin.
        /// </value>
        Version Version { get; set; }

        /// <summary>
        /// Gets or sets the release notes.
        /// </summary>
        /// <value>
        /// The release notes.
        /// </value>
        String ReleaseNotes { get; set; }

        /// <summary>
        /// Gets or sets the release date.
        /// </summary>
        /// <value>
        /// The release date.
        /// </value>
        String ReleaseDate { get; set; }

        /// <summary>
        /// Gets or sets the stage.
        /// </summary>
        /// <value>
        /// The stage.
        /// </value>
        String Stage { get; set; }

        /// <summary>
        /// Gets or sets the size.
        /// </summary>
        /// <value>
        /// The size.
        /// </value>
        String Size { get; set; }
    }


    /// <summary>
    /// Dependency setting member
    /// </summary>
    public interface IDependencySetting
    {
        /// <summary>
        /// Gets or sets the GUID.
        /// </summary>
        /// <value>
        /// The GUID.
        /// </value>
        string Guid { get; }

        /// <summary>
        /// Gets or sets a value indicating whether [enable flag].
        /// </summary>
        /// <value>
        /// <c>true</c> if [enable flag]; otherwise, <c>false</c>.
        /// </value>
        bool EnableFlag { get; }
    }

    /// <summary>
    /// Setting value details
    /// </summary>
    public interface ISettingValues
    {
        /// <summary>
        /// Gets or sets the key.
        /// </summary>
        /// <value>
        /// The key.
        /// </value>
        int Key { get; }

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        /// <value>
        /// The value.
        /// </value>
        string Value { get; }

        /// <summary>
        /// Gets or sets the dependent count.
        /// </summary>
        /// <value>
        /// The dependent count.
        /// </value>
        int DependentCount { get; }

        /// <summary>
        /// Gets or sets the dependency settings.
        /// </summary>
        /// <value>
        /// The dependency settings.
        /// </value>
        List<IDependencySetting> DependencySettings { get; }
    }

    /// <summary>
    /// Setting
    /// </summary>
    public interface ISetting
    {
        /// <summary>
        /// Gets the GUID.
        /// </summary>
        /// <value>
        /// The GUID.
        /// </value>
        string Guid { get; }

        /// <summary>
        /// Gets the settings.
        /// </summary>
        /// <value>
        /// The name of the setting.
        /// </value>
        string SettingName { get; }

        /// <summary>
        /// Gets the help text.
        /// </summary>
        /// <value>
        /// The help text.
        /// </value>
        string HelpText { get; }

        /// <summary>
        /// Gets the type of the control.
        /// </summary>
        /// <value>
        /// The type of the control.
        /// </value>
        ControlType ControlType { get; }

        /// <summary>
        /// Gets the type of the setting data.
        /// </summary>
        /// <value>
        /// The type of the setting data.
        /// </value>
        DataType SettingDataType { get; }

        /// <summary>
        /// Gets the name of the group.
        /// </summary>
        /// <value>
        /// The name of the group.
        /// </value>
        string GroupName { get; }

        /// <summary>
        /// Gets the group help text.
        /// </summary>
        /// <value>
        /// The group help text.
        /// </value>
        string GroupHelpText { get; }

        /// <summary>
        /// Gets a value indicating whether this instance is device restart required.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is device restart required; otherwise, <c>false</c>.
        /// </value>
        bool IsDeviceRestartRequired { get; }

        /// <summary>
        /// Gets a value indicating whether this instance is depedent setting supported.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is depedent setting supported; otherwise, <c>false</c>.
        /// </value>
        bool IsDepedentSettingSupported { get; }

        /// <summary>
        /// Gets the setting values.
        /// </summary>
        /// <value>
        /// The setting values.
        /// </value>
        List<ISettingValues> SettingValues { get; }

        /// <summary>
        /// Gets or sets the setting value.
        /// </summary>
        /// <value>
        /// The setting value.
        /// </value>
        string CurrentValue { get; set; }

        /// <summary>
        /// Gets a value indicating whether this instance is validation supported.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is validation supported; otherwise, <c>false</c>.
        /// </value>
        bool IsValidationSupported { get; }

        /// <summary>
        /// Gets the validation rules.
        /// </summary>
        /// <value>
        /// The validation rules.
        /// </value>
        IValidations ValidationRules { get; }

        /// <summary>
        /// Gets a value indicating whether this instance is setting protected.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is setting protected; otherwise, <c>false</c>.
        /// </value>
        bool IsSettingProtected { get; }

        /// <summary>
        /// Gets a value indicating whether this instance is setting protection enabled.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is setting protection enabled; otherwise, <c>false</c>.
        /// </value>
        bool IsSettingProtectionEnabled { get; }
    }

    /// <summary>
    /// firmware update related interface
    /// </summary>
    public interface IFirmwareUpdate
    {
        /// <summary>
        /// Checks the for firmware update.
        /// </summary>
        /// <returns></returns>
        ReturnCodeDef CheckForFirmwareUpdate();

        /// <summary>
        /// Gets the latest firmware information.
        /// </summary>
        /// <returns></returns>
        IFirmware GetLatestFirmwareInformation();

        /// <summary>
        /// Gets all firmware information.
        /// </summary>
        /// <returns></returns>
        List<IFirmware> GetAllFirmwareInformation();

        /// <summary>
        /// Downloads the firmware.
        /// </summary>
        /// <param name="version">The version.</param>
        /// <returns></returns>
        ReturnCodeDef DownloadFirmware(string version);

        /// <summary>
        /// Downloads the latest firmware.
        /// </summary>
        /// <returns></returns>
        ReturnCodeDef DownloadLatestFirmware();

        /// <summary>
        /// Updates the firmware.
        /// </summary>
        /// <param name="filepath">The filepath.</param>
        /// <returns></returns>
        ReturnCodeDef UpdateFirmware(string filepath);

        /// <summary>
        /// Cancels the firmware download.
        /// </summary>
        /// <returns></returns>
        ReturnCodeDef CancelFirmwareDownload();

        /// <summary>
        /// Gets the firmware file path.
        /// </summary>
        /// <param name="version">The version.</param>
        /// <returns></returns>
        string GetFirmwareFilePath(string version);
    }

    /// <summary>
    /// Soft phone interface for call configurations
    /// </summary>
    public interface ICallControl
    {
        /// <summary>
        /// Isoffhooks the supported.
        /// </summary>
        /// <returns></returns>
        bool IsOffHookSupported();

        /// <summary>
        /// Sets the offhook.
        /// </summary>
        /// <param name="bOffHook">if set to <c>true</c> [b off hook].</param>
        /// <returns></returns>
        ReturnCodeDef SetOffHook(bool bOffHook);

        /// <summary>
        /// Determines whether [is hold support].
        /// </summary>
        /// <returns></returns>
        bool IsHoldSupport();

        /// <summary>
        /// Sets the hold.
        /// </summary>
        /// <param name="bHold">if set to <c>true</c> [b hold].</param>
        /// <returns></returns>
        ReturnCodeDef SetHold(bool bHold);

        /// <summary>
        /// Determines whether [is mute supported].
        /// </summary>
        /// <returns></returns>
        bool IsMuteSupported();

        /// <summary>
        /// Sets the mute.
        /// </summary>
        /// <param name="bMute">if set to <c>true</c> [b mute].</param>
        /// <returns></returns>
        ReturnCodeDef SetMute(bool bMute);

        /// <summary>
        /// Determines whether [is ring supported].
        /// </summary>
        /// <returns></returns>
        bool IsRingSupported();

        /// <summary>
        /// Sets the ring.
        /// </summary>
        /// <param name="bRing">if set to <c>true</c> [b ring].</param>
        /// <returns></returns>
        ReturnCodeDef SetRing(bool bRing);

        /// <summary>
        /// Determines whether [is online supported].
        /// </summary>
        /// <returns></returns>
        bool IsOnlineSupported();

        /// <summary>
        /// Sets the online.
        /// </summary>
        /// <param name="bOnline">if set to <c>true</c> [b online].</param>
        /// <returns></returns>
        ReturnCodeDef SetOnline(bool bOnline);

        /// <summary>
        /// Support query returned as a plain bool, like the other Is...Supported members of this
        /// interface, so a failed query reads as false.
        /// </summary>
        bool IsYlHidStdHidSupported();

        /// <summary>
        /// Gets the hid working state.
        /// </summary>
        /// <returns></returns>
        HidStateDef GetHidWorkingState();

        /// <summary>
        /// Sets the hid working state.
        /// </summary>
        /// <param name="state">The state.</param>
        /// <returns></returns>
        ReturnCodeDef SetHidWorkingState(HidStateDef state);

        /// <summary>
        /// Determines whether [is call extend supported].
        /// </summary>
        /// <returns></returns>
        bool IsCallExtendSupported();

        /// <summary>
        /// Sets the call extend.
        /// </summary>
        /// <param name="bEnable">.</param>
        /// <returns></returns>
        ReturnCodeDef SetCallExtend(bool bEnable);

        /// <summary>
        /// Handle EnterDial action.
        /// </summary>
        /// <param name="iCallId">The call identifier.</param>
        /// <returns></returns>
        CallReturn EnterDialCall(int iCallId);

        /// <summary>
        /// Handle RingBack action.
        /// </summary>
        /// <param name="iCallId">The call identifier.</param>
        /// <returns></returns>
        CallReturn RingBackCall(int iCallId);

        /// <summary>
        /// Handle incoming call action, get incoming call parameters.
        /// </summary>
        /// <param name="iCallId">The call identifier.</param>
        /// <param name="contact">The contact.</param>
        /// <returns></returns>
        CallReturn IncomingCall(int iCallId, ContactInfo contact);

        /// <summary>
        /// Handle outgoing call action, get outgoing call parameters.
        /// </summary>
        /// <param name="iCallId">The call identifier.</param>
        /// <param name="contact">The contact.</param>
        /// <returns></returns>
        CallReturn OutgoingCall(int iCallId, ContactInfo contact);

        /// <summary>
        /// Handle end call action, reset the call state.
        /// </summary>
        /// <param name="iCallId">The call identifier.</param>
        /// <returns> The result of call control operation</returns>
        CallReturn TerminateCall(int iCallId);

        /// <summary>
        /// Answers the call.
        /// </summary>
        /// <param name="iCallId">The call identifier.</param>
        /// <returns></returns>
        CallReturn AnswerCall(int iCallId);

        /// <summary>
        /// Handle hold call on action, get hold call parameters
        /// </summary>
        /// <param name="iCallId">The call identifier.</param>
        /// <param name="contact">The contact.</param>
        /// <returns></returns>
        CallReturn HoldCall(int iCallId, ContactInfo contact);

        /// <summary>
        /// Handle resume call action.
        /// </summary>
        /// <param name="iCallId">The call identifier.</param>
        /// <returns></returns>
        CallReturn ResumeCall(int iCallId);

        /// <summary>
        /// Enable local mute.
        /// </summary>
        /// <param name="iCallId">The call identifier.</param>
        /// <returns></returns>
        CallReturn MuteCall(int iCallId);

        /// <summary>
        /// Disable local mute.
        /// </summary>
        /// <param name="iCallId">The call identifier.</param>
        /// <returns></returns>
        CallReturn UnmuteCall(int iCallId);

        /// <summary>
        /// Update contact.
        /// </summary>
        /// <param name="iCallId">The call identifier.</param>
        /// <param name="contact">The contact.</param>
        /// <returns></returns>
        CallReturn UpdateContact(int iCallId, ContactInfo contact);

    }

    /// <summary>
    /// Camera control for a device. Commands return a ReturnCodeDef, while the Is... queries return
    /// plain bools with no error code.
    /// </summary>
    public interface ICamera
    {
        /// <summary>
        /// Moves the camera by one CameraDirectionCmd per call.
        /// </summary>
        ReturnCodeDef CameraDirectionCtrl(CameraDirectionCmd eDirCmd);

        /// <summary>
        /// Zooms by one CameraZoomCmd per call.
        /// </summary>
        ReturnCodeDef CameraZoomCtrl(CameraZoomCmd eCmd);

        /// <summary>
        /// Resets pan, tilt and zoom. It takes no arguments.
        /// </summary>
        ReturnCodeDef CameraPTZReset();

        /// <summary>
        /// Takes only a path and no index, so the caller does not choose the slot. The index it
        /// gets is read back as PresetIndex from CameraGetAllPreset.
        /// </summary>
        ReturnCodeDef CameraAddPreset(string path);

        /// <summary>
        /// Source of the PresetIndex values that CameraDelPreset, CameraUpdatePreset and
        /// CameraApplyPreset expect.
        /// </summary>
        List<ICameraPresetInfo> CameraGetAllPreset();

        /// <summary>
        /// The index is a ushort, the same type as ICameraPresetInfo.PresetIndex, so values run 0
        /// to 65535.
        /// </summary>
        ReturnCodeDef CameraDelPreset(ushort uPresetIndex);

        /// <summary>
        /// Removes every preset. CameraDelPreset removes one by index.
        /// </summary>
        ReturnCodeDef CameraDelAllPreset();

        /// <summary>
        /// Replaces the path of an existing preset, identified by the same ushort index used by
        /// CameraDelPreset and CameraApplyPreset.
        /// </summary>
        ReturnCodeDef CameraUpdatePreset(ushort uPresetIndex, string path);

        /// <summary>
        /// Applies a preset by its ushort index as listed by CameraGetAllPreset.
        /// </summary>
        ReturnCodeDef CameraApplyPreset(ushort uPresetIndex);

        /// <summary>
        /// Paired with CameraIsFaceDetectionEnable, which reads the flag back as a bool.
        /// </summary>
        ReturnCodeDef CameraSetFaceDetection(bool bEnable);

        /// <summary>
        /// Reads the flag set by CameraSetFaceDetection. A failure cannot be told apart from false.
        /// </summary>
        bool CameraIsFaceDetectionEnable();

        /// <summary>
        /// Query whether Camera is in Idle state,
        /// Used to check whether Camera can switch to smart tracking
        /// </summary>
        /// <returns>
        /// Return true when Camera is Idle,
        /// or return false is not.
        /// </returns>
        bool CameraIsInIdle();

        /// <summary>
        /// Lists the options this camera offers. A value passed to SetSmartTrackingOpt would come
        /// from this array.
        /// </summary>
        CameraSmartTrackingOpt[] GetSmartTrackingOptInfoList();

        /// <summary>
        /// Sets one option. GetSamrtTrackingOpt reads it back.
        /// </summary>
        ReturnCodeDef SetSmartTrackingOpt(CameraSmartTrackingOpt eType);

        /// <summary>
        /// The current option comes back through the out parameter, which C# requires the
        /// implementation to assign. The return value is only the status code.
        /// </summary>
        ReturnCodeDef GetSamrtTrackingOpt(out CameraSmartTrackingOpt eType);

        /// <summary>
        /// Takes the whole layout as one list in a single call.
        /// </summary>
        ReturnCodeDef SetCameraLayout(List<CameraLayout> InfoList);
    }

    /// <summary>
    /// One preset entry as returned by CameraGetAllPreset.
    /// </summary>
    public interface ICameraPresetInfo
    {
        /// <summary>
        /// Uses the same ushort type as the index parameters of CameraDelPreset, CameraUpdatePreset
        /// and CameraApplyPreset.
        /// </summary>
        ushort PresetIndex { get; set; }
        /// <summary>
        /// The same kind of path that CameraAddPreset and CameraUpdatePreset take.
        /// </summary>
        string PicturePath { get; set; }
    }
}
