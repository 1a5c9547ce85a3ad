/*
 * Bridges a native device SDK to .NET events. The constructor sets the app id, copies any
 * configuration into unmanaged memory, passes five callbacks to Ixmeren_Initialize and, only if
 * that succeeds, registers the remaining callbacks. Each private callback copies its native
 * arguments into a managed event-args object, releases any native buffer it was handed where a
 * free call is shown, and raises the matching event on a thread-pool task. Query members such as
 * GetAllAvailableDevices and SdkVersion call the SDK directly and convert its unmanaged results
 * into managed objects.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading.Tasks;

namespace GalveVel
{
    /// <summary>
    /// Handlers run on thread-pool tasks, so two notifications can reach subscribers concurrently
    /// or in a different order than the native calls. Uninitialize shuts the SDK down.
    /// </summary>
    internal class DeviceService : IDeviceService
    {
        /// <summary>
        /// The callback delegates are kept in fields so they stay reachable as long as this service
        /// does. A delegate passed to native code only as a temporary could be garbage-collected
        /// while the SDK still holds its function pointer.
        /// </summary>
        private FirstScanForDevicesDoneFunc _firstScanDoneDelegate;
        private DeviceAttachedFunc _deviceAttachedDelegate;
        private DeviceRemovedFunc _deviceDetachedDelegate;
        private ButtonInDataRawHidFunc _buttonInDataRawHidDelegate;
        private ButtonInDataTranslatedFunc _buttonInDataTranslatedDelegate;
        private BusylightFunc _busyLightDelegate;
        private PairingListFunc _pairingListDelegate;
        private LogProgressFunc _loggingDelegate;
        private RegisterFirmwareUpdateProgressFunc _registerFirmwareUpdateProgressDelegate;
        private RemoteMmiFunc _registerRemoteMmiDelegate;
        private BatteryStatusFunc _batteryStatusUpdatedelegate;
        private SoftPhoneFocusChangeFunc _softPhoneFocusChangedelegate;
        private CameraReadyFunc _cameraReadydelegate;
        private CameraSmartTrackingOptFunc _cameraSmartTrackingOptdelegate;
        private CallActionFunc _CallActionDelegate;
        private DialNumChangedFunc _DialNumChangedDelegate;
        private ButtonInDataTranslatedWithCidFunc _buttonInDataTranslatedWithCidDelegate;
        private SyncContactListFunc _syncContactListDelegate;

        public event EventHandler<EventArgs> FirstScanDone;

        public event EventHandler<DeviceAddedEventArgs> DeviceAdded;

        public event EventHandler<DeviceRemovedEventArgs> DeviceRemoved;

        public event EventHandler<TranslatedButtonInputEventArgs> TranslatedButtonInput;

        public event EventHandler<RawButtonInputEventArgs> RawButtonInput;

        public event EventHandler<BluetoothPairingListEventArgs> BluetoothPairingList;

        public event EventHandler<LoggingEventArgs> LoggingInput;

        public event EventHandler<FirmwareUpdateProgressEventArgs> FirmwareUpdateProgressInput;

        public event EventHandler<RemoteMmiEventArgs> RemoteMmiInput;

        public event EventHandler<BatteryStatusUpdateEventArgs> BatteryStatusUpdateInput;

        public event EventHandler<BusylightEventArgs> BusylightUpdateInput;

        public event EventHandler<SoftPhoneFocusChangeEventArgs> SoftPhoneFocusChangeInput;

        public event EventHandler<CameraReadyEventArgs> CameraReadyInput;

        public event EventHandler<CameraSmartTrackingEventArgs> CameraSmartTrackingEventInput;

        public event EventHandler<CallActionEventArgs> CallActionEventInput;

        public event EventHandler<DialNumChangedEventArgs> DialNumChangedEventInput;

        public event EventHandler<TranslatedButtonInputWithCidEventArgs> TranslatedButtonInputWithCidEventInput;

        public event EventHandler<SyncContactEventArgs> SyncContactInput;

        /// <summary>
        /// Shared buffer for SdkVersion. Its capacity of 50 is also the length passed to the native
        /// call, and an empty buffer means the version has not been read yet.
        /// </summary>
        public StringBuilder _version = new StringBuilder(50);
        
        /// <summary>
        /// Order matters here: the app id is set first, the delegates are bound, the config is
        /// marshaled, initialization runs, and then every unmanaged config copy is freed. Those
        /// copies therefore exist only for the duration of this constructor.
        /// </summary>
        internal DeviceService(string appId, IConfigurationParams configurationParams)
        {
            // Sent to the SDK before Ixmeren_Initialize, so the id is already in place when
            // initialization runs.
            SetAppId(appId);

            // Binding the fields before any native call guarantees that every pointer handed to
            // the SDK comes from a field-held delegate.
            _firstScanDoneDelegate = FirstScanDoneEvent;
            _deviceDetachedDelegate = DeviceDetachedEvent;
            _deviceAttachedDelegate = DeviceAttachedEvent;
            _buttonInDataRawHidDelegate = ButtonCallbackRawEvent;
            _buttonInDataTranslatedDelegate = ButtonCallbackTranslatedEvent;
            _busyLightDelegate = BusyLightEvent;
            _pairingListDelegate = PairingListEvent;
            _loggingDelegate = LoggingEvent;
            _registerFirmwareUpdateProgressDelegate = FirmwareUpdateProgressEvent;
            _registerRemoteMmiDelegate = RemoteMmiEvent;
            _batteryStatusUpdatedelegate = BatteryStatusUpdateEvent;
            _softPhoneFocusChangedelegate = SoftPhoneFocusChangeEvent;
            _cameraReadydelegate = CameraReadyEvent;
            _cameraSmartTrackingOptdelegate = CameraSmartTrackingEvent;
            _CallActionDelegate = CallActionEvent;
            _DialNumChangedDelegate = DialNumChangedEvent;
            _buttonInDataTranslatedWithCidDelegate = ButtonCallbackTranslatedWithCidEvent;
            _syncContactListDelegate = SyncContactListEvent;

            // Stays IntPtr.Zero when configurationParams is null, so Initialize then receives a
            // null config pointer and the cleanup below has nothing to destroy.
            IntPtr nativeConfig = IntPtr.Zero;
            var configParams = new ConfigParams();
            if (configurationParams!=null)
            {
                if (configurationParams.CloudConfig != null)
                {
                    var configCloudParams = new ConfigParamsCloud
                    {
                        BlockAllNetworkAccess = configurationParams.CloudConfig.BlockAllNetworkAccess,
                        BaseUrlCapabilities = configurationParams.CloudConfig.BaseUrlCapabilities,
                        BaseUrlFw = configurationParams.CloudConfig.BaseUrlFirmware,
                        Proxy = configurationParams.CloudConfig.Proxy
                    };
                    // The cloud settings are marshaled into their own unmanaged block, and only
                    // that block's address is stored in the outer struct.
                    IntPtr nativeConfigCloud = Marshal.AllocHGlobal(Marshal.SizeOf<ConfigParamsCloud>());
                    Marshal.StructureToPtr(configCloudParams, nativeConfigCloud, false);
                    configParams.CloudConfigParams = nativeConfigCloud;
                }
                // StringToHGlobalAnsi returns IntPtr.Zero for a null string, so a missing Reserved
                // value leaves a null pointer that FreeHGlobal later ignores.
                configParams.Reserved = Marshal.StringToHGlobalAnsi(configurationParams.Reserved);//强转string to ipstr

                // StructureToPtr copies the current field values, so this step must come after
                // CloudConfigParams and Reserved have been filled in.
                nativeConfig = Marshal.AllocHGlobal(Marshal.SizeOf<ConfigParams>());
                Marshal.StructureToPtr(configParams, nativeConfig, false);
            }

            // Only the first-scan, attach, detach and the two button callbacks go through
            // Initialize. Every other callback needs a separate register call.
            if (SdkNative.Ixmeren_Initialize(
           _firstScanDoneDelegate, 
           _deviceAttachedDelegate, 
           _deviceDetachedDelegate,
           _buttonInDataRawHidDelegate, 
           _buttonInDataTranslatedDelegate, 
           nativeConfig))
            {
                // These registrations run only after a successful Initialize, so a failed start
                // leaves busylight, pairing, battery and the other later events unwired.
                SdkNative.Ixmeren_RegisterBusylightEvent(_busyLightDelegate);
                SdkNative.Ixmeren_RegisterPairingListCallback(_pairingListDelegate);
                SdkNative.Ixmeren_RegisterLogProgressCallBack(_loggingDelegate);
                SdkNative.Ixmeren_RegisterFirmwareProgressCallBack(_registerFirmwareUpdateProgressDelegate);
                SdkNative.Ixmeren_RegisterRemoteMmiCallback(_registerRemoteMmiDelegate);
                SdkNative.Ixmeren_RegisterBatteryStatusUpdateCallback(_batteryStatusUpdatedelegate);
                SdkNative.Ixmeren_RegisterFocusChangeCallback(_softPhoneFocusChangedelegate);
                SdkNative.Ixmeren_RegisterCameraReadyCallBack(_cameraReadydelegate);
                SdkNative.Ixmeren_RegisterCameraSmartTrackingOptCallBack(_cameraSmartTrackingOptdelegate);
                SdkNative.Ixmeren_RegisterCallAction(_CallActionDelegate);
                SdkNative.Ixmeren_RegisterDialNumChanged(_DialNumChangedDelegate);
                SdkNative.Ixmeren_RegButtonInDataTranslatedWithCid(_buttonInDataTranslatedWithCidDelegate);
                SdkNative.Ixmeren_RegisterSyncContactCallBack(_syncContactListDelegate);
            }
            else
            {
                // On failure the SDK is torn down immediately. The object is still constructed,
                // but the later callbacks are never registered.
                Uninitialize();
            }
            // DestroyStructure releases the memory that StructureToPtr allocated for the cloud
            // struct's marshaled fields, and the FreeHGlobal calls below release the blocks
            // themselves. FreeHGlobal ignores IntPtr.Zero, which is why those three calls need no
            // null checks.
            if (configParams.CloudConfigParams != IntPtr.Zero)
                Marshal.DestroyStructure<ConfigParamsCloud>(configParams.CloudConfigParams);
            Marshal.FreeHGlobal(configParams.CloudConfigParams);
            Marshal.FreeHGlobal(configParams.Reserved);
            Marshal.FreeHGlobal(nativeConfig);
        }

        /// <summary>
        /// Forwards straight to the SDK. The constructor also calls this when initialization fails.
        /// </summary>
        public void Uninitialize()
        {
            SdkNative.Ixmeren_Uninitialize();
        }

        /// <summary>
        /// The event is copied into a local before the null check, so an unsubscribe on another
        /// thread cannot null it between the check and the call. Task.Run returns control to the
        /// native caller without waiting for subscribers. The other callbacks follow the same
        /// pattern.
        /// </summary>
        private void FirstScanDoneEvent()
        {
            EventHandler<EventArgs> handler = FirstScanDone;
            if (handler == null)
                return;
            Task.Run(() => handler(this, EventArgs.Empty));
        }

        /// <summary>
        /// Only the device id is passed on. Subscribers must match it against the ids they received
        /// earlier from DeviceAdded or GetAllAvailableDevices.
        /// </summary>
        private void DeviceDetachedEvent(ushort deviceId)
        {
            EventHandler<DeviceRemovedEventArgs> handler = DeviceRemoved;
            if (handler != null)
            {
                Task.Run(() => handler(this, new DeviceRemovedEventArgs
                {
                    DeviceId = deviceId,
                }));
            }
        }

        /// <summary>
        /// Every native string is copied into a managed string before Ixmeren_FreeDeviceInfo runs,
        /// so the Device never refers to the buffers that call is given. The free happens even when
        /// nobody is subscribed.
        /// </summary>
        private void DeviceAttachedEvent(Ixmeren_DeviceInfo deviceInfo)
        {
            var device = new Device
            {
                DeviceId = deviceInfo.DeviceId,
                ProductId = deviceInfo.ProductId,
                VendorId = deviceInfo.VendorId,
                Name = Marshal.PtrToStringAnsi(deviceInfo.DeviceName),
                ParentInstanceId = Marshal.PtrToStringAnsi(deviceInfo.ParentInstanceId),
                UsbDevicePath = Marshal.PtrToStringAnsi(deviceInfo.UsbDevicePath),
                ErrorStatus = deviceInfo.ErrorStatus,
                IsDongleDevice = deviceInfo.IsDongleDevice,
                DongleName = Marshal.PtrToStringAnsi(deviceInfo.DongleName),
                VariantType = Marshal.PtrToStringAnsi(deviceInfo.VariantType),
                SerialNumber = Marshal.PtrToStringAnsi(deviceInfo.SerialNumber),
                IsInFirmwareUpdateMode = deviceInfo.IsInFirmwareUpdateMode,
                DeviceConnectionType = deviceInfo.DeviceConnectionType
            };
            SdkNative.Ixmeren_FreeDeviceInfo(deviceInfo);

            EventHandler<DeviceAddedEventArgs> handler = DeviceAdded;
            if (handler != null)
            {
                Task.Run(() => handler(this, new DeviceAddedEventArgs
                {
                    Device = device
                }));
            }
        }

        /// <summary>
        /// Passes the HID usage page, usage and pressed state through unchanged, with no
        /// translation into button ids.
        /// </summary>
        private void ButtonCallbackRawEvent(ushort deviceId, ushort usagePage, ushort usage, bool buttonInData)
        {
            EventHandler<RawButtonInputEventArgs> handler = RawButtonInput;
            if (handler == null)
                return;

            Task.Run(() => handler(this, new RawButtonInputEventArgs
            {
                DeviceId = deviceId,
                UsagePage = usagePage, 
                Usage = usage,
                Value = buttonInData
            }));
        }

        /// <summary>
        /// Same as the raw callback, except the SDK has already mapped the input to an HidInputDef
        /// button id.
        /// </summary>
        private void ButtonCallbackTranslatedEvent(ushort deviceId, HidInputDef buttonId, bool buttonInData)
        {
            EventHandler<TranslatedButtonInputEventArgs> handler = TranslatedButtonInput;
            if (handler == null)
                return;

            Task.Run(() => handler(this, new TranslatedButtonInputEventArgs
            {
                DeviceId = deviceId,
                ButtonId = buttonId,
                Value = buttonInData
            }));
        }
        /// <summary>
        /// Forwards a busylight status change for the given device.
        /// </summary>
        private void BusyLightEvent(ushort deviceID, UsbBusylight eStatus)
        {
            EventHandler<BusylightEventArgs> handler = BusylightUpdateInput;
            if (handler == null)
                return;

            Task.Run(() => handler(this, new BusylightEventArgs
            {
                DeviceId = deviceID,
                Status = eStatus
            }));
        }

        /// <summary>
        /// Reads a native pairing list whose PairedDeviceInfo points to PairedDeviceCount structs
        /// laid out back to back, copies each entry into a BluetoothDevice, frees the list and then
        /// raises the event. A null list is ignored, raises nothing and frees nothing.
        /// </summary>
        private void PairingListEvent(ushort deviceId, IntPtr pairingList)
        {
            if (pairingList == IntPtr.Zero)
                return;

            var availableDevices = new List<IBluetoothDevice>();

            // SearchStatus is copied out here because the list is freed before the event task
            // runs.
            IxmerenPairingList ixmerenPairingList = Marshal.PtrToStructure<IxmerenPairingList>(pairingList);
            DeviceSearchStatus searchStatus = ixmerenPairingList.SearchStatus;

            // The array holds the raw structs only while the loop runs; subscribers receive the
            // availableDevices list.
            var ixmerenPairedDevice = new IxmerenPairedDevice[ixmerenPairingList.PairedDeviceCount];
            int ixmerenDeviceLength = Marshal.SizeOf<IxmerenPairedDevice>();

            for (int i = 0; i < ixmerenPairingList.PairedDeviceCount; i++)
            {
                // PairedDeviceInfo on the local struct copy serves as a moving cursor. Each pass
                // reads the struct it points at, then moves it forward.
                ixmerenPairedDevice[i] = Marshal.PtrToStructure<IxmerenPairedDevice>(ixmerenPairingList.PairedDeviceInfo);
                // If building one BluetoothDevice throws, that entry is skipped, and the cursor
                // still advances so the following entries stay aligned.
                try
                {
                    availableDevices.Add(new BluetoothDevice
                    {
                        BluetoothAddress = ixmerenPairedDevice[i].DeviceBTAddr,
                        Name = ixmerenPairedDevice[i].DeviceName,
                        IsConnected = ixmerenPairedDevice[i].IsConnected
                    });
                }
                catch
                {
                }

                // Steps the cursor by one marshaled struct size, using 64- or 32-bit pointer
                // arithmetic to match the process. For example, with a size of 40 bytes, entry 2
                // is read at the start address plus 80.
                if (Environment.Is64BitProcess)
                {
                    ixmerenPairingList.PairedDeviceInfo =
                        (IntPtr) (ixmerenPairingList.PairedDeviceInfo.ToInt64() + ixmerenDeviceLength);
                }
                else
                {
                    ixmerenPairingList.PairedDeviceInfo =
                        (IntPtr) (ixmerenPairingList.PairedDeviceInfo.ToInt32() + ixmerenDeviceLength);
                }
            }
            // Freed after the loop and after searchStatus was captured, so nothing later reads the
            // native list.
            SdkNative.Ixmeren_FreePairingList(pairingList);

            EventHandler<BluetoothPairingListEventArgs> handler = BluetoothPairingList;
            if (handler != null)
            {
                Task.Run(() => handler(this, new BluetoothPairingListEventArgs
                {
                    DeviceId = deviceId,
                    AvailableDevices = availableDevices,
                    SearchStatus = searchStatus
                }));
            }
        }

        /// <summary>
        /// Forwards a log operation's type and success flag for a device.
        /// </summary>
        private void LoggingEvent(ushort deviceId, LogEventTypeDef type, bool bSuccess)
        {
            EventHandler<LoggingEventArgs> handler = LoggingInput;
            if (handler == null)
                return;

            Task.Run(() => handler(this, new LoggingEventArgs
            {
                DeviceId = deviceId,
                LogType = type,
                Success = bSuccess
            }));
        }

        /// <summary>
        /// Percentage is forwarded as given, with no range check.
        /// </summary>
        private void FirmwareUpdateProgressEvent(ushort deviceId, FirmwareEventTypeDef type, FirmwareEventStatusDef status, ushort percentage)
        {
            EventHandler<FirmwareUpdateProgressEventArgs> handler = FirmwareUpdateProgressInput;

            if (handler != null)
            {
                Task.Run(() => handler(this, new FirmwareUpdateProgressEventArgs
                {
                    DeviceId = deviceId,
                    Type = type,
                    Status = status,
                    Percentage = percentage
                }));
            }
        }

        /// <summary>
        /// Forwards a remote MMI type and action for a device.
        /// </summary>
        private void RemoteMmiEvent(ushort deviceID, RemoteMmiType type, RemoteMmiInput action)
        {
            EventHandler<RemoteMmiEventArgs> handler = this.RemoteMmiInput;
            if (handler == null)
                return;

            Task.Run(() => handler(this, new RemoteMmiEventArgs
            {
                DeviceId = deviceID,
                Type = type,
                Action = action
            }));
        }

        /// <summary>
        /// Level, charging and low-battery flags are forwarded as reported, with no range check.
        /// </summary>
        private void BatteryStatusUpdateEvent(ushort deviceID, int levelInPercent, bool charging, bool batteryLow)
        {
            EventHandler<BatteryStatusUpdateEventArgs> handler = BatteryStatusUpdateInput;
            if (handler == null)
                return;

            Task.Run(() => handler(this, new BatteryStatusUpdateEventArgs
            {
                DeviceId = deviceID,
                LevelInPercent = levelInPercent,
                Charging = charging,
                BatteryLow = batteryLow
            }));
        }

        /// <summary>
        /// Carries no device id, only whether the softphone gained or lost focus.
        /// </summary>
        private void SoftPhoneFocusChangeEvent(bool bInfocus)
        {
            EventHandler<SoftPhoneFocusChangeEventArgs> handler = SoftPhoneFocusChangeInput;
            if (handler == null)
                return;

            Task.Run(() => handler(this, new SoftPhoneFocusChangeEventArgs
            {
                FocusChange = bInfocus
            }));
        }

        /// <summary>
        /// Forwards a camera-ready notice carrying only the device id.
        /// </summary>
        private void CameraReadyEvent(ushort deviceId)
        {
            EventHandler<CameraReadyEventArgs> handler = CameraReadyInput;
            if (handler != null)
            {
                Task.Run(() => handler(this, new CameraReadyEventArgs
                {
                    DeviceId = deviceId,
                }));
            }
        }

        /// <summary>
        /// Forwards a camera smart-tracking option change for a device.
        /// </summary>
        private void CameraSmartTrackingEvent(ushort deviceID, CameraSmartTrackingOpt eType)
        {
            EventHandler<CameraSmartTrackingEventArgs> handler = CameraSmartTrackingEventInput;
            if (handler == null)
                return;

            Task.Run(() => handler(this, new CameraSmartTrackingEventArgs
            {
                DeviceId = deviceID,
                Type = eType
            }));
        }
        /// <summary>
        /// Carries the call id alongside the action, so subscribers can tell which call on the
        /// device it applies to.
        /// </summary>
        private void CallActionEvent(ushort deviceID, Int32 iCid, CallAction eAction)
        {
            EventHandler<CallActionEventArgs> handler = CallActionEventInput;
            if (handler == null)
                return;

            Task.Run(() => handler(this, new CallActionEventArgs
            {
                DeviceId = deviceID,
                CallId = iCid,
                Type = eAction,
            }));
        }

        /// <summary>
        /// The dial string is copied to a managed string first and then handed back to
        /// Ixmeren_FreeString. The free runs even when there are no subscribers, so the native
        /// string is released in every case.
        /// </summary>
        private void DialNumChangedEvent(ushort deviceID, Int32 iCid, IntPtr dialNum)
        {
            string strNum = Marshal.PtrToStringAnsi(dialNum);
            //系统释放字符传指针资源
            SdkNative.Ixmeren_FreeString(dialNum);
            EventHandler<DialNumChangedEventArgs> handler = DialNumChangedEventInput;
            if (handler == null)
                return;
            Task.Run(() => handler(this, new DialNumChangedEventArgs
            {
                DeviceId = deviceID,
                CallId = iCid,
                DialNum = strNum
            }));
        }

        /// <summary>
        /// Same as the translated button callback, plus the call id the input applies to.
        /// </summary>
        private void ButtonCallbackTranslatedWithCidEvent(ushort deviceId, Int32 iCid, HidInputDef buttonId, bool buttonInData)
        {
            EventHandler<TranslatedButtonInputWithCidEventArgs> handler = TranslatedButtonInputWithCidEventInput;
            if (handler == null)
                return;

            Task.Run(() => handler(this, new TranslatedButtonInputWithCidEventArgs
            {
                DeviceId = deviceId,
                CallId = iCid,
                ButtonId = buttonId,
                Value = buttonInData
            }));
        }

        /// <summary>
        /// Signals only which device asked for a contact sync; no contact data passes through this
        /// callback.
        /// </summary>
        private void SyncContactListEvent(ushort uDeviceId)
        {
            EventHandler<SyncContactEventArgs> handler = SyncContactInput;
            if (handler == null)
                return;

            Task.Run(() => handler(this, new SyncContactEventArgs
            {
                DeviceId = uDeviceId,
            }));
        }

        /// <summary>
        /// Read from the SDK on every access; nothing is cached here.
        /// </summary>
        public bool IsStdHIDEventsFromIxmerenDevicesEnabled 
            => SdkNative.Ixmeren_IsStdHidEventsFromIxmerenDevicesEnabled();

        /// <summary>
        /// Forwards the flag straight to the SDK.
        /// </summary>
        public void SetStdHIDEventsFromIxmerenDevices(bool hidEvents)
        {
            SdkNative.Ixmeren_SetStdHidEventsFromIxmerenDevices(hidEvents);
        }

        /// <summary>
        /// Allocates room for up to 128 device records, lets the SDK fill them, converts each one
        /// into a Device, frees each record, then frees the buffer. Any exception ends the walk,
        /// and the devices collected so far are still returned, possibly none.
        /// </summary>
        public ReadOnlyCollection<IDevice> GetAllAvailableDevices()
        {
            var devices = new List<IDevice>();
            // Passed by ref: it goes in as the buffer capacity and comes back as the number of
            // records written.
            Int32 maxDevs = 128;

            // Sized as 128 times the marshaled Ixmeren_DeviceInfo size, matching the capacity
            // passed in maxDevs.
            IntPtr buff = Marshal.AllocHGlobal(Marshal.SizeOf<Ixmeren_DeviceInfo>()*maxDevs);

            try
            {
                SdkNative.Ixmeren_GetAttachedIxmerenDevices(ref maxDevs, buff);

                // A returned count of zero or less skips conversion, giving an empty collection.
                if (buff != IntPtr.Zero && maxDevs > 0)
                {
                    IntPtr markerPtr = buff;
                    int ixmerenDeviceLength = Marshal.SizeOf<Ixmeren_DeviceInfo>();

                    // Iterates over the count the SDK reported rather than the original capacity
                    // of 128.
                    for (int i = 0; i < maxDevs; i++)
                    {
                        Ixmeren_DeviceInfo ixmerenDevice = Marshal.PtrToStructure<Ixmeren_DeviceInfo>(markerPtr);
                        var device = new Device
                        {
                            DeviceId = ixmerenDevice.DeviceId,
                            ProductId = ixmerenDevice.ProductId,
                            VendorId = ixmerenDevice.VendorId,
                            Name = Marshal.PtrToStringAnsi(ixmerenDevice.DeviceName),
                            ParentInstanceId = Marshal.PtrToStringAnsi(ixmerenDevice.ParentInstanceId),
                            UsbDevicePath = Marshal.PtrToStringAnsi(ixmerenDevice.UsbDevicePath),
                            ErrorStatus = ixmerenDevice.ErrorStatus,
                            IsDongleDevice = ixmerenDevice.IsDongleDevice,
                            DongleName = Marshal.PtrToStringAnsi(ixmerenDevice.DongleName),
                            VariantType = Marshal.PtrToStringAnsi(ixmerenDevice.VariantType),
                            SerialNumber = Marshal.PtrToStringAnsi(ixmerenDevice.SerialNumber),
                            IsInFirmwareUpdateMode = ixmerenDevice.IsInFirmwareUpdateMode,
                            DeviceConnectionType = ixmerenDevice.DeviceConnectionType
                        };

                        devices.Add(device);

                        //We are done with malloc from Ixmeren_GetAttachedIxmerenDevices
                        //We can dispose the memory here
                        SdkNative.Ixmeren_FreeDeviceInfo(ixmerenDevice);

                        // Advances to the next record by one struct size, with pointer width
                        // chosen to match the process.
                        if (Environment.Is64BitProcess)
                        {
                            markerPtr = (IntPtr)(markerPtr.ToInt64() + ixmerenDeviceLength);
                        }
                        else
                        {
                            markerPtr = (IntPtr)(markerPtr.ToInt32() + ixmerenDeviceLength);
                        }
                    }
                }
            }
            catch
            {
            }
            finally
            {
                // Runs on success and after a swallowed exception alike, so the 128-record buffer
                // is always released.
                Marshal.FreeHGlobal(buff);
            }

            // A read-only wrapper over the list, so callers cannot add or remove devices.
            return devices.AsReadOnly();
        }

        /// <summary>
        /// Fetches the version from the SDK on first use, then returns the cached text. If the SDK
        /// leaves the buffer empty, the next read asks again.
        /// </summary>
        public string SdkVersion
        {
            get
            {
                if (_version.Length == 0)
                {
                    // The capacity is passed as the buffer length so the SDK knows how much room
                    // _version has.
                    SdkNative.Ixmeren_GetVersion(_version, _version.Capacity);
                    return _version.ToString();
                }
                else
                {
                    return _version.ToString();
                }
            }
        }

        /// <summary>
        /// Queries the SDK for a count on each call, separately from GetAllAvailableDevices.
        /// </summary>
        public Int32 GetAttachedIxmerenDeviceNumber() 
         => SdkNative.Ixmeren_GetAttachedIxmerenDeviceNumber();
        
        /// <summary>
        /// Called only from the constructor, before initialization.
        /// </summary>
        private void SetAppId(string appId) 
            => SdkNative.Ixmeren_SetAppID(appId);
    }
}
