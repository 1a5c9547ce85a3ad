/*
 * Event data pairing a device id with its UsbBusylight status value.
 */
using System;
using GalveVelNative;

namespace GalveVel
{
    public class BusylightEventArgs: EventArgs
    {
        public int DeviceId { get; internal set; }

        public UsbBusylight Status { get; internal set; }
    }
}
