/*
 * Exposes one attached device of a native SDK to managed callers: each member narrows DeviceId to
 * ushort and forwards to a matching SdkNative entry point, so DeviceId is the key shared by every
 * call. Data going in is packed into structures in AllocHGlobal memory that is freed as soon as
 * the native call returns. Data coming back arrives as native pointers: the code copies a header
 * structure, walks the entry array by adding the marshalled structure size to a pointer, converts
 * each entry to a managed object, and then hands the original pointer to the SDK's matching Free
 * function. Apart from DeviceId, the only state is the cached firmware version text.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;

namespace GalveVel
{
    /// <summary>
    /// This class contains all operations for a device that can be executed without the need of a competent client.
    /// </summary>
    class Device : IDevice, IBluetooth, IFirmwareUpdate, IRemoteMmi, ISettings, ICallControl, ICamera
    {
        /// <summary>
        /// String builder for the firmware version
        /// </summary>
        private StringBuilder FirmwareVersionBuilder = new StringBuilder(20);

        #region Public Properties
        /// <summary>
        /// Gets a value indicating the device variant type
        /// </summary>
        /// <value>
        /// The variant type.
        /// </value>
        public string VariantType { get; internal set; }
        /// <summary>
        /// Gets a value indicating the device identifier
        /// </summary>
        /// <value>
        /// The device identifier.
        /// </value>
        public int DeviceId { get; internal set; }
        /// <summary>
        /// Gets the device product identifier
        /// </summary>
        /// <value>
        /// The product identifier.
        /// </value>
        public int ProductId { get; internal set; }
        /// <summary>
        /// Gets a value indicating the device's vendor ID
        /// </summary>
        /// <value>
        /// The vendor identifier.
        /// </value>
        public int VendorId { get; internal set; }
        /// <summary>
        /// Gets a value indicating the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public string Name { get; internal set; }
        /// <summary>
        /// Gets a value indicating the USB device path.
        /// </summary>
        /// <value>
        /// The usb device path.
        /// </value>
        public string UsbDevicePath { get; internal set; }
        /// <summary>
        /// Gets a value indicating the parent instance identifier.
        /// </summary>
        /// <value>
        /// The parent instance identifier.
        /// </value>
        public string ParentInstanceId { get; internal set; }
        /// <summary>
        /// Gets a value indicating whether the device is a dongle.
        /// </summary>
        /// <value>
        ///   <c>true</c> if [is dongle device]; otherwise, <c>false</c>.
        /// </value>
        public bool IsDongleDevice { get; internal set; }
        /// <summary>
        /// Gets the name of the dongle.
        /// </summary>
        /// <value>
        /// The name of the dongle.
        /// </value>
        public string DongleName { get; internal set; }
        /// <summary>
        /// Gets a value indicating whether the device is in firmware updating mode.
        /// </summary>
        /// <value>
        /// <c>true</c> if [is in firmware update mode]; otherwise, <c>false</c>.
        /// </value>
        public bool IsInFirmwareUpdateMode { get; internal set; }
        /// <summary>
        /// Gets a value indicating the device connectiontype.
        /// </summary>
        /// <value>
        /// The type of the device connection.
        /// </value>
        public DeviceConnectionType DeviceConnectionType { get; internal set; }
        /// <summary>
        /// Gets a value indicating the error status.
        /// </summary>
        /// <value>
        /// The error status.
        /// </value>
        public ErrorStatusDef ErrorStatus { get; internal set; }
        /// <summary>
        /// Gets the serial number.
        /// </summary>
        /// <value>
        /// The serial number.
        /// </value>
        public string SerialNumber { get; internal set; }
        /// <summary>
        /// Gets a value indicating the firmware version.
        /// </summary>
        /// <value>
        /// The firmware version.
        /// </value>
        public string FirmwareVersion
        {
            // The firmware version is fetched from the SDK on first read and cached in
            // FirmwareVersionBuilder, so later reads return the same text without another native
            // call. A failed fetch returns an empty string and leaves the cache empty, so the next
            // read tries again. A successful call that writes no characters also leaves the length
            // at 0, so that case is retried on every read too.
            get
            {
                // A zero length is the only signal for "not fetched yet"; any non-empty text in
                // the builder counts as a cached value.
                if (FirmwareVersionBuilder.Length == 0)
                {
                    // The builder is passed as a writable character buffer and its Capacity, 20
                    // from the constructor, tells the SDK how many characters it may write.
                    if (SdkNative.Ixmeren_GetFirmwareVersion((ushort)DeviceId, FirmwareVersionBuilder, FirmwareVersionBuilder.Capacity) == ReturnCodeDef.Return_OK)
                    {
                        return FirmwareVersionBuilder.ToString();
                    }
                    else
                    {
                        // Clearing after a failure makes sure any partial text the SDK may have
                        // written is not treated as a cached version on the next read.
                        FirmwareVersionBuilder.Clear();
                        return string.Empty;
                    }
                }
                else
                {
                    return FirmwareVersionBuilder.ToString();
                }
            }
        }
        #endregion Public Properties

        #region Public Implementation

        /// <summary>
        /// Determines whether device is attached or not.
        /// </summary>
        /// <returns></returns>
        public bool IsDeviceAttached()
        {
            // Like every wrapper here, the id is narrowed to ushort before the call, so only the
            // low 16 bits of DeviceId reach the SDK.
            return SdkNative.Ixmeren_IsDeviceAttached((ushort)this.DeviceId);
        }

        /// <summary>
        /// Determines whether the device supports the specified feature.
        /// </summary>
        /// <param name="feature">The feature.</param>
        /// <returns></returns>
        public bool IsFeatureSupported(DeviceFeature feature)
        {
            // The answer comes straight from the SDK for the given feature; nothing is cached, so
            // each call is a fresh native query.
            return SdkNative.Ixmeren_IsFeatureSupported((ushort)DeviceId, feature);
        }

        /// <summary>
        /// Gets the list of device supported features.
        /// </summary>
        /// <returns></returns>
        public DeviceFeature[] GetSupportedFeatures()
        {
            // Starts as null and stays null when the SDK gives no list or a zero length, so
            // callers get null rather than an empty array in that case.
            DeviceFeature[] SupportedFeatures = null;
            int iFeatureListLen = 0;
            // The SDK returns a pointer to a native array of 32-bit integers and reports how many
            // there are through the out parameter.
            IntPtr pFeatureList = SdkNative.Ixmeren_GetSupportedFeatures((ushort)DeviceId, out iFeatureListLen);
            if ((pFeatureList != IntPtr.Zero) && (iFeatureListLen > 0))
            {
                // The result array is created before the copy, so if the copy below throws it is
                // still returned, holding only default enum values.
                SupportedFeatures = new DeviceFeature[iFeatureListLen];

                try
                {
                    int[] intArray = new int[iFeatureListLen];
                    // Copies iFeatureListLen 32-bit values in one block; with a length of 3,
                    // twelve bytes are read from the native list.
                    Marshal.Copy(pFeatureList, intArray, 0, iFeatureListLen);

                    for (int i = 0; i < intArray.Length; i++)
                    {
                        // Each integer is cast straight to DeviceFeature, so a value with no named
                        // member still appears as a numeric enum value.
                        SupportedFeatures[i] = (DeviceFeature)intArray[i];
                    }

                }
                catch
                {

                }
                finally
                {
                    // The native list is released in finally so it is freed after the copy whether
                    // or not converting the entries threw; by then every value is already in
                    // managed memory.
                    SdkNative.Ixmeren_FreeSupportedFeatures(pFeatureList);
                }
            }

            return SupportedFeatures;
        }

        /// <summary>
        /// Uploads the device log to cloud.
        /// </summary>
        /// <returns></returns>
        public ReturnCodeDef UploadDevLogToCloud()
        {
            return SdkNative.Ixmeren_UploadDevLogToCloud((ushort)DeviceId);
        }

        /// <summary>
        /// Exports the device log to user given path.
        /// </summary>
        /// <param name="Path">The path.</param>
        /// <returns></returns>
        public ReturnCodeDef ExportDevLog(string Path)
        {
            // The path string is handed to the SDK as is; how it is encoded depends on the
            // SdkNative declaration.
            return SdkNative.Ixmeren_ExportDevLog((ushort)DeviceId, Path);
        }

        /// <summary>
        /// Basic reboot device function.
        /// </summary>
        /// <returns></returns>
        public ReturnCodeDef RebootDevice()
        {
            return SdkNative.Ixmeren_Reboot((ushort)DeviceId);
        }

        /// <summary>
        /// All the device settings will be brought to its default state.
        /// </summary>
        /// <returns></returns>
        public ReturnCodeDef FactoryReset()
        {

            // Forwards the request and returns the SDK's result code unchanged; no managed state,
            // including the cached firmware version, is reset here.
            return SdkNative.Ixmeren_FactoryReset((ushort)DeviceId);
        }

        /// <summary>
        /// Determines whether SetDateTime is supported by the device or not.
        /// </summary>
        /// <returns></returns>
        public bool IsSetDateTimeSupported()
        {
            return SdkNative.Ixmeren_IsSetDateTimeSupported((ushort)DeviceId);
        }

        /// <summary>
        /// Setting the Date and Time in the device.
        /// </summary>
        /// <param name="dateTime">The date time.</param>
        /// <returns></returns>
        public ReturnCodeDef SetDateTime(DateTime dateTime)
        {
            ReturnCodeDef iRet = ReturnCodeDef.Return_OK;
            IntPtr ptrTimedate = IntPtr.Zero;
			// The fields follow the C struct tm conventions: months run 0 to 11, years count from
			// 1900, and wday 0 is Sunday, which matches the numeric values of DayOfWeek. For
			// example Month 12 becomes mon 11 and a Year of 1900 + n becomes n. Milliseconds are
			// dropped, and the DateTime is sent as given with no time zone conversion.
			Timedate timedate = new Timedate
			{
				mon = dateTime.Month - 1,
				mday = dateTime.Day,
				year = dateTime.Year - 1900,
				hour = dateTime.Hour,
				min = dateTime.Minute,
				sec = dateTime.Second,
                wday = Convert.ToInt32(dateTime.DayOfWeek)


            };
            // Unmanaged memory sized by the marshalled layout of Timedate holds the copy the SDK
            // reads.
            ptrTimedate = Marshal.AllocHGlobal(Marshal.SizeOf(timedate));
            // fDeleteOld is false because the block was just allocated and holds nothing to
            // release.
            Marshal.StructureToPtr(timedate, ptrTimedate, false);
            // The pointer is valid only for the duration of this call; it is freed on the next
            // line, so the SDK can only read it while the call runs.
            iRet = SdkNative.Ixmeren_SetDateTime((ushort)DeviceId, ptrTimedate);
            Marshal.FreeHGlobal(ptrTimedate);
            return (iRet);

        }

        /// <summary>
        /// return device image full path
        /// </summary>
        /// <returns></returns>
        public string GetDeviceImagePath()
        {
            // The SDK returns a pointer to a NUL-terminated byte string, or a zero pointer, in
            // which case the method returns null.
            IntPtr pImagePath = SdkNative.Ixmeren_GetDeviceImagePath((ushort)DeviceId);
            string strPath = null;

            if (pImagePath != IntPtr.Zero)
            {
                // Bytes are gathered one at a time up to the terminating zero so the text can be
                // decoded as UTF-8 rather than with the system ANSI code page that PtrToStringAnsi
                // would use.
                List<byte> cChar = new List<byte>();
                int i = 0;
                while (Marshal.ReadByte(pImagePath, i) != 0)
                {
                    cChar.Add(Marshal.ReadByte(pImagePath, i));
                    i++;
                }
                // UTF-8 decoding means a multi-byte character such as é, stored as the two bytes
                // C3 A9, comes back as a single character.
                strPath = Encoding.UTF8.GetString(cChar.ToArray(), 0, cChar.Count);

                // The string is released through the SDK only after decoding, and only when the
                // pointer was non-zero.
                SdkNative.Ixmeren_FreeString(pImagePath);
            }

            return strPath;
        }

        /// <summary>
        /// return device battery status
        /// </summary>
        /// <param name="levelPercent"></param>
        /// <param name="charging"></param>
        /// <param name="batteryLow"></param>
        /// <returns></returns>
        public ReturnCodeDef GetBatteryStatus(out int levelPercent, out bool charging, out bool batteryLow)
        {
            // All three out values are filled by the SDK; callers should check the returned code
            // before trusting them.
            return SdkNative.Ixmeren_GetBatteryStatus((ushort)DeviceId, out levelPercent, out charging, out batteryLow);
        }

        /// <summary>
        /// Support Calling list
        /// </summary>
        /// <param name="InfoList"></param>
        /// <returns></returns>

        public ReturnCodeDef SetContactInfoList(List<ContactInfo> InfoList)
        {
            ReturnCodeDef iRet = ReturnCodeDef.Return_ParameterFail;
            // The native side receives a container structure holding a count and a pointer to a
            // contiguous array of YL_ContactInfo structures, so two separate unmanaged blocks are
            // needed.
            YL_ContactInfoList enInfoCont = new YL_ContactInfoList();
            IntPtr pInfoCount = Marshal.AllocHGlobal(Marshal.SizeOf(enInfoCont));
            YL_ContactInfo[] enContactInfo = new YL_ContactInfo[InfoList.Count];
            int iContactInfoSize = Marshal.SizeOf(typeof(YL_ContactInfo));
            // The array block is sized as struct size times entry count; an empty list gives a
            // zero-byte block and a count of 0. InfoList must not be null, because Count is read
            // before the try block.
            IntPtr arrayPtr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(YL_ContactInfo)) * InfoList.Count);

            try
            {
                int index = 0; 
                foreach (var info in InfoList)
                {
                    enContactInfo[index] = new YL_ContactInfo();
                    enContactInfo[index].name = info.Name;
                    enContactInfo[index].number = info.Number;
                    // Each entry is written at byte offset index times the marshalled struct size,
                    // so with a struct size of S the third entry starts at 2*S.
                    Marshal.StructureToPtr(enContactInfo[index], arrayPtr + index * iContactInfoSize, false);
                    index++;
                }
                // The count is narrowed to ushort to match the container field.
                enInfoCont.Count = (ushort)InfoList.Count;
                enInfoCont.ContactInfos = arrayPtr;

                Marshal.StructureToPtr(enInfoCont, pInfoCount, false);
                // Only the container pointer is passed; the SDK reaches the entries through
                // ContactInfos inside it.
                iRet = SdkNative.Ixmeren_SetContactInfoList((ushort)DeviceId, pInfoCount);
            }
            catch (Exception e)
            {
                // Any marshalling or native failure is rethrown as a plain Exception carrying only
                // the original message.
                throw new Exception(String.Format("Exception while applying contactInfos to the device: {0}", e.Message));
            }
            finally
            {
                // Both blocks are freed in finally, after the call has returned or thrown, so they
                // exist only for the duration of the native call.
                Marshal.FreeHGlobal(arrayPtr);
                Marshal.FreeHGlobal(pInfoCount);
            }
            return (iRet);
        }

        /// <summary>
        /// Support send current talk info
        /// </summary>
        /// <param name="Info"></param>
        /// <returns></returns>

        public ReturnCodeDef SetCurrentTalkContact(ContactInfo Info)
        {
            // Return_ParameterFail is what callers get when Info is null or when anything in the
            // try block throws, because the catch swallows the exception.
            ReturnCodeDef iRet = ReturnCodeDef.Return_ParameterFail;
            IntPtr pInfoCont = IntPtr.Zero;

            try
            {
                if (null != Info)
                {
                    YL_ContactInfo enInfoCont = new YL_ContactInfo();
                    enInfoCont.name = Info.Name;
                    enInfoCont.number = Info.Number;
                    // The block is sized from the marshalled layout of the single contact
                    // structure and filled just before the call.
                    pInfoCont = Marshal.AllocHGlobal(Marshal.SizeOf(enInfoCont));
                    Marshal.StructureToPtr(enInfoCont, pInfoCont, false);
                    iRet = SdkNative.Ixmeren_SetCurrentTalkContact((ushort)DeviceId, pInfoCont);
                }
            }
            catch (Exception e)
            {
                
            }
            finally
            {
                // FreeHGlobal does nothing for IntPtr.Zero, so this is also correct on the
                // null-Info path where nothing was allocated.
                Marshal.FreeHGlobal(pInfoCont);
            }
           
            return (iRet);
        }

        /// <summary>
        /// Determines whether device supports uploading ringtone.
        /// </summary>
        /// <returns></returns>
        public bool IsUploadRingtoneSupported()
        {
            return SdkNative.Ixmeren_IsUploadRingtoneSupported((ushort)DeviceId);
        }

        /// <summary>
        /// Upload custom ringtone.
        /// </summary>
        /// <param name="filePath">the file path include name</param>
        /// <returns></returns>
        public ReturnCodeDef UploadRingtone(string filePath)
        {
            return SdkNative.Ixmeren_UploadRingtone((ushort)DeviceId, filePath);
        }

        /// <summary>
        /// Play the ringtone.
        /// </summary>
        /// <param name="iType">0 : no ringtone,  >0 : custom ringtone</param>
        /// <returns></returns>
        public ReturnCodeDef PlayRingtone(int iType)
        {
           return SdkNative.Ixmeren_PlayRingtone((ushort)DeviceId, iType);
        }

        /// <summary>
        /// return device region version
        /// </summary>
        /// <returns></returns>
        public string GetRegionVersion()
        {
            // The SDK returns a native string pointer that must be released with
            // Ixmeren_FreeString after reading.
            IntPtr pVersion = SdkNative.Ixmeren_GetRegionVersion((ushort)DeviceId);
            // PtrToStringAnsi returns null for a zero pointer and otherwise decodes with the
            // system ANSI code page, unlike the UTF-8 path readers above.
            string strVersion = Marshal.PtrToStringAnsi(pVersion);
            SdkNative.Ixmeren_FreeString(pVersion);
            return strVersion;
        }

        /// <summary>
        /// Determines whether the device has a DECT variant in
        /// docked state
        /// </summary>
        /// <returns></returns>
        public bool HasDectInDocked()
        {
            return SdkNative.Ixmeren_HasDectInDocked((ushort)DeviceId);
        }

        /// <summary>
        /// Determines whether device supports Equalizer.
        /// </summary>
        /// <returns></returns>
        public bool IsEqualizerSupported()
        {
            return SdkNative.Ixmeren_IsEqualizerSupported((ushort)DeviceId);
        }

        /// <summary>
        /// Gets the current equalizer mode.
        /// </summary>
        /// <returns></returns>
        public EqualizerMode GetEqualizerMode()
        {
            int iMode;
            // The mode comes back as an integer and is cast to EqualizerMode only when the SDK
            // reports success.
            if (ReturnCodeDef.Return_OK == SdkNative.Ixmeren_GetEqualizerMode((ushort)DeviceId, out iMode))
            {
                return (EqualizerMode)iMode;
            }
            else
            {
                // Any failure is reported as Equalizer_Normal, so callers cannot tell a failed
                // read from a device that really is in normal mode.
                return EqualizerMode.Equalizer_Normal;
            }
        }

        /// <summary>
        /// Sets the equalizer mode.
        /// </summary>
        /// <param name="eMode">The e mode.</param>
        /// <returns></returns>
        public ReturnCodeDef SetEqualizerMode(EqualizerMode eMode)
        {
            return SdkNative.Ixmeren_SetEqualizerMode((ushort)DeviceId, eMode);
        }

        /// <summary>
        /// Determines whether device supports wizard mode.
        /// </summary>
        /// <returns></returns>
        public bool IsWizardModeSupported()
        {
            return SdkNative.Ixmeren_IsWizardModeSupported((ushort)DeviceId);
        }

        /// <summary>
        /// Sets the wizard mode.
        /// </summary>
        /// <param name="eMode">The e mode.</param>
        /// <returns></returns>
        public ReturnCodeDef SetWizardMode(WizardModes eMode)
        {
            return SdkNative.Ixmeren_SetWizardMode((ushort)DeviceId, eMode);
        }

        /// <summary>
        /// Gets the wizard mode.
        /// </summary>
        /// <returns></returns>
        public WizardModes GetWizardMode()
        {
            int iMode;
            if (ReturnCodeDef.Return_OK == SdkNative.Ixmeren_GetWizardMode((ushort)DeviceId, out iMode))
            {
                return (WizardModes)iMode;
            }
            else
            {
                // As with the equalizer, a failed read is folded into No_Wizard instead of
                // surfacing the SDK's return code.
                return WizardModes.No_Wizard;
            }
        }

        /// <summary>
        /// Determines whether busylight is supported.
        /// </summary>
        /// <returns></returns>
        public bool IsBusylightSupported()
        {
            return SdkNative.Ixmeren_IsBusylightSupported((ushort)DeviceId);
        }

        /// <summary>
        /// Sets the busylight status.
        /// </summary>
        /// <param name="eStatus">The e status.</param>
        /// <returns></returns>
        public ReturnCodeDef SetBusylightStatus(UsbBusylight eStatus)
        {
            return SdkNative.Ixmeren_SetBusylightStatus((ushort)DeviceId, eStatus);
        }

        /// <summary>
        /// Gets the busylight status.
        /// </summary>
        /// <returns></returns>
        public UsbBusylight GetBusylightStatus()
        {
            int iStatus;
            if (ReturnCodeDef.Return_OK == SdkNative.Ixmeren_GetBusylightStatus((ushort)DeviceId, out iStatus))
            {
                return (UsbBusylight)iStatus;
            }
            else
            {
                // Failure maps to BUSYLIGHT_UNKNOWN, which keeps a failed read distinct from any
                // real status value.
                return UsbBusylight.BUSYLIGHT_UNKNOWN;
            }
        }

        /// <summary>
        /// Determines whether audio mode is supported.
        /// </summary>
        /// <returns></returns>
        public bool IsAudioModeSupported()
        {
            return SdkNative.Ixmeren_IsAudioModeSupported((ushort)DeviceId);
        }

        /// <summary>
        /// Changes the audio mode.
        /// </summary>
        /// <param name="eType">The e type.</param>
        /// <returns></returns>
        public ReturnCodeDef ChangeAudioMode(AudioMode eType)
        {
            return SdkNative.Ixmeren_ChangeAudioMode((ushort)DeviceId, eType);
        }

        /// <summary>
        /// Gets the support URL.
        /// </summary>
        /// <returns></returns>
        public string GetSupportUrl()
        {
            IntPtr pIntPtr = SdkNative.Ixmeren_GetSupportUrl((ushort)DeviceId);
            // Same pattern as GetRegionVersion: ANSI decoding, null for a zero pointer, and the
            // native string released after reading.
            string strVal = Marshal.PtrToStringAnsi(pIntPtr);
            SdkNative.Ixmeren_FreeString(pIntPtr);
            return strVal;
        }

        #endregion Public Implementation

        #region IBluetooth Members

        /// <summary>
        /// Setting BT device to discoverable Mode.
        /// </summary>
        public ReturnCodeDef SetBTDiscoverable()
        {
            return SdkNative.Ixmeren_SetBTDiscoverable((ushort)DeviceId);
        }

        /// <summary>
        /// Scan for new Bluetooth device.
        /// </summary>
        public ReturnCodeDef ScanNewDevices()
        {
            // Only starts the scan; results are read later through GetSearchDeviceList, and
            // StopBTScan ends it.
            return SdkNative.Ixmeren_ScanNewDevices((ushort)DeviceId);
        }

        /// <summary>
        /// Stops the Bluetooth scan.
        /// </summary>
        public ReturnCodeDef StopBTScan()
        {
            return SdkNative.Ixmeren_StopBTScan((ushort)DeviceId);
        }

        /// <summary>
        /// Returns the Search device list.
        /// </summary>
        /// <returns></returns>
        public List<IBluetoothDevice> GetSearchDeviceList()
        {
            // The returned list is empty, not null, when the SDK has no search results.
            List<IBluetoothDevice> bluetoothDeviceList = new List<IBluetoothDevice>();
            IntPtr PairingList = IntPtr.Zero;
            try
            {
                // The native call sits inside the try so any failure here or during the walk goes
                // through the same wrapping and freeing logic.
                PairingList = SdkNative.Ixmeren_GetSearchDeviceList((ushort)DeviceId);

                if (PairingList != IntPtr.Zero)
                {
                    IxmerenPairingList enList;
                    // The header copied from native memory holds the entry count and a pointer to
                    // the first IxmerenPairedDevice entry.
                    enList = Marshal.PtrToStructure<IxmerenPairingList>(PairingList);

                    IxmerenPairedDevice[] enDevice = new IxmerenPairedDevice[enList.PairedDeviceCount];
                    // The marshalled struct size is the stride between consecutive entries in the
                    // native array.
                    int iStructSize = Marshal.SizeOf(typeof(IxmerenPairedDevice));

                    for (int i = 0; i < enList.PairedDeviceCount; ++i)
                    {
                        // Each entry is read at the current position of PairedDeviceInfo, which
                        // the loop moves forward after every read.
                        enDevice[i] = Marshal.PtrToStructure<IxmerenPairedDevice>(enList.PairedDeviceInfo);

                        // The pointer field being moved belongs to the managed copy enList, so the
                        // native header is untouched and PairingList still holds the original
                        // address for freeing. The split by bitness keeps 64-bit addresses in
                        // ToInt64, since ToInt32 throws OverflowException when a 64-bit address
                        // does not fit in an int.
                        if (Environment.Is64BitProcess)
                        {
                            enList.PairedDeviceInfo = (IntPtr)(enList.PairedDeviceInfo.ToInt64() + iStructSize);
                        }
                        else
                        {
                            enList.PairedDeviceInfo = (IntPtr)(enList.PairedDeviceInfo.ToInt32() + iStructSize);
                        }
                        // Only the address bytes, name and connection flag are carried over to the
                        // public BluetoothDevice object.
                        bluetoothDeviceList.Add(new BluetoothDevice { BluetoothAddress = enDevice[i].DeviceBTAddr, Name = enDevice[i].DeviceName , IsConnected = enDevice[i].IsConnected });
                    }

                }
            }
            catch (Exception e)
            {
                // Clearing the list has no visible effect for callers because the next line
                // throws; they receive the wrapped exception, not null.
                bluetoothDeviceList = null;
                throw new Exception(string.Format("Exception while Read Pairing List: {0}", e.Message));

               

            }
            finally
            {
                // The free runs for every path, including when the SDK returned a zero pointer or
                // the walk threw.
                SdkNative.Ixmeren_FreePairingList(PairingList);
            }


            return bluetoothDeviceList;
        }

        /// <summary>
        /// Setting AutoConneting.
        /// </summary>
        /// <returns></returns>
        public ReturnCodeDef SetAutoConnecting(bool bValue)
        {
            return SdkNative.Ixmeren_SetAutoConnecting((ushort)DeviceId, bValue);
        }

        /// <summary>
        /// Returns BT device AutoConneting status.
        /// </summary>
        /// <returns></returns>
        public bool GetAutoConnecting()
        {
            // Returns the SDK's boolean directly; a failed read cannot be told apart from
            // auto-connect being off.
            return SdkNative.Ixmeren_GetAutoConnecting((ushort)DeviceId);
        }

        /// <summary>
        /// Setting Media Audio Status
        /// </summary>
        /// <param name="bValue"></param>
        /// <returns></returns>
        public ReturnCodeDef SetMediaAudioStatus(bool bValue)
        {
            return SdkNative.Ixmeren_SetMediaAudioStatus((ushort)DeviceId, bValue);
        }

        /// <summary>
        /// Returns Media Audio Status
        /// </summary>
        /// <returns></returns>
        public bool GetMediaAudioStatus()
        {
            return SdkNative.Ixmeren_GetMediaAudioStatus((ushort)DeviceId);
        }

        /// <summary>
        /// Connect BT device.
        /// </summary>
        /// <returns></returns>
        public ReturnCodeDef ConnectBTDevice()
        {
            return SdkNative.Ixmeren_ConnectBTDevice((ushort)DeviceId);
        }

        /// <summary>
        /// Connect new device.
        /// </summary>
        /// <param name="macAddress"></param>
        /// <returns></returns>
        public ReturnCodeDef ConnectNewDevice(byte[] macAddress)
        {
            // A Bluetooth address must be exactly six bytes; any other length returns
            // Return_ParameterFail without calling the SDK. A null array is not checked and throws
            // when Length is read.
            if(macAddress.Length != 6)
            {
                return ReturnCodeDef.Return_ParameterFail;
            }

            // Only the address field is set; the name and connection flag keep their default
            // values, so the SDK can only rely on the address.
            IxmerenPairedDevice enDevice = new IxmerenPairedDevice();
            enDevice.DeviceBTAddr = macAddress;

            // The structure is copied into a fresh unmanaged block sized by its marshalled layout,
            // which is the form the native call expects.
            IntPtr pIntptr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(IxmerenPairedDevice)));
            Marshal.StructureToPtr(enDevice, pIntptr, false);
            ReturnCodeDef iRet = SdkNative.Ixmeren_ConnectNewDevice((ushort)DeviceId, pIntptr);
            // The block is released right after the call, so the SDK may use it only while the
            // call runs.
            Marshal.FreeHGlobal(pIntptr);
            return iRet;
        }

        /// <summary>
        /// Disconnect BT device.
        /// </summary>
        /// <returns></returns>
        public ReturnCodeDef DisconnectBTDevice()
        {
            return SdkNative.Ixmeren_DisconnectBTDevice((ushort)DeviceId);
        }

        /// <summary>
        /// Connect pairing device By MAC address.
        /// </summary>
        /// <param name="macAddress"></param>
        /// <returns></returns>
        public ReturnCodeDef ConnectPairedDevice(byte[] macAddress)
        {
            // Same six-byte address rule and the same single-use structure pattern as
            // ConnectNewDevice.
            if (macAddress.Length != 6)
            {
                return ReturnCodeDef.Return_ParameterFail;
            }

            IxmerenPairedDevice enDevice = new IxmerenPairedDevice();
            enDevice.DeviceBTAddr = macAddress;

            IntPtr pIntptr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(IxmerenPairedDevice)));
            Marshal.StructureToPtr(enDevice, pIntptr, false);
            ReturnCodeDef iRet = SdkNative.Ixmeren_ConnectPairedDevice((ushort)DeviceId, pIntptr);
            Marshal.FreeHGlobal(pIntptr);
            return iRet;
        }

        /// <summary>
        /// Disconnect pairing device By MAC address.
        /// </summary>
        /// <param name="macAddress"></param>
        /// <returns></returns>
        public ReturnCodeDef DisConnectPairedDevice(byte[] macAddress)
        {
            // Same six-byte address rule; the address alone identifies which paired device to
            // disconnect.
            if (macAddress.Length != 6)
            {
                return ReturnCodeDef.Return_ParameterFail;
            }

            IxmerenPairedDevice enDevice = new IxmerenPairedDevice();
            enDevice.DeviceBTAddr = macAddress;

            IntPtr pIntptr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(IxmerenPairedDevice)));
            Marshal.StructureToPtr(enDevice, pIntptr, false);
            ReturnCodeDef iRet = SdkNative.Ixmeren_DisConnectPairedDevice((ushort)DeviceId, pIntptr);
            Marshal.FreeHGlobal(pIntptr);
            return iRet;
        }

        /// <summary>
        /// Returns Connected BT device name.
        /// </summary>
        /// <returns></returns>
        public string GetConnectedBTDeviceName()
        {
            // The connected device name comes back as a native ANSI string that is read and then
            // released; a zero pointer yields null.
            IntPtr pIntPtr = SdkNative.Ixmeren_GetConnectedBTDeviceName((ushort)DeviceId);

            string strVal = Marshal.PtrToStringAnsi(pIntPtr);
            SdkNative.Ixmeren_FreeString(pIntPtr);
            return strVal;
        }

        /// <summary>
        /// Returns is pairing list support or not.
        /// </summary>
        /// <returns></returns>
        public bool IsPairedListSupported()
        {
            return SdkNative.Ixmeren_IsPairedListSupported((ushort)DeviceId);
        }

        /// <summary>
        /// Returns Paired device list.
        /// </summary>
        /// <returns></returns>
        public List<IBluetoothDevice> GetPairedList()
        {
            // Walks the paired list with the same header, stride and bitness handling as
            // GetSearchDeviceList, and returns an empty list when the SDK gives none.
            List<IBluetoothDevice> bluetoothDeviceList = new List<IBluetoothDevice>();
            IntPtr PairingList = IntPtr.Zero;
            try
            {
                PairingList = SdkNative.Ixmeren_GetPairedList((ushort)DeviceId);

                if (PairingList != IntPtr.Zero)
                {
                    IxmerenPairingList enList;
                    enList = Marshal.PtrToStructure<IxmerenPairingList>(PairingList);

                    IxmerenPairedDevice[] enDevice = new IxmerenPairedDevice[enList.PairedDeviceCount];
                    int iStructSize = Marshal.SizeOf(typeof(IxmerenPairedDevice));

                    for (int i = 0; i < enList.PairedDeviceCount; ++i)
                    {
                        enDevice[i] = Marshal.PtrToStructure<IxmerenPairedDevice>(enList.PairedDeviceInfo);

                        if (Environment.Is64BitProcess)
                        {
                            // The managed copy of the header is advanced, leaving PairingList
                            // pointing at the original block for the free in finally.
                            enList.PairedDeviceInfo = (IntPtr)(enList.PairedDeviceInfo.ToInt64() + iStructSize);
                        }
                        else
                        {
                            enList.PairedDeviceInfo = (IntPtr)(enList.PairedDeviceInfo.ToInt32() + iStructSize);
                        }
                        bluetoothDeviceList.Add(new BluetoothDevice { BluetoothAddress = enDevice[i].DeviceBTAddr, Name = enDevice[i].DeviceName, IsConnected = enDevice[i].IsConnected });
                    }
                }
            }
            catch (Exception e)
            {
                bluetoothDeviceList = null;
                throw new Exception(string.Format("Exception while Read Pairing List: {0}", e.Message));
            }
            finally
            {
                // The free runs even when PairingList is zero or the walk failed.
                SdkNative.Ixmeren_FreePairingList(PairingList);
            }
            return bluetoothDeviceList;
        }

        /// <summary>
        /// Clear Paired device list.
        /// </summary>
        /// <returns></returns>
        public ReturnCodeDef ClearPairedList()
        {
            return SdkNative.Ixmeren_ClearPairedList((ushort)DeviceId);
        }

        /// <summary>
        /// Clear BT paired device by MAC address.
        /// </summary>
        /// <param name="macAddress"></param>
        /// <returns></returns>
        public ReturnCodeDef ClearPairedDevice(byte[] macAddress)
        {
            // Six-byte address rule again; only the address is meaningful to the SDK in this
            // structure.
            if (macAddress.Length != 6)
            {
                return ReturnCodeDef.Return_ParameterFail;
            }

            IxmerenPairedDevice enDevice = new IxmerenPairedDevice();
            enDevice.DeviceBTAddr = macAddress;
            IntPtr pIntptr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(IxmerenPairedDevice)));
            Marshal.StructureToPtr(enDevice, pIntptr, false);
            ReturnCodeDef iRet = SdkNative.Ixmeren_ClearPairedDevice((ushort)DeviceId, pIntptr);
            Marshal.FreeHGlobal(pIntptr);
            return iRet;
        }
        #endregion

        #region IFirmwareUpdate Members
        /// <summary>
        /// Checks for firmware update.
        /// </summary>
        /// <returns></returns>
        public ReturnCodeDef CheckForFirmwareUpdate() 
        {
            return SdkNative.Ixmeren_CheckForFirmwareUpdate((ushort)DeviceId);
        }

        /// <summary>
        /// Gets the latest firmware information.
        /// </summary>
        /// <returns></returns>
        public IFirmware GetLatestFirmwareInformation() 
        {
            // A Firmware object is created up front and returned even when the SDK has no
            // information, in which case its fields keep their default values.
            IFirmware Firmware = new Firmware();

            IntPtr FirmwareInfo = SdkNative.Ixmeren_GetLatestFirmwareInformation((ushort)DeviceId);

            if (FirmwareInfo != IntPtr.Zero)
            {
                FirmwareInformation enFirmwarelist;
                // The native FirmwareInformation holds string pointers that are decoded field by
                // field below.
                enFirmwarelist = Marshal.PtrToStructure<FirmwareInformation>(FirmwareInfo);

                try
                {
                    Firmware.Version = new Version(Marshal.PtrToStringAnsi(enFirmwarelist.Version));
                    Firmware.Stage = Marshal.PtrToStringAnsi(enFirmwarelist.Stage);
                    Firmware.Size = Marshal.PtrToStringAnsi(enFirmwarelist.FileSize);
                    Firmware.ReleaseDate = Marshal.PtrToStringAnsi(enFirmwarelist.ReleaseDate);
                    // Release notes are read as UTF-16 while the other fields use the ANSI code
                    // page, so each field must match the encoding the SDK writes for it.
                    Firmware.ReleaseNotes = Marshal.PtrToStringUni(enFirmwarelist.ReleaseNotes);
                }
                catch
                {
                    
                }
            }
            // The free is called whether or not the pointer was zero and whether or not parsing
            // succeeded.
            SdkNative.Ixmeren_FreeFirmwareInfo(FirmwareInfo);
            return Firmware;
        }

        /// <summary>
        /// Gets all the firmware information for this device.
        /// </summary>
        /// <returns></returns>
        public List<IFirmware> GetAllFirmwareInformation()
        {
            // The returned list is empty when the SDK returns nothing or when every entry fails to
            // parse.
            List<IFirmware> FirmwareList = new List<IFirmware>();

            IntPtr FirmwareInfoPtr = SdkNative.Ixmeren_GetAllFirmwareInformation((ushort)DeviceId);

            if (FirmwareInfoPtr != IntPtr.Zero)
            {
                GalveVel.FirmwareList enFirmwarelist;

                // The FirmwareList header holds a count and a pointer to a contiguous array of
                // FirmwareInformation structures.
                enFirmwarelist = Marshal.PtrToStructure<GalveVel.FirmwareList>(FirmwareInfoPtr);

                // A non-zero header with a zero array pointer is treated as an empty list.
                if (enFirmwarelist.FirmwareInfo != IntPtr.Zero)
                {
                    int FirmwareInfoSize = Marshal.SizeOf(typeof(FirmwareInformation));
                    FirmwareInformation[] FirmwareInfo = new FirmwareInformation[enFirmwarelist.Count];

                    for (int iIndex = 0; iIndex < enFirmwarelist.Count; ++iIndex)
                    {
                        // Each entry has its own try, so a bad entry, such as one with an
                        // unparsable version, is skipped while the rest are still added.
                        try
                        {
                            FirmwareInfo[iIndex] = Marshal.PtrToStructure<FirmwareInformation>(enFirmwarelist.FirmwareInfo);

                            FirmwareList.Add(new Firmware
                            {
                                Version = new Version(Marshal.PtrToStringAnsi(FirmwareInfo[iIndex].Version)),
                                Stage = Marshal.PtrToStringAnsi(FirmwareInfo[iIndex].Stage),
                                Size = Marshal.PtrToStringAnsi(FirmwareInfo[iIndex].FileSize),
                                ReleaseDate = Marshal.PtrToStringAnsi(FirmwareInfo[iIndex].ReleaseDate),
                                ReleaseNotes = Marshal.PtrToStringUni(FirmwareInfo[iIndex].ReleaseNotes),
                            });
                        }
                        catch
                        {
                            
                        }

                        // The pointer advance sits outside the per-entry try, so a skipped entry
                        // still moves the position by one struct size and the next entry is read
                        // from its proper offset.
                        if (Environment.Is64BitProcess)
                        {
                            enFirmwarelist.FirmwareInfo = (IntPtr)(enFirmwarelist.FirmwareInfo.ToInt64() + FirmwareInfoSize);
                        }
                        else
                        {
                            enFirmwarelist.FirmwareInfo = (IntPtr)(enFirmwarelist.FirmwareInfo.ToInt32() + FirmwareInfoSize);
                        }
                    }
                }
            }
            // The whole native list is released through the SDK once, after every entry has been
            // decoded.
            SdkNative.Ixmeren_FreeFirmwareInfoList(FirmwareInfoPtr);

            return FirmwareList;
        }

        /// <summary>
        /// Download a specified version of firmware to local.
        /// </summary>
        /// <param name="version"></param>
        /// <returns></returns>
        public ReturnCodeDef DownloadFirmware(string version) 
        {
            return SdkNative.Ixmeren_DownloadFirmware((ushort)DeviceId, version);
        }

        /// <summary>
        /// Download the latest firmware to local.
        /// </summary>
        /// <returns></returns>
        public ReturnCodeDef DownloadLatestFirmware() 
        {
            return SdkNative.Ixmeren_DownloadLatestFirmware((ushort)DeviceId);
        }

        /// <summary>
        /// Update firmware automatically based on search information online.
        /// </summary>
        /// <param name="filepath"></param>
        /// <returns></returns>
        public ReturnCodeDef UpdateFirmware(string filepath) 
        {
            // A null or empty path is sent to the SDK as a zero pointer instead of a string.
            if (string.IsNullOrEmpty(filepath))
            {
                return SdkNative.Ixmeren_UpdateFirmware((ushort)DeviceId, IntPtr.Zero);
            }
            else
            {
                // The path is encoded as UTF-8 by converting its UTF-16 bytes; Encoding.Convert
                // gives the same bytes as encoding straight to UTF-8.
                byte[] sourceByte = Encoding.Unicode.GetBytes(filepath);
                byte[] destByte = Encoding.Convert(Encoding.Unicode, Encoding.UTF8, sourceByte);
                // One extra byte is allocated for the terminating zero: "fw.bin" needs 6 bytes
                // plus 1, and each character such as é adds two bytes.
                IntPtr intPtrStr = Marshal.AllocHGlobal(destByte.Length + 1);
                Marshal.Copy(destByte, 0, intPtrStr, destByte.Length);
                // The zero byte written after the text makes the buffer a NUL-terminated C string
                // the native side can read.
                Marshal.WriteByte(intPtrStr, destByte.Length, 0);
                ReturnCodeDef iRet = SdkNative.Ixmeren_UpdateFirmware((ushort)DeviceId, intPtrStr);
                // The buffer is freed after the call returns, so the SDK may read the path only
                // during the call.
                Marshal.FreeHGlobal(intPtrStr);
                return iRet;
            }
        }

        /// <summary>
        /// Cancel latest download firmware.
        /// It can use for the downloading case only,
        /// for the download fail or finish will return fail.
        /// </summary>
        /// <returns></returns>
        public ReturnCodeDef CancelFirmwareDownload() 
        {
            return SdkNative.Ixmeren_CancelFirmwareDownload((ushort)DeviceId);
        }

        /// <summary>
        /// Gets the firmware file path.
        /// </summary>
        /// <param name="version">The firmware version.</param>
        /// <returns></returns>
        public string GetFirmwareFilePath(string version)
        {
             // Read byte by byte and decoded as UTF-8 like GetDeviceImagePath; null is returned
             // when the SDK gives a zero pointer.
             IntPtr pPath = SdkNative.Ixmeren_GetFirmwareFilePath((ushort)DeviceId, version);
             string strPath = null;

             if (pPath != IntPtr.Zero)
             {
                 List<byte> cChar = new List<byte>();
                 int i = 0;

                 while (Marshal.ReadByte(pPath, i) != 0)
                 {

                    cChar.Add(Marshal.ReadByte(pPath, i));
                    i = i + 1;
                 }
                 strPath = Encoding.UTF8.GetString(cChar.ToArray(), 0, cChar.Count);
                 // The native string is released only after its bytes have been copied into the
                 // managed list.
                 SdkNative.Ixmeren_FreeString(pPath);
             }
             return strPath;
        }
        #endregion

        #region IRemoteMmi Members
        /// <summary>
        /// Gets the remote MMI configurations.
        /// </summary>
        /// <returns></returns>
        public List<IRemoteMmiConfiguration> GetRemoteMmiConfigurations()
        {
            // The initial value is replaced by the SDK's result; the list is returned even when
            // the call fails.
            ReturnCodeDef iRet = ReturnCodeDef.Return_ParameterFail;
            IntPtr pMmiTypeMetaInfo = IntPtr.Zero;
            List<IRemoteMmiConfiguration> mmiConfigurations = new List<IRemoteMmiConfiguration>();

            try
            {
                int iMmiTypesLen;
                // The SDK returns a pointer to an array of RemoteMmiDefinition structures and its
                // length through two out parameters.
                iRet = SdkNative.Ixmeren_GetRemoteMmiTypes((ushort)DeviceId, out pMmiTypeMetaInfo, out iMmiTypesLen);
                // ptrIndex walks the array while pMmiTypeMetaInfo keeps the start address that
                // must be passed to the free call.
                IntPtr ptrIndex = pMmiTypeMetaInfo;


                // Entries are read only when the pointer is non-zero and the SDK reported success.
                if ((pMmiTypeMetaInfo != IntPtr.Zero) && (iRet == ReturnCodeDef.Return_OK))
                {
                    int iSizeOfMmiDef = Marshal.SizeOf(typeof(RemoteMmiDefinition));

                    // Comparing the UInt32 index with the int length promotes both to long, so a
                    // negative length gives no iterations.
                    for (UInt32 i = 0; i < iMmiTypesLen; i++)
                    {

                        RemoteMmiConfiguration mmiConfig = new RemoteMmiConfiguration();

                        RemoteMmiDefinition MmiDef = Marshal.PtrToStructure<RemoteMmiDefinition>(ptrIndex);

                        // Type is stored both as its integer value and as the enum member name
                        // produced by ToString.
                        mmiConfig.Type = Convert.ToInt32(MmiDef.Type);
                        mmiConfig.Name = MmiDef.Type.ToString();

                        mmiConfig.RemoteMmiInputs = new Dictionary<int, string>();
                        // NONE is added only when the whole mask equals NONE, while every other
                        // input flag is tested by masking, so a combined mask adds one entry per
                        // set flag. A mask with CLICK and LONGPRE set yields two entries keyed by
                        // their integer values, added in the fixed order of these checks.
                        if (RemoteMmiInput.MMI_ACTION_NONE == MmiDef.InputMask)
                        {
                            mmiConfig.RemoteMmiInputs.Add(Convert.ToInt32(RemoteMmiInput.MMI_ACTION_NONE), RemoteMmiInput.MMI_ACTION_NONE.ToString());
                        }
                        if ((RemoteMmiInput.MMI_ACTION_CLICK == (MmiDef.InputMask & RemoteMmiInput.MMI_ACTION_CLICK)))
                        {
                            mmiConfig.RemoteMmiInputs.Add(Convert.ToInt32(RemoteMmiInput.MMI_ACTION_CLICK), RemoteMmiInput.MMI_ACTION_CLICK.ToString());
                        }
                        if ((RemoteMmiInput.MMI_ACTION_DBCLICK == (MmiDef.InputMask & RemoteMmiInput.MMI_ACTION_DBCLICK)))
                        {
                            mmiConfig.RemoteMmiInputs.Add(Convert.ToInt32(RemoteMmiInput.MMI_ACTION_DBCLICK), RemoteMmiInput.MMI_ACTION_DBCLICK.ToString());
                        }
                        if ((RemoteMmiInput.MMI_ACTION_BOUNCE == (MmiDef.InputMask & RemoteMmiInput.MMI_ACTION_BOUNCE)))
                        {
                            mmiConfig.RemoteMmiInputs.Add(Convert.ToInt32(RemoteMmiInput.MMI_ACTION_BOUNCE), RemoteMmiInput.MMI_ACTION_BOUNCE.ToString());
                        }
                        if ((RemoteMmiInput.MMI_ACTION_LONGPRE == (MmiDef.InputMask & RemoteMmiInput.MMI_ACTION_LONGPRE)))
                        {
                            mmiConfig.RemoteMmiInputs.Add(Convert.ToInt32(RemoteMmiInput.MMI_ACTION_LONGPRE), RemoteMmiInput.MMI_ACTION_LONGPRE.ToString());
                        }
                        if ((RemoteMmiInput.MMI_ACTION_LONGBOUNCE == (MmiDef.InputMask & RemoteMmiInput.MMI_ACTION_LONGBOUNCE)))
                        {
                            mmiConfig.RemoteMmiInputs.Add(Convert.ToInt32(RemoteMmiInput.MMI_ACTION_LONGBOUNCE), RemoteMmiInput.MMI_ACTION_LONGBOUNCE.ToString());
                        }

                        // Priority masks follow the same rule: NONE only by exact match, LOW and
                        // HIGH each by masking.
                        mmiConfig.RemoteMmiPriority = new Dictionary<int, string>();
                        if (RemoteMmiPriority.MMI_PRIORITY_NONE == MmiDef.PriorityMask)
                        {
                            mmiConfig.RemoteMmiPriority.Add(Convert.ToInt32(RemoteMmiPriority.MMI_PRIORITY_NONE), RemoteMmiPriority.MMI_PRIORITY_NONE.ToString());
                        }
                        if ((RemoteMmiPriority.MMI_PRIORITY_LOW == (MmiDef.PriorityMask & RemoteMmiPriority.MMI_PRIORITY_LOW)))
                        {
                            mmiConfig.RemoteMmiPriority.Add(Convert.ToInt32(RemoteMmiPriority.MMI_PRIORITY_LOW), RemoteMmiPriority.MMI_PRIORITY_LOW.ToString());
                        }
                        if ((RemoteMmiPriority.MMI_PRIORITY_HIGH == (MmiDef.PriorityMask & RemoteMmiPriority.MMI_PRIORITY_HIGH)))
                        {
                            mmiConfig.RemoteMmiPriority.Add(Convert.ToInt32(RemoteMmiPriority.MMI_PRIORITY_HIGH), RemoteMmiPriority.MMI_PRIORITY_HIGH.ToString());
                        }

                        // Every sequence value, OFF included, is tested by masking; none of them
                        // uses the exact-match rule applied to NONE above.
                        mmiConfig.RemoteMmiSequence = new Dictionary<int, string>();
                        if (RemoteMmiSequence.MMI_LED_SEQUENCE_OFF == (MmiDef.SequenceMask & RemoteMmiSequence.MMI_LED_SEQUENCE_OFF))
                        {
                            mmiConfig.RemoteMmiSequence.Add(Convert.ToInt32(RemoteMmiSequence.MMI_LED_SEQUENCE_OFF), RemoteMmiSequence.MMI_LED_SEQUENCE_OFF.ToString());
                        }
                        if (RemoteMmiSequence.MMI_LED_SEQUENCE_ON == (MmiDef.SequenceMask & RemoteMmiSequence.MMI_LED_SEQUENCE_ON))
                        {
                            mmiConfig.RemoteMmiSequence.Add(Convert.ToInt32(RemoteMmiSequence.MMI_LED_SEQUENCE_ON), RemoteMmiSequence.MMI_LED_SEQUENCE_ON.ToString());
                        }
                        if (RemoteMmiSequence.MMI_LED_SEQUENCE_SLOW == (MmiDef.SequenceMask & RemoteMmiSequence.MMI_LED_SEQUENCE_SLOW))
                        {
                            mmiConfig.RemoteMmiSequence.Add(Convert.ToInt32(RemoteMmiSequence.MMI_LED_SEQUENCE_SLOW), RemoteMmiSequence.MMI_LED_SEQUENCE_SLOW.ToString());
                        }
                        if (RemoteMmiSequence.MMI_LED_SEQUENCE_FAST == (MmiDef.SequenceMask & RemoteMmiSequence.MMI_LED_SEQUENCE_FAST))
                        {
                            mmiConfig.RemoteMmiSequence.Add(Convert.ToInt32(RemoteMmiSequence.MMI_LED_SEQUENCE_FAST), RemoteMmiSequence.MMI_LED_SEQUENCE_FAST.ToString());
                        }


                        // The three colour flags become plain strings, always in the order red,
                        // blue, green for those that are set.
                        mmiConfig.RemoteMmiOutputs = new List<string>();
                        if (true == MmiDef.Output.Red)
                        {
                            mmiConfig.RemoteMmiOutputs.Add("red"); 
                        }
                        if (true == MmiDef.Output.Blue)
                        {
                            mmiConfig.RemoteMmiOutputs.Add("blue"); 
                        }
                        if (true == MmiDef.Output.Green)
                        {
                            mmiConfig.RemoteMmiOutputs.Add("green"); 
                        }
                        mmiConfigurations.Add(mmiConfig);

                        // The position moves by one marshalled RemoteMmiDefinition, with the
                        // bitness split keeping 64-bit addresses out of ToInt32.
                        if (Environment.Is64BitProcess)
                        {
                            ptrIndex = (IntPtr)(ptrIndex.ToInt64() + iSizeOfMmiDef);
                        }
                        else
                        {
                            ptrIndex = (IntPtr)(ptrIndex.ToInt32() + iSizeOfMmiDef);
                        }
                    }
                }
            }
            catch
            {

            }
            finally
            {
                // The free runs on every path, including a zero pointer or a failed SDK call.
                SdkNative.Ixmeren_FreeRemoteMmiTypes(pMmiTypeMetaInfo);
            }
            // Any exception thrown mid-walk is swallowed in the catch, so the entries parsed
            // before it are still returned.
            return mmiConfigurations;
        }

        /// <summary>
        /// Queries for focus of given MMI type (with MMI input actions and priority details if required).
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns></returns>
        public bool IsRemoteMmiInFocus(RemoteMmiType type)
        {
            bool isInFocus;
            // A failed query is reported as not in focus, the same answer as a successful query
            // that says no.
            if (ReturnCodeDef.Return_OK == SdkNative.Ixmeren_IsRemoteMmiInFocus((ushort)DeviceId, type, out isInFocus))
            {
                return isInFocus;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Requests for focus of given MMI type (with MMI input actions and priority details if required).
        /// </summary>
        /// <param name="type">The type.</param>
        /// <param name="actions">The actions.</param>
        /// <param name="priority">The priority.</param>
        /// <returns></returns>
        public ReturnCodeDef GetRemoteMmiFocus(RemoteMmiType type, List<RemoteMmiInput> actions, RemoteMmiPriority priority)
        {
            // The actions are OR-ed into one flag mask; an empty list leaves MMI_ACTION_NONE. A
            // null list throws in the foreach.
            RemoteMmiInput mmiActions = RemoteMmiInput.MMI_ACTION_NONE;
            foreach (RemoteMmiInput action in actions)
            {
                mmiActions |= action;
            }

            return SdkNative.Ixmeren_GetRemoteMmiFocus((ushort)DeviceId, type, mmiActions, priority);
        }

        /// <summary>
        /// Releases focus of the given MMI type.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns></returns>
        public ReturnCodeDef ReleaseRemoteMmiFocus(RemoteMmiType type)
        {
            return SdkNative.Ixmeren_ReleaseRemoteMmiFocus((ushort)DeviceId, type);
        }

        /// <summary>
        /// Sets action state for MMI type (Action Open [200ms] (or) Action Close [200ms] (or) Action High [ON state] (or) Action Low [OFF state])
        /// Infinite (or) Force (or) Sequence action settings are not supported.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <param name="outputAction">The output action.</param>
        /// <returns></returns>
        public ReturnCodeDef SetRemoteMmiAction(RemoteMmiType type, RemoteMmiActionOutputInfo outputAction)
        {
            // The public output info is copied field by field into the native
            // RemoteMmiActionOutput structure passed by value.
            RemoteMmiActionOutput actions = new RemoteMmiActionOutput
            {
                Red = outputAction.Red,
                Green = outputAction.Green,
                Blue = outputAction.Blue,
                Sequence = outputAction.Sequence
            };


            return SdkNative.Ixmeren_SetRemoteMmiAction((ushort)DeviceId, type, actions);
        }

        #endregion
        
        /// <summary>
        /// Gets the settings from device.
        /// </summary>
        /// <param name="deviceId">The device identifier.</param>
        /// <param name="guid">The setting identifier, or null for all settings.</param>
        /// <returns></returns>
        private List<ISetting> GetSettingsFromDevice(ushort deviceId, string guid)
        {
            // Builds the managed Setting objects from the SDK's nested native tables, shared by
            // GetSetting and GetSettings.
            List<ISetting> Settings = new List<ISetting>();

            IntPtr DeviceSettings = IntPtr.Zero;
            try
            {
                // Only null selects the full list; any non-null string, including an empty one, is
                // sent as a single setting identifier.
                if (guid == null)
                {
                    DeviceSettings = SdkNative.Ixmeren_GetSettings(deviceId);
                }
                else
                {
                    DeviceSettings = SdkNative.Ixmeren_GetSetting(deviceId, guid);
                }

                if (DeviceSettings != IntPtr.Zero)
                {
                    DeviceSettingss enSettingList;
                    // The header holds SettingCount and a pointer to a contiguous array of
                    // SettingInfo structures.
                    enSettingList = Marshal.PtrToStructure<DeviceSettingss>(DeviceSettings);

                    // SettingDetails entries hold the raw native record, decoded current value and
                    // validation rule for each setting, and they live only within this method.
                    SettingDetails[] setting = new SettingDetails[enSettingList.SettingCount];

                    // Three strides are needed because the walk crosses three nested native
                    // arrays: settings, list values and dependencies.
                    int settingstructsize = Marshal.SizeOf(typeof(SettingInfo));
                    int listkeyvaluesstructsize = Marshal.SizeOf(typeof(ListKeyValue));
                    int dependencysettingsstructsize = Marshal.SizeOf(typeof(DependencySettingss));

                    // A ulong index matches the type of SettingCount and is used directly for
                    // indexing the array.
                    for (ulong ulIndex = 0; ulIndex < enSettingList.SettingCount; ulIndex++)
                    {
                        Setting settingData = new Setting();

                        // Each record is read at the current SettingInfos position, which is moved
                        // forward at the end of the iteration.
                        setting[ulIndex].SettingInfo = Marshal.PtrToStructure<SettingInfo>(enSettingList.SettingInfos);

                        settingData.Guid = setting[ulIndex].SettingInfo.Guid;
                        settingData.SettingName = setting[ulIndex].SettingInfo.SettingName;
                        settingData.HelpText = setting[ulIndex].SettingInfo.HelpText;
                        settingData.ControlType = setting[ulIndex].SettingInfo.CntrlType;
                        settingData.SettingDataType = setting[ulIndex].SettingInfo.SettingDataType;
                        settingData.GroupName = setting[ulIndex].SettingInfo.GroupName;
                        settingData.GroupHelpText = setting[ulIndex].SettingInfo.GroupHelpText;
                        settingData.IsDeviceRestartRequired = setting[ulIndex].SettingInfo.IsDeviceRestart;
                        settingData.IsDepedentSettingSupported = setting[ulIndex].SettingInfo.IsDepedentsetting;
                        settingData.IsValidationSupported = setting[ulIndex].SettingInfo.IsValidationSupport;
                        settingData.IsSettingProtected = setting[ulIndex].SettingInfo.IsSettingProtected;
                        settingData.IsSettingProtectionEnabled = setting[ulIndex].SettingInfo.IsSettingProtectionEnabled;


                        // The list of allowed values is read only when ListSize is positive;
                        // otherwise SettingValues keeps its default.
                        if (setting[ulIndex].SettingInfo.ListSize > 0)
                        {
                            settingData.SettingValues = new List<ISettingValues>();
                            for (int ulInd = 0; ulInd < setting[ulIndex].SettingInfo.ListSize; ulInd++)
                            {
                                SettingValues Values = new SettingValues();

                                // Each key-value pair is read at the ListKeyValues pointer stored
                                // in this method's copy of the record, so advancing it does not
                                // touch native memory.
                                ListKeyValue listKeyValue = Marshal.PtrToStructure<ListKeyValue>(setting[ulIndex].SettingInfo.ListKeyValues);

                                if (Environment.Is64BitProcess)
                                {
                                    setting[ulIndex].SettingInfo.ListKeyValues = (IntPtr)(setting[ulIndex].SettingInfo.ListKeyValues.ToInt64() + listkeyvaluesstructsize);
                                }
                                else
                                {
                                    setting[ulIndex].SettingInfo.ListKeyValues = (IntPtr)(setting[ulIndex].SettingInfo.ListKeyValues.ToInt32() + listkeyvaluesstructsize);
                                }

                                Values.Key = listKeyValue.Key;

                                // A zero value pointer leaves Value unset instead of being
                                // decoded.
                                if (listKeyValue.Value != IntPtr.Zero)
                                {
                                    Values.Value = Marshal.PtrToStringAnsi(listKeyValue.Value);
                                }
                                Values.DependentCount = listKeyValue.DependentCount;

                                // Dependencies are read only when their pointer is non-zero,
                                // DependentCount entries in a row.
                                if (listKeyValue.DependencySeting != IntPtr.Zero)
                                {
                                    Values.DependencySettings = new List<IDependencySetting>();
                                    for (int usInde = 0; usInde < Values.DependentCount; usInde++)
                                    {
                                        DependencySetting enDepend = new DependencySetting();

                                        DependencySettingss enDependencySettings = Marshal.PtrToStructure<DependencySettingss>(listKeyValue.DependencySeting);

                                        // The IntPtr plus int operator moves by one
                                        // DependencySettingss size and gives the same address as
                                        // the bitness split used elsewhere.
                                        listKeyValue.DependencySeting = listKeyValue.DependencySeting + dependencysettingsstructsize;

                                        enDepend.EnableFlag = enDependencySettings.EnableFlag;
                                        enDepend.Guid = Marshal.PtrToStringAnsi(enDependencySettings.Guid);

                                        Values.DependencySettings.Add(enDepend);
                                    }
                                }
                                settingData.SettingValues.Add(Values);
                            }
                        }

                        // The current value is decoded by data type: a short is read as a 16-bit
                        // integer and turned into decimal text, so a stored -3 becomes "-3"; a
                        // string is read as ANSI text. Any other data type leaves CurrentValue
                        // null.
                        if (setting[ulIndex].SettingInfo.CurrentValue != IntPtr.Zero)
                        {
                            if (setting[ulIndex].SettingInfo.SettingDataType == DataType.settingShort)
                            {
                                setting[ulIndex].CurrentValue = Convert.ToString(Marshal.ReadInt16(setting[ulIndex].SettingInfo.CurrentValue));
                            }
                            else if (setting[ulIndex].SettingInfo.SettingDataType == DataType.settingString)
                            {
                                setting[ulIndex].CurrentValue = Marshal.PtrToStringAnsi(setting[ulIndex].SettingInfo.CurrentValue);

                            }
                            settingData.CurrentValue = setting[ulIndex].CurrentValue;
                        }
                        
                        // The validation rule pointer is dereferenced only when the record says
                        // validation is supported.
                        if(setting[ulIndex].SettingInfo.IsValidationSupport)
                        {
                            ValidationRule enRule = Marshal.PtrToStructure<ValidationRule>(setting[ulIndex].SettingInfo.ValidationRules);
                            setting[ulIndex].ValidationRule = enRule;
                            settingData.ValidationRules = new Validations
                            {
                                MinLength = enRule.MinLength,
                                MaxLength = enRule.MaxLength,
                                RegexExp = Marshal.PtrToStringAnsi(enRule.RegexExp)

                            };
                        }
                        // The setting pointer moves at the end of the iteration, after its nested
                        // list, value and rule have all been read.
                        if (Environment.Is64BitProcess)
                        {
                            enSettingList.SettingInfos = (IntPtr)(enSettingList.SettingInfos.ToInt64() + settingstructsize);
                        }
                        else
                        {
                            enSettingList.SettingInfos = (IntPtr)(enSettingList.SettingInfos.ToInt32() + settingstructsize);
                        }
                        Settings.Add(settingData);
                    }
                }

            }
            catch(Exception e)
            {
                // Failures anywhere in the walk are rethrown as a plain Exception with the
                // original message; callers never receive the null assigned here.
                Settings = null;
                throw new Exception(String.Format("Exception while reading settings from device: {0}", e.Message));
              
            }
            finally
            {
                // The whole native settings tree is freed once through the SDK, even on a zero
                // pointer or after an exception.
                SdkNative.Ixmeren_FreeDeviceSettings(DeviceSettings);
            }

            return Settings;
        }

        #region IIDeviceSetting Members

        /// <summary>
        /// Gets the List of setting supported by device for particular setting identifier
        /// </summary>
        /// <param name="guid">guid setting identifier</param>
        /// <returns></returns>
        public List<ISetting> GetSetting(string guid)
        {

            // Goes through the single-setting branch of GetSettingsFromDevice, which still returns
            // a list.
            return GetSettingsFromDevice((ushort)DeviceId,guid);

        }

        /// <summary>
        /// Gets the List of setting supported by device
        /// </summary>
        /// <returns></returns>
        public List<ISetting> GetSettings()
        {
            return GetSettingsFromDevice((ushort)DeviceId,null);
        }

        /// <summary>
        /// Sets the lis of setting to the device
        /// </summary>
        /// <param name="settings">The setting list.</param>
        /// <returns></returns>
        public ReturnCodeDef SetSettings(List<ISetting> settings)
        {
            // The native call either sets this code or the method throws, so No_Information is not
            // returned in practice.
            ReturnCodeDef iRet = ReturnCodeDef.No_Information;


            // As with the contact list, a header with a count and array pointer is passed, backed
            // by two unmanaged blocks plus one block for each setting value.
            DeviceSettingss enSettings = new DeviceSettingss();

            int iSettingSize = Marshal.SizeOf(typeof(SettingInfo));

            IntPtr pSettings = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(DeviceSettingss)));

            SettingInfo[] setting = new SettingInfo[settings.Count];

            IntPtr arrayPtr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(SettingInfo)) * settings.Count);

            try
            {
                int index = 0;
                foreach (var ReadSetting in settings)
                {
                    setting[index] = new SettingInfo();

                    // Only Guid, data type and current value are sent; all other SettingInfo
                    // fields keep their defaults.
                    setting[index].Guid = ReadSetting.Guid;
                    setting[index].SettingDataType = ReadSetting.SettingDataType;

                    // A missing value is replaced with "0" for short settings and an empty string
                    // otherwise, and this default is written back into the caller's ISetting
                    // object.
                    if (null == ReadSetting.CurrentValue)
                    {
                        ReadSetting.CurrentValue = DataType.settingShort == ReadSetting.SettingDataType ? "0" : string.Empty;
                    }

                    if (DataType.settingShort == ReadSetting.SettingDataType)
                    {
                        // A 4-byte block is allocated and the value is parsed as a 16-bit integer
                        // but written as a 32-bit integer. For example "25" is stored as 25, while
                        // "40000" throws OverflowException and non-numeric text throws
                        // FormatException, both rethrown wrapped below.
                        setting[index].CurrentValue = Marshal.AllocHGlobal(Marshal.SizeOf<Int32>());
                        
                        Marshal.WriteInt32(setting[index].CurrentValue, Convert.ToInt16(ReadSetting.CurrentValue + "\0"));
                        
                    }
                    else
                    {
                         // Non-short values are copied as NUL-terminated ANSI strings into their
                         // own unmanaged blocks.
                         setting[index].CurrentValue = Marshal.StringToHGlobalAnsi(ReadSetting.CurrentValue);
                    }

                    // Each record is written at index times the SettingInfo size inside the array
                    // block.
                    Marshal.StructureToPtr(setting[index], arrayPtr + index * iSettingSize, false);
                    
                    index++;
                }

                enSettings.SettingCount = (uint)settings.Count;

                enSettings.SettingInfos = arrayPtr;


                Marshal.StructureToPtr(enSettings, pSettings, false);

                // Only the header pointer is passed; the SDK reaches each record and value buffer
                // through it.
                iRet = SdkNative.Ixmeren_SetSettings((ushort)DeviceId,pSettings);
            }
            catch (Exception e)
            {
                throw new Exception(String.Format("Exception while applying settings to the device: {0}", e.Message));
            }
            finally
            {
                // Each per-setting value buffer is freed first, then the array and the header, all
                // after the native call has finished.
                for (int i = 0; i < setting.Length; ++i)
                {
                    Marshal.FreeHGlobal(setting[i].CurrentValue);
                }

                Marshal.FreeHGlobal(arrayPtr);
                Marshal.FreeHGlobal(pSettings);

            }
            return iRet;
        }
        #endregion IIDeviceSetting Members

        /// <summary>
        /// Determines whether device supports OffHook.
        /// </summary>
        /// <returns></returns>
        public bool IsOffHookSupported()
        {
            return SdkNative.Ixmeren_IsOffHookSupported((ushort)DeviceId);
        }

        /// <summary>
        /// Sets the device to OffHook.
        /// </summary>
        /// <param name="bOffHook">if set to <c>true</c> [b off hook].</param>
        /// <returns></returns>
        public ReturnCodeDef SetOffHook(bool bOffHook)
        {
            // Passes the flag straight through; whether the device supports it can be checked
            // first with IsOffHookSupported.
            return SdkNative.Ixmeren_SetOffHook((ushort)DeviceId, bOffHook);
        }

        /// <summary>
        /// Determines whether device supports Hold.
        /// </summary>
        /// <returns></returns>
        public bool IsHoldSupport()
        {
            return SdkNative.Ixmeren_IsHoldSupport((ushort)DeviceId);
        }

        /// <summary>
        /// Sets the hold.
        /// </summary>
        /// <param name="bHold">if set to <c>true</c> [b hold].</param>
        /// <returns></returns>
        public ReturnCodeDef SetHold(bool bHold)
        {
            // Like the other call-state setters, this forwards a boolean and returns the SDK's
            // code unchanged.
            return SdkNative.Ixmeren_SetHold((ushort)DeviceId, bHold); 
        }

        /// <summary>
        /// Determines whether device supports Mute.
        /// </summary>
        /// <returns></returns>
        public bool IsMuteSupported()
        {
            return SdkNative.Ixmeren_IsMuteSupported((ushort)DeviceId);
        }

        /// <summary>
        /// Sets the device to Mute.
        /// </summary>
        /// <param name="bMute">if set to <c>true</c> [b mute].</param>
        /// <returns></returns>
        public ReturnCodeDef SetMute(bool bMute)
        {
            return SdkNative.Ixmeren_SetMute((ushort)DeviceId, bMute);
        }

        /// <summary>
        /// Determines whether device supports Ring.
        /// </summary>
        /// <returns></returns>
        public bool IsRingSupported()
        {
            return SdkNative.Ixmeren_IsRingSupported((ushort)DeviceId);
        }

        /// <summary>
        /// Sets the device to ring.
        /// </summary>
        /// <param name="bRing">if set to <c>true</c> [b ring].</param>
        /// <returns></returns>
        public ReturnCodeDef SetRing(bool bRing)
        {
            return SdkNative.Ixmeren_SetRing((ushort)DeviceId, bRing);
        }

        /// <summary>
        /// Determines whether device supports Online.
        /// </summary>
        /// <returns></returns>
        public bool IsOnlineSupported()
        {
            return SdkNative.Ixmeren_IsOnlineSupported((ushort)DeviceId);
        }

        /// <summary>
        /// Sets the device to online.
        /// </summary>
        /// <param name="bOnline">if set to <c>true</c> [b online].</param>
        /// <returns></returns>
        public ReturnCodeDef SetOnline(bool bOnline)
        {
            // Paired with IsOnlineSupported; no managed state records the online flag.
            return SdkNative.Ixmeren_SetOnline((ushort)DeviceId, bOnline);
        }

        #region IYlHidAndStdHidState Members
        /// <summary>
        /// Determines Whether the device supports YL HID or STD HID mode
        /// </summary>
        /// <returns></returns>
        public bool IsYlHidStdHidSupported()
        {
            return SdkNative.Ixmeren_IsYlHidStdHidSupported((ushort)DeviceId);
        }
        
        /// <summary>
        /// Gets the working state of HID
        /// </summary>
        /// <returns></returns>
        public HidStateDef GetHidWorkingState()
        {
            // The state comes from the SDK through an out parameter.
            HidStateDef state;
            ReturnCodeDef ret = SdkNative.Ixmeren_GetHidWorkingState((ushort)DeviceId, out state);

            if (ReturnCodeDef.Return_OK == ret)
            {
                return state;
            }

            // Any non-OK result is reported as NOT_SUPPORTED, so a transient failure looks the
            // same as an unsupported device.
            return HidStateDef.NOT_SUPPORTED;
        }

        /// <summary>
        /// Sets the working state of HID
        /// </summary>
        /// <param name="state">HidStateDef</param>
        /// <returns></returns>
        public ReturnCodeDef SetHidWorkingState(HidStateDef state)
        {
            return SdkNative.Ixmeren_SetHidWorkingState((ushort)DeviceId, state);
        }
        #endregion IYlHidAndStdHidState Members

        #region IAVManagement Members
        /// <summary>
        /// Start export audio feature which from mic to external pc channel 
        /// </summary>
        /// <param name="Path"></param>
        /// <returns></returns>
        public ReturnCodeDef StartExportAudio(string Path)
        {
            // Starts the export to the given path; StopExportAudio ends it.
            return SdkNative.Ixmeren_StartExportAudio((ushort)DeviceId, Path);
        }

        /// <summary>
        /// Stop export audio feature
        /// </summary>
        /// <returns></returns>
        public ReturnCodeDef StopExportAudio()
        {
            return SdkNative.Ixmeren_StopExportAudio((ushort)DeviceId);
        }
        #endregion IAVManagement Members
      

        #region ICamera Members

        /// <summary>
        /// Camera turn up ,turn down
        /// </summary>
        /// <param name="eDirCmd"></param>
        /// <returns></returns>
        public ReturnCodeDef CameraDirectionCtrl(CameraDirectionCmd eDirCmd)
        {
            // Each call sends one direction command to the camera through the SDK.
            return SdkNative.Ixmeren_CameraDirectionCtrl((ushort)DeviceId, eDirCmd);
        }

        /// <summary>
        /// Camera near ,far
        /// </summary>
        /// <param name="eCmd"></param>
        /// <returns></returns>
        public ReturnCodeDef CameraZoomCtrl(CameraZoomCmd eCmd)
        {
            return SdkNative.Ixmeren_CameraZoomCtrl((ushort)DeviceId, eCmd);
        }

        /// <summary>
        /// Camera reset
        /// </summary>
        /// <returns></returns>
        public ReturnCodeDef CameraPTZReset()
        {
            return SdkNative.Ixmeren_CameraPTZReset((ushort)DeviceId);
        }

        /// <summary>
        /// Add the current camera location to camera presets
        /// </summary>
        /// <param name="path">the picture path which capture when you add location</param>
        /// <returns></returns>
        public ReturnCodeDef CameraAddPreset(string path)
        {
            // The path tells the SDK where to store the picture captured for the new preset.
            return SdkNative.Ixmeren_CameraAddPreset((ushort)DeviceId, path);
        }

        /// <summary>
        /// Get all the camera presets
        /// </summary>
        /// <returns></returns>
        public List<ICameraPresetInfo> CameraGetAllPreset()
        {
            // The returned list is empty when the SDK has no presets.
            List<ICameraPresetInfo> List = new List<ICameraPresetInfo>();

            IntPtr ptrCameraPreset = SdkNative.Ixmeren_CameraGetAllPreset((ushort)DeviceId);

            if (ptrCameraPreset != IntPtr.Zero)
            {
                YL_CameraPresetList enPresetList;
                // The header holds presetCount and a pointer to a contiguous array of
                // YL_CameraPresetInfo.
                enPresetList = Marshal.PtrToStructure<YL_CameraPresetList>(ptrCameraPreset);
                if (enPresetList.presetInfo != IntPtr.Zero)
                {
                    int enPresetInfoSize = Marshal.SizeOf(typeof(YL_CameraPresetInfo));
                    YL_CameraPresetInfo[] enPresetInfo = new YL_CameraPresetInfo[enPresetList.presetCount];


                    for (int iIndex = 0; iIndex < enPresetList.presetCount; ++iIndex)
                    {
                        // Exceptions while reading or decoding a preset are swallowed and the loop
                        // moves on to the next index.
                        try
                        {
                            enPresetInfo[iIndex] = Marshal.PtrToStructure<YL_CameraPresetInfo>(enPresetList.presetInfo);

                            List.Add(new CameraPresetInfo
                            {
                                PresetIndex = enPresetInfo[iIndex].presetIndex,
                                PicturePath = Marshal.PtrToStringAnsi(enPresetInfo[iIndex].picPath),

                            });
                            
                            if (Environment.Is64BitProcess)
                            {
                                enPresetList.presetInfo = (IntPtr)(enPresetList.presetInfo.ToInt64() + enPresetInfoSize);
                            }
                            else
                            {
                                enPresetList.presetInfo = (IntPtr)(enPresetList.presetInfo.ToInt32() + enPresetInfoSize);
                            }
                        }
                        catch
                        {

                        }
                    }
                }
            }
            // The native preset list is released after the walk, even when the pointer was zero.
            SdkNative.Ixmeren_FreeCameraPresetInfo(ptrCameraPreset);
            return List;
        }

        /// <summary>
        /// Delete camera preset by preset index
        /// </summary>
        /// <param name="uPresetIndex"></param>
        /// <returns></returns>
        public ReturnCodeDef CameraDelPreset(UInt16 uPresetIndex)
        {
            return SdkNative.Ixmeren_CameraDelPreset((ushort)DeviceId, uPresetIndex);
        }

        /// <summary>
        /// Delete all the preset include index,positon data,picaData
        /// </summary>
        /// <returns></returns>
        public ReturnCodeDef CameraDelAllPreset()
        {
            return SdkNative.Ixmeren_CameraDelAllPreset((ushort)DeviceId);
        }

        /// <summary>
        /// update position and thumbnail of special preset index
        /// </summary>
        /// <param name="uPresetIndex"></param>
        /// <param name="path"></param>
        /// <returns></returns>
        public ReturnCodeDef CameraUpdatePreset(UInt16 uPresetIndex, string path)
        {
            // Replaces both the stored position and the thumbnail of one preset, identified by its
            // index.
            return SdkNative.Ixmeren_CameraUpdatePreset((ushort)DeviceId, uPresetIndex, path);
        }

        /// <summary>
        /// applying camera position with special position index
        /// </summary>
        /// <param name="uPresetIndex"></param>
        /// <returns></returns>
        public ReturnCodeDef CameraApplyPreset(UInt16 uPresetIndex)
        {
            return SdkNative.Ixmeren_CameraApplyPreset((ushort)DeviceId, uPresetIndex);
        }

        /// <summary>
        /// Enable or disable face detection feature
        /// </summary>
        /// <param name="bEnable"></param>
        /// <returns></returns>
        public ReturnCodeDef CameraSetFaceDetection(bool bEnable)
        {
            return SdkNative.Ixmeren_CameraSetFaceDetection((ushort)DeviceId, bEnable);
        }

        /// <summary>
        /// Determine camera face detection enable or not
        /// </summary>
        /// <returns></returns>
        public bool CameraIsFaceDetectionEnable()
        {
            return SdkNative.Ixmeren_CameraIsFaceDetectionEnable((ushort)DeviceId);
        }

        /// <summary>
        /// Determine the camera is moving or not
        /// </summary>
        /// <returns></returns>

        public bool CameraIsInIdle()
        {
            return SdkNative.Ixmeren_CameraIsInIdle((ushort)DeviceId);
        }

        /// <summary>
        /// Returns null when the SDK has no options, instead of an empty array.
        /// </summary>
        public CameraSmartTrackingOpt[] GetSmartTrackingOptInfoList()
        {
            CameraSmartTrackingOpt[] SmartTrackingOptList = null;
            IntPtr ptrSmartTrackingOptInfo = SdkNative.Ixmeren_GetSmartTrackingOptInfo((ushort)DeviceId);

            if (ptrSmartTrackingOptInfo != IntPtr.Zero)
            {
                CameraSmartTrackingOptList enSmartTrackingOptInfo = Marshal.PtrToStructure<CameraSmartTrackingOptList>(ptrSmartTrackingOptInfo);
                // Entries are read only when the count is positive and the array pointer is
                // non-zero.
                if ((enSmartTrackingOptInfo.Count > 0) && (enSmartTrackingOptInfo.optSmartTracking != IntPtr.Zero))
                {
                    SmartTrackingOptList = new CameraSmartTrackingOpt[enSmartTrackingOptInfo.Count];
                    try
                    {
                        int[] intArray = new int[enSmartTrackingOptInfo.Count];
                        // The options are copied as a block of 32-bit integers and then cast one
                        // by one to CameraSmartTrackingOpt.
                        Marshal.Copy(enSmartTrackingOptInfo.optSmartTracking, intArray, 0, enSmartTrackingOptInfo.Count);

                        for (int i = 0; i < intArray.Length; i++)
                        {
                            SmartTrackingOptList[i] = (CameraSmartTrackingOpt)intArray[i];
                        }
                    }
                    catch
                    {

                    }
                }
                // Unlike the other list readers, the free is called only when the SDK returned a
                // non-zero pointer.
                SdkNative.Ixmeren_FreeSmartTackingOptInfo(ptrSmartTrackingOptInfo);
            }
            return SmartTrackingOptList;
        }

        /// <summary>
        /// Set smart tracking operation 
        /// </summary>
        /// <param name="eType"></param>
        /// <returns></returns>
        public ReturnCodeDef SetSmartTrackingOpt(CameraSmartTrackingOpt eType)
        {
            return SdkNative.Ixmeren_SetSmartTrackingOpt((ushort)DeviceId, eType);
        }

        /// <summary>
        /// Get smart tracking operation 
        /// </summary>
        /// <param name="eType"></param>
        /// <returns></returns>
        public ReturnCodeDef GetSamrtTrackingOpt(out CameraSmartTrackingOpt eType)
        {
            // The current option comes back through the out parameter alongside the SDK's return
            // code.
            return SdkNative.Ixmeren_GetSamrtTrackingOpt((ushort)DeviceId, out eType);
        }

        /// <summary>
        /// whether support call extend
        /// </summary>
        /// <returns></returns>
        public bool IsCallExtendSupported()
        {
            return SdkNative.Ixmeren_IsCallExtendSupported((ushort)DeviceId);
        }
        
        /// <summary>
        /// set call extend
        /// </summary>
        /// <returns></returns>
        public ReturnCodeDef SetCallExtend(bool bEnable)
        {
            return SdkNative.Ixmeren_SetCallExtend((ushort)DeviceId, bEnable);
        }

        /// <summary>
        /// Packs the layouts the same way SetContactInfoList packs contacts: a header with a count
        /// and array pointer, and a contiguous array of structures.
        /// </summary>
        public ReturnCodeDef SetCameraLayout(List<CameraLayout> InfoList)
        {
            ReturnCodeDef iRet = ReturnCodeDef.Return_ParameterFail;
            YL_CameraLayoutList enInfoCont = new YL_CameraLayoutList();
            IntPtr pInfoCount = Marshal.AllocHGlobal(Marshal.SizeOf<YL_CameraLayoutList>());
            YL_CameraLayout[] enCameraLayout = new YL_CameraLayout[InfoList.Count];
            int iCameraLayoutSize = Marshal.SizeOf(typeof(YL_CameraLayout));
            IntPtr arrayPtr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(YL_CameraLayout)) * InfoList.Count);

            try
            {
                int index = 0;
                foreach (var info in InfoList)
                {
                    enCameraLayout[index] = new YL_CameraLayout();
                    enCameraLayout[index].height = info.height;
                    enCameraLayout[index].width = info.width;
                    enCameraLayout[index].top = info.top;
                    enCameraLayout[index].left = info.left;
                    enCameraLayout[index].devId = info.devId;
                    // Each layout entry is written at index times the YL_CameraLayout size within
                    // the array block.
                    Marshal.StructureToPtr(enCameraLayout[index], arrayPtr + index * iCameraLayoutSize, false);
                    index++;
                }
                // The count is narrowed to ushort to match the header field.
                enInfoCont.Count = (ushort)InfoList.Count;
                enInfoCont.CameraLayoutInfos = arrayPtr;

                Marshal.StructureToPtr(enInfoCont, pInfoCount, false);
                iRet = SdkNative.Ixmeren_SetCameraLayout((ushort)DeviceId, pInfoCount);
            }
            catch (Exception e)
            {
                throw new Exception(String.Format("Exception while applying contactInfos to the device: {0}", e.Message));
            }
            finally
            {
                // Both blocks are freed after the native call, so the SDK may use them only while
                // it runs.
                Marshal.FreeHGlobal(arrayPtr);
                Marshal.FreeHGlobal(pInfoCount);
            }
            return (iRet);
        }

        #endregion ICameraCtrl Members
    

        /// <summary>
        /// Support Dial
        /// </summary>
        /// <param name="iCallId"></param>
        /// <returns></returns>
        public CallReturn EnterDialCall(int iCallId)
        {
            // Like the other call helpers, this returns the SDK's CallReturn for the given call id
            // unchanged.
            return SdkNative.Ixmeren_EnterDialCall((ushort)DeviceId, iCallId);
        }

        /// <summary>
        /// Support outgoing call is ringing
        /// </summary>
        /// <param name="iCallId"></param>
        /// <returns></returns>
        public CallReturn RingBackCall(int iCallId)
        {
            return SdkNative.Ixmeren_RingBackCall((ushort)DeviceId, iCallId);
        }

        /// <summary>
        /// Support incoming call
        /// </summary>
        /// <param name="iCallId"></param>
        /// <param name="contact"></param>
        /// <returns></returns>
        public CallReturn IncomingCall(int iCallId, ContactInfo contact)
        {
            // CALL_RETURN_OTHER is returned when contact is null, in which case the SDK is never
            // called, and when any exception is swallowed.
            CallReturn iRet = CallReturn.CALL_RETURN_OTHER;
            IntPtr pInfoCont = IntPtr.Zero;

            try
            {
                if (null != contact)
                {
                    YL_ContactInfo enInfoCont = new YL_ContactInfo();
                    enInfoCont.name = contact.Name;
                    enInfoCont.number = contact.Number;
                    // One unmanaged contact structure is built per call and freed in finally once
                    // the SDK returns.
                    pInfoCont = Marshal.AllocHGlobal(Marshal.SizeOf(enInfoCont));
                    Marshal.StructureToPtr(enInfoCont, pInfoCont, false);
                    iRet = SdkNative.Ixmeren_IncomingCall((ushort)DeviceId, iCallId, pInfoCont);
                }
            }
            catch (Exception e)
            {

            }
            finally
            {
                Marshal.FreeHGlobal(pInfoCont);
            }

            return (iRet);
        }

        /// <summary>
        /// Support Outgoing call
        /// </summary>
        /// <param name="iCallId"></param>
        /// <param name="contact"></param>
        /// <returns></returns>
        public CallReturn OutgoingCall(int iCallId, ContactInfo contact)
        {
            // Same shape as IncomingCall: null contact or any exception gives CALL_RETURN_OTHER.
            CallReturn iRet = CallReturn.CALL_RETURN_OTHER;
            IntPtr pInfoCont = IntPtr.Zero;

            try
            {
                if (null != contact)
                {
                    YL_ContactInfo enInfoCont = new YL_ContactInfo();
                    enInfoCont.name = contact.Name;
                    enInfoCont.number = contact.Number;
                    pInfoCont = Marshal.AllocHGlobal(Marshal.SizeOf(enInfoCont));
                    Marshal.StructureToPtr(enInfoCont, pInfoCont, false);
                    iRet = SdkNative.Ixmeren_OutgoingCall((ushort)DeviceId, iCallId, pInfoCont);
                }
            }
            catch (Exception e)
            {

            }
            finally
            {
                Marshal.FreeHGlobal(pInfoCont);
            }
           
            return (iRet);
        }

        /// <summary>
        /// Support call terminated
        /// </summary>
        /// <param name="iCallId"></param>
        /// <returns></returns>
        public CallReturn TerminateCall(int iCallId)
        {
            return SdkNative.Ixmeren_TerminateCall((ushort)DeviceId, iCallId);
        }

        /// <summary>
        /// Support answer call
        /// </summary>
        /// <param name="iCallId"></param>
        /// <returns></returns>
        public CallReturn AnswerCall(int iCallId)
        {
            return SdkNative.Ixmeren_AnswerCall((ushort)DeviceId, iCallId);
        }

        /// <summary>
        /// Support holding the call temporarily
        /// </summary>
        /// <param name="iCallId"></param>
        /// <param name="contact"></param>
        /// <returns></returns>
        public CallReturn HoldCall(int iCallId, ContactInfo contact)
        {
            // The contact is marshalled as in IncomingCall before the hold request; a null contact
            // skips the SDK entirely.
            CallReturn iRet = CallReturn.CALL_RETURN_OTHER;
            IntPtr pInfoCont = IntPtr.Zero;

            try
            {
                if (null != contact)
                {
                    YL_ContactInfo enInfoCont = new YL_ContactInfo();
                    enInfoCont.name = contact.Name;
                    enInfoCont.number = contact.Number;
                    pInfoCont = Marshal.AllocHGlobal(Marshal.SizeOf(enInfoCont));
                    Marshal.StructureToPtr(enInfoCont, pInfoCont, false);
                    iRet = SdkNative.Ixmeren_HoldCall((ushort)DeviceId, iCallId, pInfoCont);
                }
            }
            catch (Exception e)
            {

            }
            finally
            {
                Marshal.FreeHGlobal(pInfoCont);
            }

            return (iRet);
        }

        /// <summary>
        /// Support resuming the held call
        /// </summary>
        /// <param name="iCallId"></param>
        /// <returns></returns>
        public CallReturn ResumeCall(int iCallId)
        {
            return SdkNative.Ixmeren_ResumeCall((ushort)DeviceId, iCallId);
        }

        /// <summary>
        /// Support mute
        /// </summary>
        /// <param name="iCallId"></param>
        /// <returns></returns>
        public CallReturn MuteCall(int iCallId)
        {
            return SdkNative.Ixmeren_MuteCall((ushort)DeviceId, iCallId);
        }

        /// <summary>
        /// Support unmute
        /// </summary>
        /// <param name="iCallId"></param>
        /// <returns></returns>
        public CallReturn UnmuteCall(int iCallId)
        {
            return SdkNative.Ixmeren_UnmuteCall((ushort)DeviceId, iCallId);
        }

        /// <summary>
        /// Support updating contact information in case remote data changes, functions properly for both one to one call and multiple conference call.
        /// </summary>
        /// <param name="iCallId"></param>
        /// <param name="contact"></param>
        /// <returns></returns>
        public CallReturn UpdateContact(int iCallId, ContactInfo contact)
        {
            // Same contact marshalling and fallback as the other call helpers; the call id selects
            // which call's contact is replaced.
            CallReturn iRet = CallReturn.CALL_RETURN_OTHER;
            IntPtr pInfoCont = IntPtr.Zero;

            try
            {
                if (null != contact)
                {
                    YL_ContactInfo enInfoCont = new YL_ContactInfo();
                    enInfoCont.name = contact.Name;
                    enInfoCont.number = contact.Number;
                    pInfoCont = Marshal.AllocHGlobal(Marshal.SizeOf(enInfoCont));
                    Marshal.StructureToPtr(enInfoCont, pInfoCont, false);
                    iRet = SdkNative.Ixmeren_UpdateContact((ushort)DeviceId, iCallId, pInfoCont);
                }
            }
            catch (Exception e)
            {

            }
            finally
            {
                Marshal.FreeHGlobal(pInfoCont);
            }

            return (iRet);
        }

        /// <summary>
        /// Sync contact Data
        /// </summary>
        /// <param name="contact"></param>
        public void SyncContactList(ContactDataList contact)
        {
            // Nothing is reported back: the SDK's result is discarded, a null contact does
            // nothing, and exceptions are swallowed.
            IntPtr pContData = IntPtr.Zero;

            try
            {
                if (null != contact)
                {
                    YL_ContactDataList enConData = new YL_ContactDataList();
                    enConData.uCount = contact.Count;
                    // The contact data is assigned into the native structure as it is, so its
                    // marshalled form is defined by the field's type and attributes.
                    enConData.stContactDatas = contact.ContactDatas;
                    pContData = Marshal.AllocHGlobal(Marshal.SizeOf(enConData));
                    Marshal.StructureToPtr(enConData, pContData, false);
                    SdkNative.Ixmeren_SyncContactList((ushort)DeviceId, pContData);
                }
               
            }
            catch (Exception e)
            {

            }
            finally
            {
                // The single header block is freed after the sync call; FreeHGlobal on a zero
                // pointer does nothing when no block was allocated.
                Marshal.FreeHGlobal(pContData);
            }
        }
    }
}
