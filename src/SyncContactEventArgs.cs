/*
 * Event data carrying only a device id, settable within this assembly.
 */
using System;
using GalveVelNative;

namespace GalveVel
{
    public class SyncContactEventArgs : EventArgs
    {
        public int DeviceId { get; internal set; }
    }
}
