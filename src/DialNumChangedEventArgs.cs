/*
 * Event data giving a device id, a call id, and the dial number string for that call.
 */
using System;
using GalveVelNative;

namespace GalveVel
{
    public class DialNumChangedEventArgs : EventArgs
    {
        public int DeviceId { get; internal set; }

        public int CallId { get; internal set; }

        public string DialNum { get; internal set; }
    }
}
