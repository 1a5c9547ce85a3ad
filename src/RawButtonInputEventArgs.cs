/*
 * Event data for a raw button input, identified by a usage and usage page pair, with a boolean
 * value.
 */
using System;

namespace GalveVel
{
    public class RawButtonInputEventArgs : EventArgs
    {
        public int DeviceId { get; internal set; }

        public ushort Usage { get; internal set; }

        public ushort UsagePage { get; internal set; }

        public bool Value { get; internal set; }
    }
}
