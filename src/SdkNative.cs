using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;

namespace GalveVel
{
    internal class SdkNative
    {
        #region basic APIs
        /// <summary>
        /// Get firmware version of SDK.
        /// </summary>
        /// <param name="builder">[out] Version of SDK.</param>
        /// <param name="count">[in] The length of builder.</param>
        /// <returns> ReturnCode.Ixmeren_SUCCESS : success. </returns> 
        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_GetVersion",
           CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        internal static extern ReturnCodeDef Ixmeren_GetVersion(StringBuilder version, int count);

        /// <summary>
        /// SetAppID.
        /// </summary>
        /// <param name="appId">[in] Application ID</param>
        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_SetAppID",
           CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        internal static extern void Ixmeren_SetAppID(string appId);

        /// <summary>
        /// Initialize the LibGalveVel. Do not call it repeatedly, otherwise SDK will not work properly.
        /// </summary>
        /// <param name="firstscanDoneCallbackPointer">[in] first scan device is done. </param>
        /// <param name="deviceAttachedCallbackPointer">[in] Ixmeren devices have been connected. </param>
        /// <param name="deviceDetachedCallbackPointer">[in] Ixmeren devices have been dismantled. </param>
        /// <param name="configParams">[in] Custom configuration parameters. </param>
        /// <returns>True(success),False(fail). </returns>
        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_Initialize",
           CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        [return: MarshalAs(UnmanagedType.I1)]
        internal static extern Boolean Ixmeren_Initialize(
            [MarshalAs(UnmanagedType.FunctionPtr)]FirstScanForDevicesDoneFunc firstscanDoneCallbackPointer,
            [MarshalAs(UnmanagedType.FunctionPtr)]DeviceAttachedFunc deviceAttachedCallbackPointer,
            [MarshalAs(UnmanagedType.FunctionPtr)]DeviceRemovedFunc deviceDetachedCallbackPointer,
            [MarshalAs(UnmanagedType.FunctionPtr)]ButtonInDataRawHidFunc buttonInDataRawHidCallbackpointer,
            [MarshalAs(UnmanagedType.FunctionPtr)]ButtonInDataTranslatedFunc buttonInDataTranslatedCallbackpointer,
             IntPtr configParams
            );
        /// <summary>
        /// Uninitialize the SDK. Do not call any other methods of the library after calling this method.
        /// </summary>
        /// <returns>True(success),False(fail). </returns>
        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_Uninitialize",
           CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        [return: MarshalAs(UnmanagedType.I1)]
        internal static extern Boolean Ixmeren_Uninitialize();
        #endregion

        #region firmware operations APIs

        /// <summary>
        /// The result is only a ReturnCodeDef, and that enum holds Firmware_UpToDate and
        /// Firmware_Available next to its error codes. A value other than Return_OK is therefore
        /// not by itself a failure.
        /// </summary>
        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_CheckForFirmwareUpdate", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        internal static extern ReturnCodeDef Ixmeren_CheckForFirmwareUpdate(UInt16 uDeviceId);

        /// <summary>
        /// Returns a pointer into library memory. Check it for IntPtr.Zero before reading it with
        /// Marshal.PtrToStructure, and keep the managed struct used for that identical to the
        /// native one field for field. Copy every string out before the pointer is released.
        /// </summary>
        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_GetLatestFirmwareInformation", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        internal static extern IntPtr Ixmeren_GetLatestFirmwareInformation(UInt16 uDeviceId);

        /// <summary>
        /// Same ownership rules as the single-record call above. A list shaped like FirmwareList
        /// carries a 16-bit count, and no more entries may be read than that count gives.
        /// </summary>
        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_GetAllFirmwareInformation", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        internal static extern IntPtr Ixmeren_GetAllFirmwareInformation(UInt16 uDeviceId);

        /// <summary>
        /// Takes a pointer the library returned, exactly once. After this returns, every pointer
        /// reachable through it is invalid too, so strings behind fields such as Version or
        /// ReleaseNotes must be copied with Marshal.PtrToStringAnsi beforehand.
        /// </summary>
        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_FreeFirmwareInfo", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        [return: MarshalAs(UnmanagedType.I1)]
        internal static extern bool Ixmeren_FreeFirmwareInfo(IntPtr pInfo);

        /// <summary>
        /// Takes the list pointer itself, once. Entries and strings reached through the list are
        /// gone after it returns, so convert them to managed values first.
        /// </summary>
        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_FreeFirmwareInfoList", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        [return: MarshalAs(UnmanagedType.I1)]
        internal static extern bool Ixmeren_FreeFirmwareInfoList(IntPtr firmwareInfolist);

        /// <summary>
        /// version is passed as a temporary ANSI copy that is released when the call returns.
        /// </summary>
        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_DownloadFirmware", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        internal static extern ReturnCodeDef Ixmeren_DownloadFirmware(UInt16 uDeviceId , string version);

        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_DownloadLatestFirmware", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        internal static extern ReturnCodeDef Ixmeren_DownloadLatestFirmware(UInt16 uDeviceId);

        /// <summary>
        /// Unlike the string-taking calls, filepath is a raw pointer, so the caller builds the
        /// native string itself, for example with Marshal.StringToHGlobalAnsi. The caller keeps
        /// that buffer alive until this call returns and then frees it with the matching
        /// Marshal.FreeHGlobal. Freeing it earlier hands the library released memory.
        /// </summary>
        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_UpdateFirmware", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        internal static extern ReturnCodeDef Ixmeren_UpdateFirmware(UInt16 uDeviceId, IntPtr filepath);

        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_CancelFirmwareDownload", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        internal static extern ReturnCodeDef Ixmeren_CancelFirmwareDownload(UInt16 uDeviceId);

        /// <summary>
        /// version is a temporary ANSI copy. The returned path is library memory: check it for
        /// IntPtr.Zero, read it with Marshal.PtrToStringAnsi, and give it back through
        /// Ixmeren_FreeString rather than a managed free.
        /// </summary>
        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_GetFirmwareFilePath", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        internal static extern IntPtr Ixmeren_GetFirmwareFilePath(UInt16 uDeviceId,string version);

        /// <summary>
        /// The library keeps only a function pointer to the delegate passed here. Hold the delegate
        /// in a field for as long as progress can be reported, or a collected delegate leaves the
        /// library calling freed code. percentage arrives as an unsigned 16-bit value alongside the
        /// event type and status.
        /// </summary>
        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_RegisterFirmwareProgressCallBack", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        internal static extern void Ixmeren_RegisterFirmwareProgressCallBack(
            [MarshalAs(UnmanagedType.FunctionPtr)]RegisterFirmwareUpdateProgressFunc registerFirmwareProgressCallbackPointer
            );



        #endregion


        #region device managerment event APIs
        /// <summary>
        /// Obtains the state which the application first scan for Ixmeren USB devices is done. 
        /// </summary>
        /// <returns>True(device scan done),False(device scan is not done). </returns>
        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_IsFirstScanForDevicesDone",
           CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        [return: MarshalAs(UnmanagedType.I1)]
        internal static extern Boolean Ixmeren_IsFirstScanForDevicesDone();
        #endregion

        #region device information APIs
        /// <summary>
        /// Indicate whether a Ixmeren device is attached to the computer.
        /// </summary>
        /// <param name="deviceID">[in] The ID of a device. </param>
        /// <returns>True(attached),False(dis-attached). </returns>
        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_IsDeviceAttached",
           CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        [return: MarshalAs(UnmanagedType.I1)]
        internal static extern Boolean Ixmeren_IsDeviceAttached(UInt16 deviceID);

        /// <summary>
        /// get all devices which connect to computer.
        /// </summary>
        /// <param name="count">>[out] the count of devices which found.</param>
        /// <param name="deviceInfoList">[in] The Pointer of device information list.</param>
        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_GetAttachedIxmerenDevices",
           CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        internal static extern void Ixmeren_GetAttachedIxmerenDevices(ref Int32 count, IntPtr deviceInfoList);

        /// <summary>
        /// Free the DeviceInfo structure.
        /// </summary>
        /// <param name="info">[in] Information of a device. </param>
        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_FreeDeviceInfo",
           CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        internal static extern void Ixmeren_FreeDeviceInfo(Ixmeren_DeviceInfo info);

        /// <summary>
        /// Obtains the ESN (Electronic Serial Number) of the Ixmeren Device. Each is unique. 
        /// </summary>
        /// <param name="deviceID">[in] The ID of a device. </param>
        /// <param name="builder">[out] Each is unique.</param>
        /// <param name="count">[in] The length of builder.</param>
        /// <returns>ReturnCode.Ixmeren_SUCCESS : success. </returns> 
        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_GetESN",
           CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        internal static extern ReturnCodeDef Ixmeren_GetESN(UInt16 deviceID, StringBuilder esn, Int32 count);

        /// <param name="deviceID">[in] The ID of a device. </param>
        /// <param name="builder">[out] Current firmware version for device.</param>
        /// <param name="count">[in] The length of builder.</param>
        /// <returns>ReturnCode.Ixmeren_SUCCESS : success. </returns> 
        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_GetFirmwareVersion",
           CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        internal static extern ReturnCodeDef Ixmeren_GetFirmwareVersion(UInt16 deviceID, StringBuilder firmwareVersion,
            Int32 count);

        /// <summary>
        /// Get the number of USB device attached to the computer
        /// </summary>
        /// <returns>number of device.</returns> 
        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_GetAttachedIxmerenDeviceNumber",
           CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        internal static extern Int32 Ixmeren_GetAttachedIxmerenDeviceNumber();

        /// <summary>
        /// Upload device log to Ixmeren cloud 
        /// </summary>
        /// <param name="deviceID">[in] The ID of a device. </param>
        /// <returns>ReturnCode.Ixmeren_SUCCESS : success. </returns> 
        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_UploadDevLogToCloud",
           CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        internal static extern ReturnCodeDef Ixmeren_UploadDevLogToCloud(UInt16 deviceID);

        /// <summary>
        ///  export device log zip file  to local file path
        /// </summary>
        /// <param name="deviceID">[in] The ID of a device. </param>
        /// <param name="builder">[in] Local file path .</param>
        /// <returns>ReturnCode.Ixmeren_SUCCESS : success. </returns> 
        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_ExportDevLog",
           CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        internal static extern ReturnCodeDef Ixmeren_ExportDevLog(UInt16 deviceID, string path);

        /// <summary>
        /// register log upload or export progress callback
        /// </summary>
        /// <param name="uploadcallback">[in] func pointer .</param>
        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_RegisterLogProgressCallBack",
           CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        internal static extern void Ixmeren_RegisterLogProgressCallBack(
            [MarshalAs(UnmanagedType.FunctionPtr)]LogProgressFunc LogProgressCallbackPointer);
        #endregion

        #region device feature APIs
        /// <summary>
        /// Indicate whether a Ixmeren device has off hook feature or not.
        /// </summary>
        /// <param name="deviceID">[in] The ID of a device. </param>
        /// <returns>True(supported),False(not supported). </returns>
        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_IsOffHookSupported",
           CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        [return: MarshalAs(UnmanagedType.I1)]
        internal static extern Boolean Ixmeren_IsOffHookSupported(UInt16 deviceID);

        /// <summary>
        /// Set offline or online. 
        /// </summary>
        /// <param name="deviceID">[in] The ID of a device. </param>
        /// <param name="bOffHook">[in] True(offline),False(online). </param>
        /// <returns>ReturnCode.Ixmeren_SUCCESS : success. </returns> 
        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_SetOffHook",
           CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        internal static extern ReturnCodeDef Ixmeren_SetOffHook(UInt16 deviceID, [MarshalAs(UnmanagedType.I1)]Boolean bOffHook);

        /// <summary>
        /// Indicate whether a Ixmeren device has hold feature or not.
        /// </summary>
        /// <param name="deviceID">[in] The ID of a device. </param>
        /// <returns>True(supported),False(not supported). </returns>
        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_IsHoldSupport",
           CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        [return: MarshalAs(UnmanagedType.I1)]
        internal static extern Boolean Ixmeren_IsHoldSupport(UInt16 deviceID);

        /// <summary>
        /// Set hold or resume. 
        /// </summary>
        /// <param name="deviceID">[in] The ID of a device. </param>
        /// <param name="bHold">[in] True(hold),False(resume). </param>
        /// <returns>ReturnCode.Ixmeren_SUCCESS : success. </returns>
        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_SetHold",
           CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        internal static extern ReturnCodeDef Ixmeren_SetHold(UInt16 deviceID, [MarshalAs(UnmanagedType.I1)]Boolean bHold);

        /// <summary>
        /// Indicate whether a Ixmeren device has mute feature or not.
        /// </summary>
        /// <param name="deviceID">[in] The ID of a device. </param>
        /// <returns>True(supported),False(not supported). </returns>
        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_IsMuteSupported",
           CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        [return: MarshalAs(UnmanagedType.I1)]
        internal static extern Boolean Ixmeren_IsMuteSupported(UInt16 deviceID);

        /// <summary>
        /// Set mute or not.
        /// </summary>
        /// <param name="deviceID">[in] The ID of a device. </param>
        /// <param name="bMute">[in] True(mute),False(not mute). </param>
        /// <returns>ReturnCode.Ixmeren_SUCCESS : success. </returns>
        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_SetMute",
           CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        internal static extern ReturnCodeDef Ixmeren_SetMute(UInt16 deviceID, [MarshalAs(UnmanagedType.I1)]Boolean bMute);

        /// <summary>
        /// Indicate whether a Ixmeren device has ring feature or not.
        /// </summary>
        /// <param name="deviceID">[in] The ID of a device. </param>
        /// <returns>True(supported),False(not supported). </returns>
        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_IsRingSupported",
           CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        [return: MarshalAs(UnmanagedType.I1)]
        internal static extern Boolean Ixmeren_IsRingSupported(UInt16 deviceID);

        /// <summary>
        /// Ring. 
        /// </summary>
        /// <param name="deviceID">[in] The ID of a device. </param>
        /// <param name="bRing">[in] whether ring or not. </param>
        /// <returns>ReturnCode.Ixmeren_SUCCESS : success. </returns>
        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_SetRing",
           CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        internal static extern ReturnCodeDef Ixmeren_SetRing(UInt16 deviceID, [MarshalAs(UnmanagedType.I1)]Boolean bRing);

        /// <summary>
        /// Indicate whether a Ixmeren device has online/offline feature or not.
        /// </summary>
        /// <param name="deviceID">[in] The ID of a device. </param>
        /// <returns>True(supported),False(not supported). </returns>
        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_IsOnlineSupported",
           CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        [return: MarshalAs(UnmanagedType.I1)]
        internal static extern Boolean Ixmeren_IsOnlineSupported(UInt16 deviceID);

        /// <summary>
        /// Set online or offline. 
        /// </summary>
        /// <param name="deviceID">[in] The ID of a device. </param>
        /// <param name="bOnline">[in] True(online),False(offline). </param>
        /// <returns>ReturnCode.Ixmeren_SUCCESS : success. </returns>
        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_SetOnline",
           CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        internal static extern ReturnCodeDef Ixmeren_SetOnline(UInt16 deviceID,
            [MarshalAs(UnmanagedType.I1)]Boolean bOnline);

        /// <summary>
        /// Indicate whether a Ixmeren device has Yl-Hid or Std-Hid feature or not. 
        /// </summary>
        /// <param name="deviceID">[in] The ID of a device. </param>
        /// <returns>True(supported),False(not supported). </returns>
        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_IsYlHidStdHidSupported",
           CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        [return: MarshalAs(UnmanagedType.I1)]
        internal static extern Boolean Ixmeren_IsYlHidStdHidSupported(UInt16 deviceID);

        /// <summary>
        /// Obtains the state for Yl-Hid working state, such as Yl-Hidyl-Hid:online/Std-Hid:offline. 
        /// </summary>
        /// <param name="deviceID">[in] The ID of a device. </param>
        /// <param name="state">[out] HidStateDef.NO_DEVICES ,HidStateDef.YL_HID_ONLINE ,HidStateDef.STD_HID_ONLINE. </param>
        /// <returns>ReturnCode.Ixmeren_SUCCESS : success. </returns>
        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_GetHidWorkingState",
           CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        internal static extern ReturnCodeDef Ixmeren_GetHidWorkingState(UInt16 deviceID, out HidStateDef state);

        /// <summary>
        /// Set hid working state. 
        /// </summary>
        /// <param name="deviceID">[in] The ID of a device. </param>
        /// <param name="state">[in] HidStateDef. </param>
        /// <returns>ReturnCode.Ixmeren_SUCCESS : success. </returns>
        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_SetHidWorkingState",
           CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        internal static extern ReturnCodeDef Ixmeren_SetHidWorkingState(UInt16 deviceID, HidStateDef state);

        /// <summary>
        /// Indicate whether the Ixmeren USB headset enable Std-Hid or not.
        /// </summary>
        /// <returns>True(enable),False(not enable). </returns>
        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_IsStdHidEventsFromIxmerenDevicesEnabled",
           CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        [return: MarshalAs(UnmanagedType.I1)]
        internal static extern Boolean Ixmeren_IsStdHidEventsFromIxmerenDevicesEnabled();

        /// <summary>
        /// Set enable Std-Hid or not. 
        /// </summary>
        /// <param name="hidEvents">[in]  True(enable),False(not enable). </param>
        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_SetStdHidEventsFromIxmerenDevices",
           CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        internal static extern void Ixmeren_SetStdHidEventsFromIxmerenDevices(
            [MarshalAs(UnmanagedType.I1)]Boolean hidEvents);

        /// <summary>
        /// Check the specified feature if is supported by the device.
        /// </summary>
        /// <param name="deviceID">[in] The ID of a device. </param>
        /// <param name="DeviceFeature">[in] A DeviceFeature to be checked. </param>
        /// <returns>True(support),False(not supported). </returns>
        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_IsFeatureSupported",
         CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        [return: MarshalAs(UnmanagedType.I1)]
        internal static extern Boolean Ixmeren_IsFeatureSupported(UInt16 deviceID, DeviceFeature eFea);

        /// <summary>
        /// The library writes count, the number of entries behind the returned pointer. Read no
        /// more than count entries, and check the pointer for IntPtr.Zero first.
        /// </summary>
        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_GetSupportedFeatures", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        internal static extern IntPtr Ixmeren_GetSupportedFeatures(UInt16 deviceID, out int count);

        /// <summary>
        /// Takes the exact pointer returned by Ixmeren_GetSupportedFeatures, once. Copy its entries
        /// into managed memory before calling, since they are invalid afterwards.
        /// </summary>
        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_FreeSupportedFeatures", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        internal static extern void Ixmeren_FreeSupportedFeatures(IntPtr features);
        #endregion

        /// <summary>
        ///  get device setting by setting key
        /// </summary>
        /// <param name="guid">[in] Ixmeren device ID</param>
        /// <param name="key">[in] setting key</param>
        ///  <returns> An item to be retrieved.</returns> 
        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_GetSetting",
         CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        internal static extern IntPtr Ixmeren_GetSetting(UInt16 deviceID, [MarshalAs(UnmanagedType.LPStr)]String guid);

        /// <summary>
        ///  get device settings
        /// </summary>
        /// <param name="guid">[in] Ixmeren device ID</param>
        ///  <returns> The list of items.</returns> 
        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_GetSettings",
         CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        internal static extern IntPtr Ixmeren_GetSettings(UInt16 deviceID);

        /// <summary>
        /// change device setting items
        /// </summary>
        /// <param name="guid">[in] Ixmeren device ID</param>
        /// <param name="item">[in] setting item</param>
        /// <returns>ReturnCode.Ixmeren_SUCCESS : success. </returns> 
        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_SetSettings",
         CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        internal static extern ReturnCodeDef Ixmeren_SetSettings(UInt16 deviceID, IntPtr setting);

        /// <summary>
        /// register setting change call back
        /// </summary>
        /// <param name="guid">[in] Ixmeren device ID</param>
        /// <param name="callback">[in] call back when setting change</param>
        /// <param name="settings">[in] settings</param>
        /// <returns>ReturnCode.Ixmeren_SUCCESS : success. </returns> 
        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_SetSettingsChangeListener",
         CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        internal static extern ReturnCodeDef Ixmeren_SetSettingsChangeListener(UInt16 deviceID,
            [MarshalAs(UnmanagedType.FunctionPtr)]SettingsListenerFunc listener, IntPtr settings);

        /// <summary>
        /// Any pointer read out of the released block, such as the SettingInfos array of
        /// DeviceSettingss or the Value strings of ListKeyValue, becomes invalid with it. Convert
        /// those into managed values first, and pass each settings pointer here only once.
        /// </summary>
        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_FreeDeviceSettings", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        internal static extern void Ixmeren_FreeDeviceSettings(IntPtr setting);

        /// <summary>
        /// free string
        /// </summary>
        /// <param name="unsigned short ptr">[in] string ptr</param>
        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_FreeString",
        CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        internal static extern void Ixmeren_FreeString(IntPtr strPtr);

        #region device operations APIs
        /// <summary>
        /// Reboot a Ixmeren device.
        /// </summary>
        /// <param name="deviceID">[in] The ID of a device. </param>
        /// <returns>ReturnCode.Ixmeren_SUCCESS : success. </returns> 
        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_Reboot",
           CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        internal static extern ReturnCodeDef Ixmeren_Reboot(UInt16 deviceID);

        /// <summary>
        /// Clear all user data on device.
        /// </summary>
        /// <param name="deviceID">[in] The ID of a device. </param>
        /// <returns>ReturnCode.Ixmeren_SUCCESS : success. </returns> 
        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_FactoryReset",
           CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        internal static extern ReturnCodeDef Ixmeren_FactoryReset(UInt16 deviceID);

        /// <summary>
        /// Indicate whether set clock to device is supported.
        /// </summary>
        /// <param name="deviceID">[in] The ID of a device. </param>
        /// <returns>True(supported),False(not supported). </returns>
        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_IsSetDateTimeSupported",
          CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        [return: MarshalAs(UnmanagedType.I1)]
        internal static extern Boolean Ixmeren_IsSetDateTimeSupported(UInt16 deviceID);

        /// <summary>
        /// Set the unified clock to Ixmeren device.
        /// </summary>
        /// <param name="deviceID">[in] The ID of a device. </param>
        /// <param name="dateTime">[in] Device time</param>
        /// <returns>ReturnCode.Ixmeren_SUCCESS : success. </returns> 
        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_SetDateTime",
           CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        internal static extern ReturnCodeDef Ixmeren_SetDateTime(UInt16 deviceID, IntPtr dateTime);

        /// <summary>
        /// Get list of remote MMIs associated with the device
        /// </summary>
        /// <param name="deviceID">[in] The ID of a device. </param>
        /// <param name="types">[out] List of MMIs available. </param>
        /// <param name="count">[out] Number of MMIs.</param>
        /// <returns>ReturnCode.Ixmeren_SUCCESS : success. </returns> 
        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_GetRemoteMmiTypes",
           CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        internal static extern ReturnCodeDef Ixmeren_GetRemoteMmiTypes(UInt16 deviceID,
             out IntPtr types, out Int32 count);

        /// <summary>
        /// Free the RemoteMmiTypes structure.
        /// </summary>
        /// <param name="types">[in] Information of MMIs. </param>
        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_FreeRemoteMmiTypes",
           CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        internal static extern void Ixmeren_FreeRemoteMmiTypes(IntPtr types);

        /// <summary>
        /// Indicate whether remote MMI (LcdHardkey or LedHardkey) is in the focus of the computer. 
        /// </summary>
        /// <param name="deviceID">[in] The ID of a device. </param>
        /// <param name="type">[in] RemoteMmiType .</param>
        /// <param name="isInFocus">[out] out boolean value .</param>
        /// <returns>ReturnCode.Ixmeren_SUCCESS : success. </returns> 
        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_IsRemoteMmiInFocus",
           CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        internal static extern ReturnCodeDef Ixmeren_IsRemoteMmiInFocus(UInt16 deviceID,
                 RemoteMmiType type, [MarshalAs(UnmanagedType.I1)]out Boolean isInFocus);

        /// <summary>
        /// If the remote MMI (LcdHardkey or LedHardkey) is not in the focus of the computer, this method will cause the computer to generate a focus event. 
        /// </summary>
        /// <param name="deviceID">[in] The ID of a device. </param>
        /// <param name="type">[in] RemoteMmiType</param>
        /// <param name="action">[in] RemoteMmiInput .</param>
        /// <param name="priority">[in] RemoteMmiPriority .</param>
        /// <returns>ReturnCode.Ixmeren_SUCCESS : success. </returns> 
        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_GetRemoteMmiFocus",
           CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        internal static extern ReturnCodeDef Ixmeren_GetRemoteMmiFocus(UInt16 deviceID, RemoteMmiType type,
          RemoteMmiInput action, RemoteMmiPriority priority);

        /// <summary>
        /// Release remote MMI focus. 
        /// </summary>
        /// <param name="deviceID">[in] The ID of a device. </param>
        /// <param name="type">[in] RemoteMmiType .</param>
        /// <returns>ReturnCode.Ixmeren_SUCCESS : success. </returns> 
        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_ReleaseRemoteMmiFocus",
           CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        internal static extern ReturnCodeDef Ixmeren_ReleaseRemoteMmiFocus(UInt16 deviceID, RemoteMmiType type);

        /// <summary>
        /// Output information for remote MMI. 
        /// </summary>
        /// <param name="deviceID">[in] The ID of a device. </param>
        /// <param name="type">[in] RemoteMmiType .</param>
        /// <param name="outputAction">[in] RemoteMmiActionOutput .</param>
        /// <returns>ReturnCode.Ixmeren_SUCCESS : success. </returns> 
        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_SetRemoteMmiAction",
         CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        internal static extern ReturnCodeDef Ixmeren_SetRemoteMmiAction(UInt16 deviceID,
             RemoteMmiType type, RemoteMmiActionOutput outputAction);

        /// <summary>
        /// Register a callback to receive remote MMI input information. 
        /// </summary>
        /// <param name="callback">[in] remote MMI input information callback. </param>
        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_RegisterRemoteMmiCallback",
         CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        internal static extern void Ixmeren_RegisterRemoteMmiCallback(
             [MarshalAs(UnmanagedType.FunctionPtr)]RemoteMmiFunc callback);

        /// <summary>
        /// set device to discoverable mode 
        /// </summary>
        /// <param name="uDeviceId">[in]Ixmeren device ID</param>
        /// <returns>ReturnCode.Ixmeren_SUCCESS : success.  </returns>
        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_SetBTDiscoverable",
              CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        internal static extern ReturnCodeDef Ixmeren_SetBTDiscoverable(UInt16 uDeviceId);

        /// <summary>
        /// start scan new device
        /// </summary>
        /// <param name="uDeviceId">[in]Ixmeren device ID</param>
        /// <returns>ReturnCode.Ixmeren_SUCCESS : success.  </returns>
        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_ScanNewDevices",
              CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        internal static extern ReturnCodeDef Ixmeren_ScanNewDevices(UInt16 uDeviceId);

        /// <summary>
        /// stop scan new device
        /// </summary>
        /// <param name="uDeviceId">[in]Ixmeren device ID</param>
        /// <returns>ReturnCode.Ixmeren_SUCCESS : success.  </returns>
        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_StopBTScan",
              CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        internal static extern ReturnCodeDef Ixmeren_StopBTScan(UInt16 uDeviceId);

        /// <summary>
        /// get scanned devices
        /// </summary>
        /// <param name="uDeviceId">[in]Ixmeren device ID</param>
        /// <returns>The scanned device list.  </returns>
        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_GetSearchDeviceList",
              CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        internal static extern IntPtr Ixmeren_GetSearchDeviceList(UInt16 uDeviceId);

        /// <summary>
        /// set SDK echo for bluetooth The auto-connect will be off automatically after device power on.
        /// </summary>
        /// <param name="uDeviceId">[in]Ixmeren device ID</param>
        /// <param name="bValue">[in]True/False</param>
        /// <returns>ReturnCode.Ixmeren_SUCCESS : success.  </returns>
        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_SetAutoConnecting",
              CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        internal static extern ReturnCodeDef Ixmeren_SetAutoConnecting(UInt16 uDeviceId, [MarshalAs(UnmanagedType.I1)]bool bValue);

        /// <summary>
        /// get SDK echo setting. The auto-connect will be off automatically after device power on.
        /// </summary>
        /// <param name="uDeviceId">[in]Ixmeren device ID</param>
        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_GetAutoConnecting",
              CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        [return: MarshalAs(UnmanagedType.I1)]
        internal static extern bool Ixmeren_GetAutoConnecting(UInt16 uDeviceId);

        /// <summary>
        /// bValue crosses as a one-byte bool; the outcome comes back as a ReturnCodeDef.
        /// </summary>
        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_SetMediaAudioStatus",
              CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        internal static extern ReturnCodeDef Ixmeren_SetMediaAudioStatus(UInt16 uDeviceId, [MarshalAs(UnmanagedType.I1)]bool bValue);

        /// <summary>
        /// Returns only a bool, marshaled from one byte, with no ReturnCodeDef to inspect alongside
        /// it.
        /// </summary>
        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_GetMediaAudioStatus",
            CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        [return: MarshalAs(UnmanagedType.I1)]
        internal static extern bool Ixmeren_GetMediaAudioStatus(UInt16 uDeviceId);

        /// <summary>
        /// connect bluetooth device
        /// </summary>
        /// <param name="uDeviceId">[in]Ixmeren device ID</param>
        /// <returns>ReturnCode.Ixmeren_SUCCESS : success.  </returns>
        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_ConnectBTDevice",
               CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        internal static extern ReturnCodeDef Ixmeren_ConnectBTDevice(UInt16 uDeviceId);

        /// <summary>
        /// device is a raw pointer that must stay valid until this call returns. If it points into
        /// a list from Ixmeren_GetSearchDeviceList or Ixmeren_GetPairedList, free that list with
        /// Ixmeren_FreePairingList only afterwards.
        /// </summary>
        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_ConnectNewDevice",
              CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        internal static extern ReturnCodeDef Ixmeren_ConnectNewDevice(UInt16 uDeviceId,IntPtr device);

        /// <summary>
        /// disconnect BT device
        /// </summary>
        /// <param name="uDeviceId">[in]Ixmeren device ID</param>
        /// <returns>ReturnCode.Ixmeren_SUCCESS : success.  </returns>
        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_DisconnectBTDevice",
               CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        internal static extern ReturnCodeDef Ixmeren_DisconnectBTDevice(UInt16 uDeviceId);

        /// <summary>
        /// connect paired device
        /// </summary>
        /// <param name="uDeviceId">[in]Ixmeren device ID</param>
        /// <param name="device">[in]paired device</param>
        /// <returns>ReturnCode.Ixmeren_SUCCESS : success.  </returns>
        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_ConnectPairedDevice",
               CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        internal static extern ReturnCodeDef Ixmeren_ConnectPairedDevice(UInt16 uDeviceId, IntPtr device);

        /// <summary>
        /// disconnect paired device and clear information
        /// </summary>
        /// <param name="uDeviceId">[in]Ixmeren device ID</param>
        /// <param name="device">[in]device to disconnect</param>
        /// <returns>ReturnCode.Ixmeren_SUCCESS : success.  </returns>
        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_DisConnectPairedDevice",
               CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        internal static extern ReturnCodeDef Ixmeren_DisConnectPairedDevice(UInt16 uDeviceId, IntPtr device);

        /// <summary>
        /// get connected bt device name
        /// </summary>
        /// <param name="uDeviceId">[in]Ixmeren device ID</param>
        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_GetConnectedBTDeviceName",
               CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        internal static extern IntPtr Ixmeren_GetConnectedBTDeviceName(UInt16 uDeviceId);

        /// <summary>
        /// Indicate whether a Ixmeren device paired list feature or not.
        /// </summary>
        /// <param name="deviceID">[in] The ID of a device. </param>
        /// <returns>True(supported),False(not supported). </returns>
        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_IsPairedListSupported",
           CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        [return: MarshalAs(UnmanagedType.I1)]
        internal static extern Boolean Ixmeren_IsPairedListSupported(UInt16 uDeviceId);

        /// <summary>
        /// get paired device list
        /// </summary>
        /// <param name="uDeviceId">[in]Ixmeren device ID</param>
        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_GetPairedList",
               CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        internal static extern IntPtr Ixmeren_GetPairedList(UInt16 uDeviceId);

        /// <summary>
        /// clear pairedList
        /// </summary>
        /// <param name="uDeviceId">[in]Ixmeren device ID</param>
        /// <returns>ReturnCode.Ixmeren_SUCCESS : success.  </returns>
        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_ClearPairedList",
               CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        internal static extern ReturnCodeDef Ixmeren_ClearPairedList(UInt16 uDeviceId);

        /// <summary>
        /// clear paired device but no disconnect
        /// </summary>
        /// <param name="uDeviceId">[in]Ixmeren device ID</param>
        /// <returns>ReturnCode.Ixmeren_SUCCESS : success.  </returns>
        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_ClearPairedDevice",
               CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        internal static extern ReturnCodeDef Ixmeren_ClearPairedDevice(UInt16 uDeviceId, IntPtr device);

        /// <summary>
        /// free scanned device list or pairedlist
        /// </summary>
        /// <param name="deviceList">[in]device list</param>
        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_FreePairingList",
               CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        internal static extern void Ixmeren_FreePairingList(IntPtr deviceList);

        /// <summary>
        /// register pairingList call back
        /// </summary>
        /// <param name="pairingListCallbackPointer [in]">callback to receive pairing device list </param>
        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_RegisterPairingListCallback", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        internal static extern void Ixmeren_RegisterPairingListCallback(
            [MarshalAs(UnmanagedType.FunctionPtr)]PairingListFunc pairingListCallbackPointer);



        /// <summary>
        /// Connect to the connector service.
        /// </summary>
        /// <returns>True/False. </returns>
        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_ConnectToIxmerenConnecter",
               CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        [return: MarshalAs(UnmanagedType.I1)]
        internal static extern Boolean Ixmeren_ConnectToIxmerenConnecter(string guid, string softphoneName);


        /// <summary>
        /// Disconnect from the connector service.
        /// </summary>
        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_DisconnectFromIxmerenConnecter",
               CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        internal static extern void Ixmeren_DisconnectFromIxmerenConnecter();


        /// <summary>
        /// Set whether the softphone is ready.
        /// </summary>
        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_SetSoftphoneReady",
               CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        internal static extern void Ixmeren_SetSoftphoneReady([MarshalAs(UnmanagedType.I1)]Boolean isReady);


        /// <summary>
        /// Indicate whether the softphone is in focus.
        /// </summary>
        /// <returns>True/False. </returns>
        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_IsSoftphoneInFocus",
               CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        [return: MarshalAs(UnmanagedType.I1)]
        internal static extern Boolean Ixmeren_IsSoftphoneInFocus();


        /// <summary>
        /// Register a callback to receive softphone focus changes.
        /// </summary>
        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_RegisterFocusChangeCallback",
               CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        internal static extern void Ixmeren_RegisterFocusChangeCallback([MarshalAs(UnmanagedType.FunctionPtr)] SoftPhoneFocusChangeFunc SoftPhoneFocusChangeCallbackPointer);

        /// <summary>
        ///  get device image local path
        /// </summary>
        /// <param name="uDeviceId">[in] Ixmeren device ID</param>
        ///  <returns> device image path.</returns> 
        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_GetDeviceImagePath",
         CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        internal static extern IntPtr Ixmeren_GetDeviceImagePath(UInt16 uDeviceId);

        /// <summary>
        /// Obtains the battery status of the ixmeren device.
        /// </summary>
        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_GetBatteryStatus",
               CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        internal static extern ReturnCodeDef Ixmeren_GetBatteryStatus(UInt16 deviceID, out Int32 levelInPercent, [MarshalAs(UnmanagedType.I1)] out Boolean charging, [MarshalAs(UnmanagedType.I1)] out Boolean batteryLow);

        /// <summary>
        /// register battery status update call back
        /// </summary>
        /// <param name="batteryStatusUpdateCallbackPointer [in]">callback to receive battery status </param>
        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_RegisterBatteryStatusUpdateCallback", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        internal static extern void Ixmeren_RegisterBatteryStatusUpdateCallback(
            [MarshalAs(UnmanagedType.FunctionPtr)]BatteryStatusFunc batteryStatusUpdateCallbackPointer);

        /// <summary>
        /// set contact list to headset
        /// </summary>
        /// <param name="uDeviceId">[in] Ixmeren device ID</param>
        /// <returns>ReturnCode.Ixmeren_SUCCESS : success.  </returns>
        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_SetContactInfoList",
               CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        internal static extern ReturnCodeDef Ixmeren_SetContactInfoList(UInt16 uDeviceId, IntPtr pInfoList);

        /// <summary>
        /// set current talk contact to headset
        /// </summary>
        /// <param name="uDeviceId">[in] Ixmeren device ID</param>
        /// <param name="pInfo">[in] contact information</param>
        /// <returns>ReturnCode.Ixmeren_SUCCESS : success.  </returns>
        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_SetCurrentTalkContact",
               CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        internal static extern ReturnCodeDef Ixmeren_SetCurrentTalkContact(UInt16 uDeviceId, IntPtr pInfo);

        /// <summary>
        /// whether feature upload ringtone is supported by device 
        /// </summary>
        /// <param name="uDeviceId">[in] Ixmeren device ID</param>
        /// <Returns>True/False.  </Returns>
        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_IsUploadRingtoneSupported",
               CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        [return: MarshalAs(UnmanagedType.I1)]
        internal static extern Boolean Ixmeren_IsUploadRingtoneSupported(UInt16 uDeviceId);

        /// <summary>
        /// upload one ringtone to device 
        /// </summary>
        /// <param name="uDeviceId">[in] Ixmeren device ID</param>
        /// <param name="filePath">[in] The local file path</param>
        /// <returns>ReturnCode.Ixmeren_SUCCESS : success.  </returns>
        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_UploadRingtone",
               CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        internal static extern ReturnCodeDef Ixmeren_UploadRingtone(UInt16 uDeviceId, string filePath);

        /// <summary>
        /// play ringtone for test
        /// </summary>
        /// <param name="uDeviceId">[in] Ixmeren device ID</param>
        /// <param name="iType">[in] ring id</param>
        /// <returns>ReturnCode.Ixmeren_SUCCESS : success.  </returns>
        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_PlayRingtone",
               CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        internal static extern ReturnCodeDef Ixmeren_PlayRingtone(UInt16 uDeviceId, int iType);

        /// <summary>
        ///  get device region version
        /// </summary>
        /// <param name="uDeviceId">[in] Ixmeren device ID</param>
        ///  <returns> device region version.</returns> 
        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_GetRegionVersion",
         CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        internal static extern IntPtr Ixmeren_GetRegionVersion(UInt16 uDeviceId);

        /// <summary>
        /// Indicate whether has non-docked DECT use
        /// </summary>
        /// <param name="deviceID">[in] The ID of a device. </param>
        /// <returns>True(has non-docked DECT),False(has no non-docked DECT). </returns>
        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_HasDectInDocked",
                   CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        [return: MarshalAs(UnmanagedType.I1)]
        internal static extern Boolean Ixmeren_HasDectInDocked(UInt16 uDeviceId);

        /// <summary>
        /// Indicate whether a device support equalizer modes
        /// </summary>
        /// <param name="deviceID">[in] The ID of a device. </param>
        /// <returns>True(supported),False(not supported). </returns>
        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_IsEqualizerSupported", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        [return: MarshalAs(UnmanagedType.I1)]
        internal static extern Boolean Ixmeren_IsEqualizerSupported(UInt16 uDeviceId);

        /// <summary>
        /// Indicate the current Equalizer mode of device
        /// </summary>
        /// <param name="deviceID">[in] The ID of a device. </param>
        /// <returns>Current EqualizerMode.</returns>
        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_GetEqualizerMode", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        internal static extern ReturnCodeDef Ixmeren_GetEqualizerMode(UInt16 uDeviceId, out Int32 iOutMode);

        /// <summary>
        /// Set the EqualizerMode
        /// </summary>
        /// <param name="deviceID">[in] The ID of a device. </param>
        /// <param name="eMode">The equalizer mode</param>
        /// <returns>ReturnCode.Ixmeren_SUCCESS : success.  </returns>
        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_SetEqualizerMode", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        internal static extern ReturnCodeDef Ixmeren_SetEqualizerMode(UInt16 uDeviceId, EqualizerMode eMode);

        /// <summary>
        /// Indicate whether a device support wizard modes
        /// </summary>
        /// <param name="deviceID">[in] The ID of a device. </param>
        /// <returns>True(supported),False(not supported). </returns>
        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_IsWizardModeSupported", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        [return: MarshalAs(UnmanagedType.I1)]
        internal static extern Boolean Ixmeren_IsWizardModeSupported(UInt16 uDeviceId);

        /// <summary>
        /// Indicate the current wizard mode of device
        /// </summary>
        /// <param name="eMode">The gaming equalizer mode </param>
        /// <returns>ReturnCode.Ixmeren_SUCCESS : success.  </returns>
        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_GetWizardMode", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        internal static extern ReturnCodeDef Ixmeren_GetWizardMode(UInt16 uDeviceId, out Int32 iOutMode);

        /// <summary>
        /// Set the wizard mode
        /// </summary>
        /// <param name="device">[in] The ID of a device. </param>
        /// <param name="eMode">The gaming equalizer mode </param>
        /// <returns>ReturnCode.Ixmeren_SUCCESS : success.  </returns>
        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_SetWizardMode", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        internal static extern ReturnCodeDef Ixmeren_SetWizardMode(UInt16 uDeviceId, WizardModes eMode);

        /// <summary>
        /// Indicate whether device suppot busylight
        /// </summary>
        /// <param name="deviceID">[in] The ID of a device. </param>
        /// <returns>True(supported),False(not supported). </returns>
        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_IsBusylightSupported", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        [return: MarshalAs(UnmanagedType.I1)]
        internal static extern Boolean Ixmeren_IsBusylightSupported(UInt16 uDeviceId);

        /// <summary>
        /// Indicate whether device busylight status
        /// <param name="deviceID">[in] The ID of a device. </param>
        /// <param name="eMode">The busylight  mode </param>
        /// </summary>
        /// <returns>ReturnCode.Ixmeren_SUCCESS : success.  </returns>
        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_GetBusylightStatus", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        internal static extern ReturnCodeDef Ixmeren_GetBusylightStatus(UInt16 uDeviceId, out Int32 iOutStatus);

        /// <summary>
        /// Set device busylight  mode 
        /// <param name="deviceID">[in] The ID of a device. </param>
        /// <param name="eMode">The busylight  mode </param>
        /// </summary>
        /// <returns>ReturnCode.Ixmeren_SUCCESS : success.  </returns>
        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_SetBusylightStatus", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        internal static extern ReturnCodeDef Ixmeren_SetBusylightStatus(UInt16 uDeviceId, UsbBusylight eMode);

        /// <summary>
        /// Register busylight event callback
        /// </summary>
        /// <param name="busylightEventCallbackPointer">[in] callback</param>
        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_RegisterBusylightEvent", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        internal static extern void Ixmeren_RegisterBusylightEvent(
         [MarshalAs(UnmanagedType.FunctionPtr)]BusylightFunc busylightEventCallbackPointer);

        /// <summary>
        /// whether device audio mode is supported 
        /// </summary>
        /// <param name="deviceID">[in] The ID of a device. </param>
        /// <returns>True(supported),False(not supported). </returns>
        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_IsAudioModeSupported", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        [return: MarshalAs(UnmanagedType.I1)]
        internal static extern Boolean Ixmeren_IsAudioModeSupported(UInt16 uDeviceId);

        /// <summary>
        /// Change the device audio mode.
        /// </summary>
        /// <param name="deviceID">[in] The ID of a device. </param>
        /// <param name="eType">[in] AudioMode</param>
        /// <returns> ReturnCode.Ixmeren_SUCCESS : success. </returns>
        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_ChangeAudioMode", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        internal static extern ReturnCodeDef Ixmeren_ChangeAudioMode(UInt16 uDeviceId, AudioMode eType);

        /// <summary>
        /// Export the audio data in the direction pair speaker to the specified file
        /// </summary>
        /// <param name="deviceID">[in] The ID of a device. </param>
        /// <param name="path">[in] Specified file path</param>
        /// <returns> ReturnCode.Ixmeren_SUCCESS : success. </returns>
        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_StartExportAudio", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        internal static extern ReturnCodeDef Ixmeren_StartExportAudio(UInt16 uDeviceId, string path);

        /// <summary>
        /// Stop exporting the audio data in the direction pair speaker.
        /// </summary>
        /// <param name="deviceID">[in] The ID of a device. </param>
        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_StopExportAudio", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        internal static extern ReturnCodeDef Ixmeren_StopExportAudio(UInt16 uDeviceId);

        /// <summary>
        /// Obtains the support website of the device
        /// </summary>
        /// <param name="deviceID">[in] The ID of a device. </param>
        /// <returns>The support website of the device.</returns>
        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_GetSupportUrl", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        internal static extern IntPtr Ixmeren_GetSupportUrl(UInt16 uDeviceId);

        /// <summary>
        ///  camera direction ctrl
        /// </summary>
        /// <param name="uDeviceId">[in] Ixmeren device ID</param>
        /// <param name="eDirCmd">[in] camera direction cmd</param>
        /// <returns>ReturnCode.Ixmeren_SUCCESS : success. </returns> 
        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_CameraDirectionCtrl",
         CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        internal static extern ReturnCodeDef Ixmeren_CameraDirectionCtrl(UInt16 uDeviceId, CameraDirectionCmd eDirCmd);

        /// <summary>
        ///  camera zoom ctrl
        /// </summary>
        /// <param name="uDeviceId">[in] Ixmeren device ID</param>
        /// <param name="eDirCmd">[in] camera zoom cmd</param>
        /// <returns>ReturnCode.Ixmeren_SUCCESS : success. </returns> 
        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_CameraZoomCtrl",
         CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        internal static extern ReturnCodeDef Ixmeren_CameraZoomCtrl(UInt16 uDeviceId, CameraZoomCmd eDirCmd);

        /// <summary>
        ///  camera pan , tilt, and zoom all reset
        /// </summary>
        /// <param name="uDeviceId">[in] Ixmeren device ID</param>
        /// <returns>ReturnCode.Ixmeren_SUCCESS : success. </returns> 
        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_CameraPTZReset",
         CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        internal static extern ReturnCodeDef Ixmeren_CameraPTZReset(UInt16 uDeviceId);

        /// <summary>
        /// add new camera preset
        /// </summary>
        /// <param name="guid">[in] Ixmeren device ID</param>
        /// <param name="guid">[in] image save path</param>
        /// <returns>ReturnCode.Ixmeren_SUCCESS : success. </returns> 
        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_CameraAddPreset",
         CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        internal static extern ReturnCodeDef Ixmeren_CameraAddPreset(UInt16 uDeviceId, string path);

        /// <summary>
        /// get all camera presets
        /// </summary>
        /// <param name="guid">[in] Ixmeren device ID</param>
        ///  <returns> the ptz presets.</returns> 
        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_CameraGetAllPreset",
         CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        internal static extern IntPtr Ixmeren_CameraGetAllPreset(UInt16 uDeviceId);

        /// <summary>
        /// delete camera preset
        /// </summary>
        /// <param name="guid">[in] Ixmeren device ID</param>
        /// <param name="guid">[in] indicate which preset to delete</param>
        /// <returns>ReturnCode.Ixmeren_SUCCESS : success. </returns> 
        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_CameraDelPreset",
         CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        internal static extern ReturnCodeDef Ixmeren_CameraDelPreset(UInt16 uDeviceId, UInt16 uPresetIndex);

        /// <summary>
        /// delete all camera presets
        /// </summary>
        /// <param name="guid">[in] Ixmeren device ID</param>
        /// <returns>ReturnCode.Ixmeren_SUCCESS : success. </returns> 
        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_CameraDelAllPreset",
         CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        internal static extern ReturnCodeDef Ixmeren_CameraDelAllPreset(UInt16 uDeviceId);

        /// <summary>
        /// update camera preset
        /// </summary>
        /// <param name="guid">[in] Ixmeren device ID</param>
        /// <param name="guid">[in] indicate which preset to update</param>
        /// <param name="guid">[in] image save path</param>
        /// <returns>ReturnCode.Ixmeren_SUCCESS : success. </returns> 
        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_CameraUpdatePreset",
         CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        internal static extern ReturnCodeDef Ixmeren_CameraUpdatePreset(UInt16 uDeviceId, UInt16 uPresetIndex, string path);

        /// <summary>
        /// apply current camera preset
        /// </summary>
        /// <param name="guid">[in] Ixmeren device ID</param>
        /// <param name="guid">[in] indicate which preset to apply</param>
        /// <returns>ReturnCode.Ixmeren_SUCCESS : success. </returns> 
        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_CameraApplyPreset",
         CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        internal static extern ReturnCodeDef Ixmeren_CameraApplyPreset(UInt16 uDeviceId, UInt16 uPresetIndex);

        /// <summary>
        /// open or close camera face detection
        /// </summary>
        /// <param name="guid">[in] Ixmeren device ID</param>
        /// <param name="bEnable">[in] enable of disable face detection</param>
        /// <returns>ReturnCode.Ixmeren_SUCCESS : success. </returns> 
        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_CameraSetFaceDetection",
         CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        internal static extern ReturnCodeDef Ixmeren_CameraSetFaceDetection(UInt16 uDeviceId, [MarshalAs(UnmanagedType.I1)]Boolean bEnable);

        /// <summary>
        /// check if  face detection is enable
        /// </summary>
        /// <param name="guid">[in] Ixmeren device ID</param>
        /// <returns> bool value</returns> 
        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_CameraIsFaceDetectionEnable",
         CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        [return: MarshalAs(UnmanagedType.I1)]
        internal static extern Boolean Ixmeren_CameraIsFaceDetectionEnable(UInt16 uDeviceId);

        /// <summary>
        /// check if  tilt, zoom, pan is inidle status
        /// </summary>
        /// <param name="guid">[in] Ixmeren device ID</param>
        /// <returns> true -> if  tilt, zoom, pan is inidle status. false -> if the status is busy</returns> 
        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_CameraIsInIdle",
         CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        [return: MarshalAs(UnmanagedType.I1)]
        internal static extern Boolean Ixmeren_CameraIsInIdle(UInt16 uDeviceId);

        /// <summary>
        /// free PresetInfo
        /// </summary>
        /// <param name="unsigned short ptr">[in] PresetInfo ptr</param>
        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_FreeCameraPresetInfo",
        CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        internal static extern void Ixmeren_FreeCameraPresetInfo(IntPtr pPresetInfo);

        /// <summary>
        /// register camera ready call back
        /// </summary>
        /// <param name="callbackPointer">[in] camera ready call back pointer</param>
        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_RegisterCameraReadyCallBack",
          CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        internal static extern void Ixmeren_RegisterCameraReadyCallBack(
          [MarshalAs(UnmanagedType.FunctionPtr)]CameraReadyFunc callback);

        /// <summary>
        /// get optional smart tracking info of specified device
        /// </summary>
        /// <param name="uDeviceId">[in] Ixmeren device Uid</param>
        /// <returns>OptInfo ptr</returns>
        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_GetSmartTrackingOptInfo",
         CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        internal static extern IntPtr Ixmeren_GetSmartTrackingOptInfo(UInt16 uDeviceId);

        /// <summary>
        /// release list which from Ixmeren_GetSmartTrackingOptInfo
        /// </summary>
        /// <param name="unsigned short ptr">[in] List ptr</param>
        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_FreeSmartTackingOptInfo",
        CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        internal static extern void Ixmeren_FreeSmartTackingOptInfo(IntPtr OptInfo);

        /// <summary>
        /// set smart tracking option of specified device
        /// </summary>
        /// <param name="uDeviceId">[in] Ixmeren device Uid</param>
        /// <param name="eType">[in] see at CameraSmartTrackingOpt</param>
        /// <returns>ReturnCode.Ixmeren_SUCCESS : success. </returns> 
        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_SetSmartTrackingOpt",
         CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        internal static extern ReturnCodeDef Ixmeren_SetSmartTrackingOpt(UInt16 uDeviceId, CameraSmartTrackingOpt eType);

        /// <summary>
        /// get smart tracking option of current device
        /// </summary>
        /// <param name="uDeviceId">[in] Ixmeren device Uid</param>
        /// <param name="eType">[out] see at CameraSmartTrackingOpt</param>
        /// <returns>ReturnCode.Ixmeren_SUCCESS : success. </returns> 
        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_GetSamrtTrackingOpt", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        internal static extern ReturnCodeDef Ixmeren_GetSamrtTrackingOpt(UInt16 uDeviceId, out CameraSmartTrackingOpt eType);

        /// <summary>
        /// register a callback to receive smart tracking option change event
        /// </summary>
        /// <param name="callback">[out] call_back after smart tracking option has been change</param>
        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_RegisterCameraSmartTrackingOptCallBack",
         CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        internal static extern void Ixmeren_RegisterCameraSmartTrackingOptCallBack(
            [MarshalAs(UnmanagedType.FunctionPtr)]CameraSmartTrackingOptFunc callback);

        #endregion

        #region call actions

        /// <summary>
        /// whether call extend mode is supported 
        /// </summary>
        /// <param name="deviceID">[in] The ID of a device. </param>
        /// <returns>True(supported),False(not supported). </returns>
        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_IsCallExtendSupported",
         CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        [return: MarshalAs(UnmanagedType.I1)]
        internal static extern bool Ixmeren_IsCallExtendSupported(ushort uDeviceId);

        /// <summary>
        /// enable or disable call extend mode 
        /// </summary>
        /// <param name="deviceID">[in] The ID of a device. </param>
        /// <param name="bEnable">[in] enable CALL_ EXTEND mode  </param>
        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_SetCallExtend",
         CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        internal static extern ReturnCodeDef Ixmeren_SetCallExtend(ushort uDeviceId, [MarshalAs(UnmanagedType.I1)]Boolean bEnable);

        /// <summary>
        /// set camera layout 
        /// </summary>
        /// <param name="deviceID">[in] The ID of a device. </param>
        /// <param name="pInfoList">[in] camera resolutions  </param>
        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_SetCameraLayout",
            CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        internal static extern ReturnCodeDef Ixmeren_SetCameraLayout(ushort uDeviceId, IntPtr  pInfoList);

        /// <summary>
        /// enter DailCall mode
        /// </summary>
        /// <param name="uDeviceId">[in] ixmeren device ID</param>
        /// <param name="iCid">[in] call ID</param>
        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_EnterDialCall",
                CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        internal static extern CallReturn Ixmeren_EnterDialCall(ushort uDeviceId, int iCid);

        /// <summary>
        /// ring back
        /// </summary>
        /// <param name="uDeviceId">[in] ixmeren device ID</param>
        /// <param name="iCid">[in] call ID</param>
        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_RingBackCall",
                CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        internal static extern CallReturn Ixmeren_RingBackCall(ushort uDeviceId, int iCid);

        /// <summary>
        /// incomming call
        /// </summary>
        /// <param name="uDeviceId">[in] ixmeren device ID</param>
        /// <param name="iCid">[in] call ID</param>
        /// <param name="pInfo">[in] device information</param>
        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_IncomingCall",
                CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        internal static extern CallReturn Ixmeren_IncomingCall(ushort uDeviceId, int iCid, IntPtr pInfo);

        /// <summary>
        /// out going call
        /// </summary>
        /// <param name="uDeviceId">[in] ixmeren device ID</param>
        /// <param name="iCid">[in] call ID</param>
        /// <param name="pInfo">[in] device information</param>
        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_OutgoingCall",
                CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        internal static extern CallReturn Ixmeren_OutgoingCall(ushort uDeviceId, int iCid, IntPtr pInfo);

        /// <summary>
        /// Terminate Call
        /// </summary>
        /// <param name="uDeviceId">[in] ixmeren device ID</param>
        /// <param name="iCid">[in] call ID</param>
        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_TerminateCall",
                CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        internal static extern CallReturn Ixmeren_TerminateCall(ushort uDeviceId, int iCid);

        /// <summary>
        /// accept incomeing call
        /// </summary>
        /// <param name="uDeviceId">[in] ixmeren device ID</param>
        /// <param name="iCid">[in] call ID</param>
        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_AnswerCall",
                CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        internal static extern CallReturn Ixmeren_AnswerCall(ushort uDeviceId, int iCid);

        /// <summary>
        /// hold call
        /// </summary>
        /// <param name="uDeviceId">[in] ixmeren device ID</param>
        /// <param name="iCid">[in] call ID</param>
        /// <param name="pInfo">[in] device information</param>
        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_HoldCall",
                CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        internal static extern CallReturn Ixmeren_HoldCall(ushort uDeviceId, int iCid, IntPtr pInfo);

        /// <summary>
        /// resume hold call
        /// </summary>
        /// <param name="uDeviceId">[in] ixmeren device ID</param>
        /// <param name="iCid">[in] call ID</param>
        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_ResumeCall",
                CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        internal static extern CallReturn Ixmeren_ResumeCall(ushort uDeviceId, int iCid);

        /// <summary>
        /// mute call for bidirection
        /// </summary>
        /// <param name="uDeviceId">[in] ixmeren device ID</param>
        /// <param name="iCid">[in] call ID</param>
        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_MuteCall",
                CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        internal static extern CallReturn Ixmeren_MuteCall(ushort uDeviceId, int iCid);

        /// <summary>
        /// ummute call
        /// </summary>
        /// <param name="uDeviceId">[in] ixmeren device ID</param>
        /// <param name="iCid">[in] call ID</param>
        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_UnmuteCall",
                CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        internal static extern CallReturn Ixmeren_UnmuteCall(ushort uDeviceId, int iCid);

        /// <summary>
        /// update display message
        /// </summary>
        /// <param name="uDeviceId">[in] ixmeren device ID</param>
        /// <param name="iCid">[in] call ID</param>
        /// <param name="pInfo">[in] device information</param>
        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_UpdateContact",
                CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        internal static extern CallReturn Ixmeren_UpdateContact(ushort uDeviceId, int iCid, IntPtr pInfo);

        /// <summary>
        /// register call action callback
        /// </summary>
        /// <param name="callback">[out] callback</param>
        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_RegisterCallAction",
                CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        internal static extern void Ixmeren_RegisterCallAction([MarshalAs(UnmanagedType.FunctionPtr)]CallActionFunc callback);

        /// <summary>
        /// register dial number changed callback
        /// </summary>
        /// <param name="callback">[out] callback</param>
        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_RegisterDialNumChanged",
                CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        internal static extern void Ixmeren_RegisterDialNumChanged([MarshalAs(UnmanagedType.FunctionPtr)]DialNumChangedFunc callback);

        /// <summary>
        /// register translated button input with call ID callback
        /// </summary>
        /// <param name="callback">[out] callback</param>
        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_RegButtonInDataTranslatedWithCid",
                CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        internal static extern void Ixmeren_RegButtonInDataTranslatedWithCid([MarshalAs(UnmanagedType.FunctionPtr)]ButtonInDataTranslatedWithCidFunc callback);
        /// <summary>
        /// register sync contact callback
        /// </summary>
        /// <param name="callback">[out] callback</param>
        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_RegisterSyncContactCallBack",
                CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        internal static extern void Ixmeren_RegisterSyncContactCallBack([MarshalAs(UnmanagedType.FunctionPtr)]SyncContactListFunc callback);

        /// <summary>
        /// send contact information to device
        /// </summary>
        /// <param name="uDeviceId">[in] ixmeren device ID</param>
        /// <param name="pInfo">[in] contact list</param>
        [DllImport("libGalveVel.dll", EntryPoint = "Ixmeren_SyncContactList",
                CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        internal static extern void Ixmeren_SyncContactList(ushort uDeviceId, IntPtr pInfo);

        #endregion
    }
}
