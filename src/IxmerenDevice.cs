using System;
using System.Runtime.InteropServices;

namespace GalveVel
{
    /// <summary>
    /// Callback delegate prototypes
    /// </summary>
    /// <param name="deviceId"></param>
    /// <param name="settings"></param>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate void SettingsListenerFunc(UInt16 deviceId, IntPtr settings);

    /// <summary>
    /// Native code keeps only a raw function pointer, so any delegate instance passed out must stay
    /// referenced on the managed side for as long as it is registered, or the garbage collector may
    /// reclaim it and the callback will hit freed memory. I1 makes the flag a single byte instead
    /// of the default four-byte Win32 BOOL.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate void SoftPhoneFocusChangeFunc([MarshalAs(UnmanagedType.I1)] bool bInfocus);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate void SyncContactListFunc(UInt16 deviceId);

    /// <summary>
    /// Busyight States
    /// </summary>
    public enum UsbBusylight
    {
        /// <summary>
        /// Values are implicit and start at 0 in declaration order, so inserting a member anywhere
        /// but the end renumbers every later state.
        /// </summary>
        BUSYLIGHT_UNKNOWN = 0,
        BUSYLIGHT_RING,
        BUSYLIGHT_TALKING,
        BUSYLIGHT_HOLD,
        BUSYLIGHT_MUTE,
        BUSYLIGHT_DIALINNG,
        BUSYLIGHT_ONLINE,
        BUSYLIGHT_OFFLINE,
        BUSYLIGHT_LEFT,
        BUSYLIGHT_BUSY,
        BUSYLIGHT_NOT_DISTURB,
        BUSYLIGHT_OFFWORK,
    }

    /// <summary>
    /// Wizard Modes
    /// </summary>
    public enum WizardModes
    {
        /// <summary>
        /// No_Wizard is 0 and therefore also default(WizardModes).
        /// </summary>
        No_Wizard,
        Normal_Wizard,
    }

    /// <summary>
    /// Ixmeren Settings
    /// </summary>
    internal struct SettingInfo
    {
        /// <summary>
        /// Setting Guid
        /// </summary>
        public string Guid;
        /// <summary>
        /// Setting Name
        /// </summary>
        public string SettingName;
        /// <summary>
        /// Help Text
        /// </summary>
        public string HelpText;
        /// <summary>
        /// Current Value (varies upon data type)
        /// </summary>
        public IntPtr CurrentValue;
        /// <summary>
        /// Size of list for listable items
        /// </summary>
        public int ListSize;
        /// <summary>
        /// List Items
        /// </summary>
        public IntPtr ListKeyValues;
        /// <summary>
        /// Validation rule support for matching devices
        /// </summary>
        [MarshalAs(UnmanagedType.I1)]
        public bool IsValidationSupport;
        /// <summary>
        /// Validation rules
        /// </summary>
        public IntPtr ValidationRules;
        /// <summary>
        /// Fields are laid out sequentially in declaration order, so reordering, inserting or
        /// removing any field shifts every later offset and breaks the native view of this struct.
        /// </summary>
        [MarshalAs(UnmanagedType.I1)]
        public bool IsDeviceRestart;
        /// <summary>
        /// Whether this setting is protected on matching devices
        /// </summary>
        [MarshalAs(UnmanagedType.I1)]
        public bool IsSettingProtected;
        /// <summary>
        /// Whether this setting protection is currently enabled for matching devices
        /// </summary>
        [MarshalAs(UnmanagedType.I1)]
        public bool IsSettingProtectionEnabled;
        /// <summary>
        /// Setting Control type
        /// </summary>
        public ControlType CntrlType;
        /// <summary>
        /// Setting Data type
        /// </summary>
        public DataType SettingDataType;
        /// <summary>
        /// Setting group name
        /// </summary>
        public string GroupName;
        /// <summary>
        /// Group helper text
        /// </summary>
        public string GroupHelpText;
        /// <summary>
        /// If the setting has a dependency of another setting
        /// </summary>
        [MarshalAs(UnmanagedType.I1)]
        public bool IsDepedentsetting;
        /// <summary>
        /// The dependent default value of the setting
        /// </summary>
        public IntPtr DependentDefaultValue;
    }

    /// <summary>
    /// ValidationRule struct
    /// </summary>
    internal struct ValidationRule
    {
        public int MinLength;
        public int MaxLength;
        /// <summary>
        /// Left as a pointer so the expression is read explicitly; a null pointer has to be checked
        /// before reading it.
        /// </summary>
        public IntPtr RegexExp;
    }

    /// <summary>
    /// YL_CameraLayout struct
    /// </summary>
    internal struct YL_CameraLayout
    {
        public int devId;
        public int left;
        public int top;
        public int width;
        public int height;
    }

    /// <summary>
    /// YL_CameraLayoutList struct
    /// </summary>
    internal struct YL_CameraLayoutList
    {
        public int Count;
        public IntPtr CameraLayoutInfos;
    }

    /// <summary>
    /// YL_CameraPresetInfo struct
    /// </summary>
    internal struct YL_CameraPresetInfo
    {
        /// <summary>
        /// Preset index (0-5)
        /// </summary>
        public ushort presetIndex;
        /// <summary>
        /// Path for the thumbnail
        /// </summary>
        public IntPtr picPath;
    }

    /// <summary>
    /// YL_CameraPresetList struct
    /// </summary>
    internal struct YL_CameraPresetList
    {
        /// <summary>
        /// The number of preset pictures, 6
        /// </summary>
        public ushort presetCount;
        /// <summary>
        /// Preset information, the size is provided by presetCount
        /// </summary>
        public IntPtr presetInfo;
    }

    /// <summary>
    /// Contact information
    /// </summary>
    internal struct YL_ContactInfo
    {
        /// <summary>
        /// Contact name
        /// </summary>
        public string name;
        /// <summary>
        /// Contact number
        /// </summary>
        public string number;
    }

    /// <summary>
    /// Contact information list
    /// </summary>
    internal struct YL_ContactInfoList
    {
        /// <summary>
        /// Being UInt16, the count cannot exceed 65535 entries.
        /// </summary>
        public UInt16 Count;
        public IntPtr ContactInfos;
    }

    /// <summary>
    /// Ixmeren Device information
    /// </summary>
    internal struct IxmerenPairedDevice
    {
        /// <summary>
        /// Device name
        /// </summary>
        public string DeviceName;
        /// <summary>
        /// Device BT address
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
        public byte[] DeviceBTAddr;
        /// <summary>
        /// Device connection status
        /// </summary>
        [MarshalAs(UnmanagedType.I1)]
        public bool IsConnected;
    }

    /// <summary>
    /// Ixmeren Device List
    /// </summary>
    internal struct IxmerenPairingList
    {
        public UInt16 PairedDeviceCount;
        public DeviceSearchStatus SearchStatus;
        public IntPtr PairedDeviceInfo;
    }

    /// <summary>
    /// Ixmeren Device Informaiton
    /// </summary>
    internal struct Ixmeren_DeviceInfo
    {
        /// <summary>
        /// Text fields here are raw pointers, not strings, so the marshaler neither converts nor
        /// frees them; read them with Marshal.PtrToString* while the native memory is still live.
        /// </summary>
        public UInt16 DeviceId;
        public UInt16 ProductId;
        public UInt16 VendorId;
        public IntPtr DeviceName;
        public IntPtr UsbDevicePath;
        public IntPtr ParentInstanceId;
        public ErrorStatusDef ErrorStatus;
        /// <summary>
        /// Each I1 bool occupies one byte; dropping the attribute would widen it to four bytes and
        /// shift the fields after it.
        /// </summary>
        [MarshalAs(UnmanagedType.I1)]
        public bool IsDongleDevice;
        public IntPtr DongleName;
        public IntPtr VariantType;
        public IntPtr SerialNumber;
        [MarshalAs(UnmanagedType.I1)]
        public bool IsInFirmwareUpdateMode;
        public DeviceConnectionType DeviceConnectionType;
        public UInt32 ConnectionId;
        public UInt16 ParentDeviceId;
    }


    /// <summary>
    /// Time and Date
    /// </summary>
    internal struct Timedate
    {
        /// <summary>
        /// Layout must stay in this order with int fields only, matching the native struct field
        /// for field.
        /// </summary>
        public int sec;
        public int min;
        public int hour;
        public int mday;
        public int mon;
        public int year;
        public int wday;
    }
}
