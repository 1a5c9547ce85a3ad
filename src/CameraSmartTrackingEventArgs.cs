/*
 * Event data pairing a device id with a CameraSmartTrackingOpt value, set only within this
 * assembly.
 */
using System;
using GalveVelNative;

namespace GalveVel
{
    public class CameraSmartTrackingEventArgs : EventArgs
    {
        public int DeviceId { get; internal set; }

        public CameraSmartTrackingOpt Type { get; internal set; }
    }
}
