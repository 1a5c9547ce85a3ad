using System.Runtime.InteropServices;
using System;
namespace GalveVel
{ 
    /// <summary>
    /// Device connection type
    /// </summary>
    public enum DeviceConnectionType
    {
        /// <summary>
        /// Values are fixed explicitly, so reordering the members does not change the numbers they
        /// carry. USB is 0, which is also the default of an unset field of this type.
        /// </summary>
        USB = 0,
        BT = 1
    }

    /// <summary>
    /// Values start at 1000 and are passed unchanged as the feature argument of
    /// Ixmeren_IsFeatureSupported, so each member must keep its number. A new feature needs its own
    /// explicit value.
    /// </summary>
    public enum DeviceFeature
    {
        FeaFactoryReset = 1000,
        FeaReboot = 1001,
        FeaLogging = 1002,
        FeaSetDateTime = 1003,
        FeaBluetooth = 1004,
        FeaRemoteMMI = 1005,
        FeaBattery = 1006,
        FeaContact = 1007,
        FeaUploadRingtone = 1008,
        FeaPlayRingtone = 1009,
        FeaBusyLight = 1010,
        FeaExportAudio = 1011,
        FeaSettings = 1012,
        FeaCameraPTZ = 1013,
        FeaCameraPreset = 1014,
        FeaCameraFaceDetection = 1015,
        FeaCameraSmartTracking = 1016,
        FeaSetCurrentContact = 1017,
        FeaCallExtend = 1018,
        FeaMultiCameraMng = 1019,
        FeaRccMultiCall = 1020,
    }

    /// <summary>
    /// The library calls these delegates with cdecl, matching the DllImport declarations. An
    /// instance handed to the library must stay referenced from managed code for as long as it may
    /// be called, because the marshaled function pointer alone does not keep the delegate from
    /// being collected.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate void DeviceAttachedFunc(Ixmeren_DeviceInfo deviceInfo);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate void DeviceRemovedFunc(ushort deviceId);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate void FirstScanForDevicesDoneFunc();

    /// <summary>
    /// Device search result type definations
    /// </summary>
    public enum DeviceSearchStatus
    {
        /// <summary>
        /// The search result
        /// </summary>
        SearchResult,
        /// <summary>
        /// The paired devices
        /// </summary>
        PairedDevices,
        /// <summary>
        /// The search complete
        /// </summary>
        SearchComplete
    }

    /// <summary>
    /// Field order and sizes form the marshaled layout. SettingInfos lands at offset 4 on 32-bit or
    /// 8 on 64-bit after padding, giving 8 or 16 bytes in all.
    /// </summary>
    internal struct DeviceSettingss
    {
        public uint SettingCount;
        public IntPtr SettingInfos;
    }

    internal struct DependencySettingss
    {
        public IntPtr Guid;
        /// <summary>
        /// Without I1 a bool field marshals as a 4-byte Win32 BOOL. That would widen EnableFlag and
        /// misread a one-byte native flag.
        /// </summary>
        [MarshalAs(UnmanagedType.I1)]
        public bool EnableFlag;
    }

    /// <summary>
    /// Sequential layout with padding puts Key at 0 and Value at 4 or 8. DependentCount follows at
    /// 8 or 16 and DependencySeting at 12 or 24, so the struct is 16 bytes on 32-bit and 32 on
    /// 64-bit.
    /// </summary>
    internal struct ListKeyValue
    {
        public ushort Key;
        public IntPtr Value;
        public int DependentCount;
        public IntPtr DependencySeting;
    }

    internal struct ListKeyValueNew
    {
        public int Key;
        public string Value;
        public int DependentCount;
        public DependencySetting[] DependencySettings;
    }

    /// <summary>
    /// Return code type
    /// </summary>
    public enum ReturnCodeDef
    {
        /// <summary>
        /// Only Return_OK is numbered explicitly; each later member is the previous value plus one.
        /// Inserting or removing a member renumbers everything after it, so the names would no
        /// longer match the codes returned through ReturnCodeDef results.
        /// </summary>
        Return_OK = 0,
        Device_Unknown,
        Device_Invalid,
        Not_Supported,
        Return_ParameterFail,
        ProtectedSetting_Write,
        No_Information,
        NetworkRequest_Fail,
        Device_WriteFail,
        Device_ReadFails,
        No_FactorySupported,
        System_Error,
        Device_BadState,
        FileWrite_Fail,
        File_AlreadyExists,
        File_Not_Accessible,
        Firmware_UpToDate,
        Firmware_Available,
        Return_Async,
        Invalid_Authorization,
        Device_AlreadyConnected,
        Device_NotConnected,
        CannotClear_DeviceConnected,
        Device_Rebooted,
        Upload_AlreadyInProgress,
        Download_AlreadyInProgress,
        Sdk_TooOldForFwUpdate,
        No_OtaUpdateSupport,
        Non_Device_Detection_disabled,
        Preset_Count_Limit,
        Preset_Not_Exist,
        Preset_Apply_Time_Out,
        Operation_Fail_SmartTracking_Enabled,
        Camera_Not_Ready,
        Rcc_Disable_By_YUC,
        Other_Error,
        /// <summary>
        /// Equals the number of members above it: 36 here, since Other_Error is 35. It stays a
        /// count only while it is the last member.
        /// </summary>
        NUMBER_OF_RETURNCODES
    }

    /// <summary>
    /// Firmware event status type
    /// </summary>
    public enum FirmwareEventStatusDef
    {
        /// <summary>
        /// The initiating
        /// </summary>
        Initiating = 0,
        /// <summary>
        /// The in progress
        /// </summary>
        InProgress,
        /// <summary>
        /// The completed
        /// </summary>
        Completed,
        /// <summary>
        /// The cancelled
        /// </summary>
        Cancelled,
        /// <summary>
        /// The file not available
        /// </summary>
        File_NotAvailable,
        /// <summary>
        /// The file not accessible
        /// </summary>
        File_NotAccessible,
        /// <summary>
        /// The file already present
        /// </summary>
        File_AlreadyPresent,
        /// <summary>
        /// The network error
        /// </summary>
        Network_Error,
        /// <summary>
        /// The SSL error
        /// </summary>
        SSL_Error,
        /// <summary>
        /// The download error
        /// </summary>
        Download_Error,
        /// <summary>
        /// The update error
        /// </summary>
        Update_Error,
        /// <summary>
        /// The invalid authentication
        /// </summary>
        Invalid_Authentication,
        /// <summary>
        /// The file under download
        /// </summary>
        File_UnderDownload,
        /// <summary>
        /// The notAllowed
        /// </summary>
        Not_Allowed,
        /// <summary>
        /// The sdkForFwUpdate
        /// </summary>
        Sdk_TooOldForUpdate
    }

    /// <summary>
    /// Firmware event type
    /// </summary>
    public enum FirmwareEventTypeDef
    {
        /// <summary>
        /// The download
        /// </summary>
        Firmware_Download = 0,
        /// <summary>
        /// The update
        /// </summary>
        Firmware_Update
    }

    /// <summary>
    /// All five fields are pointers, FileSize included, so even the size has to be read through its
    /// pointer. The struct is 20 bytes on 32-bit and 40 on 64-bit.
    /// </summary>
    internal struct FirmwareInformation
    {
        public IntPtr Version;
        public IntPtr FileSize;
        public IntPtr ReleaseDate;
        public IntPtr Stage;
        public IntPtr ReleaseNotes;
    }

    /// <summary>
    /// Count is 16 bits, so at most 65535 entries can be described. Padding after it puts
    /// FirmwareInfo at offset 4 on 32-bit or 8 on 64-bit.
    /// </summary>
    internal struct FirmwareList
    {
        public ushort Count;
        public IntPtr FirmwareInfo;
    }

    /// <summary>
    /// Return HID Usage Page and Usage values as per the HID Specification.
    /// </summary>
    public enum HidInputDef
    {
        //Undefined Usage
        Undefined,
        //Telephony Input Usages
        OffHook,
        /// <summary>
        /// Values are positions counted from Undefined at 0: OffHook is 1, Mute 2, Key0 14 and
        /// KeyDelete 26. These positions arrive as translatedInData in the translated button
        /// callbacks, while the raw usage page and usage come through ButtonInDataRawHidFunc.
        /// </summary>
        Mute,
        Flash,
        Hold,
        Redial,
        Line,
        SpeakerPhone,
        Send,
        Reject,
        SpeedDial,
        VoiceMail,
        LedRinger,
        LineBusyTone,
        Key0,
        Key1,
        Key2,
        Key3,
        Key4,
        Key5,
        Key6,
        Key7,
        Key8,
        Key9,
        KeyStar,
        KeyPound,
        KeyDelete,

        //Consumer Page Input Usages
        KeyVolumeUp,
        /// <summary>
        /// The consumer page keys continue the same count, KeyVolumeUp 27 through KeyPlayPause 34,
        /// so a member added to the telephony block shifts them all.
        /// </summary>
        KeyVolumeDown,
        KeyFastForward,
        KeyRewind,
        KeyScanNextTrack,
        KeyScanPreviousTrack,
        KeyStop,
        KeyPlayPause
    }

    /// <summary>
    /// HID working state
    /// When a device connects, this state will be STD_HID
    /// </summary>
    public enum HidStateDef
    {
        /// <summary>
        /// KeyInput not supported
        /// </summary>
        NOT_SUPPORTED = 0,
        
        /// <summary>
        /// KeyInput should according to std hid spec
        /// </summary>
        STD_HID,
        
        /// <summary>
        /// KeyInput ixmeren hidKeyinput
        /// </summary>
        YL_HID
    }

    /// <summary>
    /// Log progress event status
    /// </summary>
    public enum LogEventTypeDef
    {
        Log_Upload = 0,
        Log_Export
    }

    /// <summary>
    /// bSuccess is marshaled as one byte to match the native bool, not read as a 4-byte BOOL.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate void LogProgressFunc(ushort deviceId, LogEventTypeDef type, [MarshalAs(UnmanagedType.I1)] bool bSuccess);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate void PairingListFunc(ushort deviceID, IntPtr pairingList);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate void RegisterFirmwareUpdateProgressFunc(ushort deviceId, FirmwareEventTypeDef type, FirmwareEventStatusDef status, ushort percentage);

    /// <summary>
    /// The action to be applied to the lightmouse. 
    /// </summary>
    public enum RemoteMmiInput
    {
        /// <summary>
        /// No apply.
        /// </summary>
        MMI_ACTION_NONE = 0,
        
        /// <summary>
        /// Each value is a single bit, so inputs can be combined in RemoteMmiDefinition.InputMask.
        /// CLICK|DBCLICK is 3 and still decodes to exactly those two inputs.
        /// </summary>
        MMI_ACTION_CLICK = 1,
        
        MMI_ACTION_DBCLICK = 2,
        
        MMI_ACTION_BOUNCE = 4,

        /// <summary>
        /// A new input must take the next unused bit, 32, not the next integer. Otherwise it would
        /// overlap existing bits in a combined mask.
        /// </summary>
        MMI_ACTION_LONGPRE = 8,
        MMI_ACTION_LONGBOUNCE = 16

    }

    /// <summary>
    /// The priority setting of Remote MMI.
    /// </summary>
    public enum RemoteMmiPriority
    {
        MMI_PRIORITY_NONE = 0,
        MMI_PRIORITY_LOW = 1,
        MMI_PRIORITY_HIGH = 2
    }

    /// <summary>
    /// The LED light sequence enum for LED devices.
    /// </summary>
    public enum RemoteMmiSequence
    {
        /// <summary>
        /// Starts at 1 rather than 0, so OFF has its own bit in SequenceMask and a mask of 0 means
        /// no sequence. OFF|SLOW is 5.
        /// </summary>
        MMI_LED_SEQUENCE_OFF = 1,
        MMI_LED_SEQUENCE_ON = 2,
        MMI_LED_SEQUENCE_SLOW = 4,
        MMI_LED_SEQUENCE_FAST = 8
    }

    /// <summary>
    /// The output type, i.e. detail device, that Remote MMI actually acts on it.
    /// </summary>
    public enum RemoteMmiType
    {
        /// <summary>
        /// These are plain ids, not bits, and each call names one type. An OR such as 1|2 would
        /// read as VOLUP.
        /// </summary>
        MMI_TYPE_PC = 0,
        MMI_TYPE_PHONE = 1,
        MMI_TYPE_VOLUP = 2,
        MMI_TYPE_VOLDOWN = 3,
        MMI_TYPE_MUTE = 4,
        MMI_TYPE_HOOK = 5,
        MMI_TYPE_HOOK_OFF = 6,
        MMI_TYPE_HOOK_ON = 7,
        MMI_TYPE_BLUETOOTH = 8,
        MMI_TYPE_TEAMS = 9
    }

    /// <summary>
    /// With Pack 4 the colour bytes sit at offsets 0 to 2, one padding byte follows, and Sequence
    /// starts at 4. The struct is 8 bytes and is passed by value to Ixmeren_SetRemoteMmiAction, so
    /// field order and packing must stay as they are.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    public struct RemoteMmiActionOutput
    {
        public byte Red;
        public byte Green;
        public byte Blue;
        public RemoteMmiSequence Sequence;
    }

    /// <summary>
    /// Layout: Type at 0, PriorityMask at 4, SequenceMask at 8, InputMask at 12. Output's three
    /// one-byte flags take 16 to 18, padded to 20 bytes in all.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct RemoteMmiDefinition
    {
        //This member contains the type of feature, i.e mute, or telephone
        public RemoteMmiType Type;

        //This member list the priorities of this configuration. For example, when a telephone exited and a incoming call comes, the High type is more prefer.
        public RemoteMmiPriority PriorityMask;

        //This member list the possible light sequence that we will act on
        public RemoteMmiSequence SequenceMask;

        public RemoteMmiInput InputMask;

        //This member lists all caps of the RemoteMmi output
        public RemoteMmiOutput Output;
    }

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate void RemoteMmiFunc(ushort deviceID, RemoteMmiType type, RemoteMmiInput action);

    [StructLayout(LayoutKind.Sequential)]
    internal struct RemoteMmiOutput
    {
        /// <summary>
        /// Each flag is one byte, so RemoteMmiOutput is 3 bytes. Without I1 each flag would take 4
        /// bytes, the struct would be 12, and RemoteMmiDefinition would grow with it.
        /// </summary>
        [MarshalAs(UnmanagedType.I1)]
        public bool Red;
        [MarshalAs(UnmanagedType.I1)]
        public bool Green;
        [MarshalAs(UnmanagedType.I1)]
        public bool Blue;
    }
    internal struct SettingDetails
    {
        public ListKeyValueNew[] ListKeyValues;
        public SettingInfo SettingInfo;
        public string CurrentValue;
        public string DependentDefaultValue;
        public ValidationRule ValidationRule;
    }

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate void BatteryStatusFunc(ushort deviceID, int levelInPercent, [MarshalAs(UnmanagedType.I1)] bool charging, [MarshalAs(UnmanagedType.I1)] bool batteryLow);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate void BusylightFunc(ushort deviceID, UsbBusylight eStatus);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate void ButtonInDataRawHidFunc(ushort deviceId, ushort usagePage, ushort usage, [MarshalAs(UnmanagedType.I1)] bool buttonInData);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate void ButtonInDataTranslatedFunc(ushort deviceId, HidInputDef translatedInData, [MarshalAs(UnmanagedType.I1)] bool buttonInData);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate void ButtonInDataTranslatedWithCidFunc(ushort deviceId, int iCid, HidInputDef translatedInData, [MarshalAs(UnmanagedType.I1)] bool buttonInData);

    /// <summary>
    /// Call action type
    /// </summary>
    public enum CallAction
    {
        /// <summary>
        /// Answer a call
        /// </summary>
        ACALL_ACTION_ACCEPT = 1,

        /// <summary>
        /// End an active call
        /// </summary>
        ACALL_ACTION_TERMINATE,

        /// <summary>
        /// Place a call on hold
        /// </summary>
        ACALL_ACTION_HOLD,

        /// <summary>
        /// Resume a call from holding
        /// </summary>
        ACALL_ACTION_RESUME,

        /// <summary>
        /// Reject an incoming call
        /// </summary>
        ACALL_ACTION_REJECT,

        /// <summary>
        /// Indicate a outgoing call
        /// </summary>
        ACALL_ACTION_CALL_OUT,

        /// <summary>
        /// Initiate a call
        /// </summary>
        ACALL_ACTION_ENTER_DIAL,

        /// <summary>
        /// Mute local audio device during a call
        /// </summary>
        ACALL_ACTION_MUTE,

        /// <summary>
        /// Unmute local audio device during a call
        /// </summary>
        ACALL_ACTION_UNMUTE,

        /// <summary>
        /// reserved currently
        /// </summary>
        ACALL_ACTION_DTMF,

        /// <summary>
        /// reserved currently
        /// </summary>
        ACALL_ACTION_REDIAL
    }

    /// <summary>
    /// CallAction numbering starts at 1 (ACCEPT 1 up to REDIAL 11), so an eAction of 0 matches no
    /// member. iCid is the same call id the call-control functions take.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate void CallActionFunc(ushort deviceID, int iCid, CallAction eAction);

    /// <summary>
    /// Return code type
    /// </summary>
    public enum CallReturn
    {
        /// <summary>
        /// Successed
        /// </summary>
        CALL_RETURN_SUCCESS = 0,

        /// <summary>
        /// The apply feature is not support by headset
        /// </summary>
        CALL_RETURN_NOT_SUPPORT_RCC = 1,

        /// <summary>
        /// The tall which cid assign is not exist
        /// </summary>
        CALL_RETURN_CALL_NOT_EXIST,

        /// <summary>
        /// The call which already exist which cid equals with called function
        /// </summary>
        CALL_RETURN_CALL_ALREADY_EXIST,

        /// <summary>
        /// The memory allocation for new call is failed, Application should acquire new cid API
        /// </summary>
        CALL_RETURN_CID_ALLOC_FAILED,

        /// <summary>
        /// Call context synchronize failed when apllication called API
        /// </summary>
        CALL_RETURN_CALL_SYNC_FAILED,

        /// <summary>
        /// The UC give a new cid which already exist in cache of DLL, it is UC's unexpected behavior
        /// </summary>
        CALL_RETURN_USER_CID_UNEXPECT,

        /// <summary>
        /// Active count bigger than defined, cannot place the new call
        /// </summary>
        CALL_RETURN_CALL_COUNT_LIMIT,

        /// <summary>
        /// The RCC feature is disenabled by UC
        /// </summary>
        CALL_RETURN_RCC_DISABLE_BY_YUC,

        /// <summary>
        /// The apply feature is not support by headset
        /// </summary>
        CALL_RETRUN_OPERATION_NOT_SUPPORT,

        /// <summary>
        /// Other default reply but except upper
        /// </summary>
        CALL_RETURN_OTHER = 9999
    }

    public enum CameraDirectionCmd
    {
        CAMERA_DIR_STOP = 0,
        CAMERA_DIR_UP = 1,
        CAMERA_DIR_DOWN = 2,
        CAMERA_DIR_LEFT = 3,
        CAMERA_DIR_RIGHT = 4,
    }

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate void CameraReadyFunc(ushort deviceId);

    /// <summary>
    /// Smart Tracking operation enum
    /// </summary>
    public enum CameraSmartTrackingOpt
    {
        CAMERA_SMART_TRACKING_DISABLE = 0,    //< Disable smart tracking
        CAMERA_AUTOFRAMING_TRACKING = 1,      //< Auto framing tracking
        CAMERA_VOICE_TRACKING = 2,            //< Voice tracking
        CAMERA_PRESENTER_TRACKING = 3,        //< Presenter tracking
    }

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate void CameraSmartTrackingOptFunc(ushort deviceID, CameraSmartTrackingOpt eType);

    internal struct CameraSmartTrackingOptList
    {
        public ushort Count;
        public IntPtr optSmartTracking;
    }

    public enum CameraZoomCmd
    {
        CAMERA_ZOOM_STOP = 0,
        CAMERA_ZOOM_IN = 1,
        CAMERA_ZOON_OUT = 2,
    }

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate void DialNumChangedFunc(ushort deviceID, int iCid, IntPtr dialNum);
    public enum EqualizerMode
    {
        /// <summary>
        ///     Equalizer mode: Normal
        /// </summary>
        Equalizer_Normal,

        /// <summary>
        ///     Equalizer mode: Bass
        /// </summary>
        Equalizer_Bass,

        /// <summary>
        ///     Equalizer mode: Treble
        /// </summary>
        Equalizer_Treble
    }

    /// <summary>
    /// Values are implicit from NoError at 0, which makes NUMBER_OF_IXMEREN_ERRORCODES 21. It stays
    /// a count only while it is last.
    /// </summary>
    public enum ErrorStatusDef
    {
        NoError = 0,
        SSLError,
        CertError,
        NetworkError,
        DownloadError,
        ParseError,
        OtherError,
        DeviceInfoError,
        FileNotAccessible,
        FileNotCompatible,
        Device_NotFound,
        Parameter_fail,
        Authorization_failed,
        FileNotAvailable,
        ConfigParseError,
        SetSettings_Fail,
        Device_Reboot,
        Device_ReadFail,
        Device_NotReady,
        FilePartiallyCompatible,
        SdkTooOldForFwUpdateError,        
        NUMBER_OF_IXMEREN_ERRORCODES
    }

    internal struct ConfigParams
    {
        public IntPtr CloudConfigParams;
        public IntPtr Reserved;
    }

    internal struct ConfigParamsCloud
    {
        /// <summary>
        /// BlockAllNetworkAccess is one byte, so 3 bytes of padding on 32-bit, or 7 on 64-bit, come
        /// before the first string pointer.
        /// </summary>
        [MarshalAs(UnmanagedType.I1)]
        public bool BlockAllNetworkAccess;
        /// <summary>
        /// If this struct is written with Marshal.StructureToPtr, the strings are allocated as
        /// separate native copies. They are released by Marshal.DestroyStructure, not by freeing
        /// the outer block alone.
        /// </summary>
        public string BaseUrlCapabilities;
        public string BaseUrlFw;
        public string Proxy;
    }

    /// <summary>
    /// Control type used to present a setting
    /// </summary>
    public enum ControlType
    {
        cntrlRadio = 0,
        cntrlToggle = 1,
        cntrlComboBox = 2,
        cntrlDrpDown = 3,
        cntrlLabel = 4,
        cntrlTextBox = 5,
        cntrlButton = 6,
        cntrlUnknown = 7,
    }

    /// <summary>
    /// Data type of a setting value
    /// </summary>
    public enum DataType
    {
        settingShort = 0,
        settingString = 1,
    }

    public enum AudioMode
    {
        AM_HANDFREE = 0,
        AM_HEADSET = 1,
    }

}
