/*
 * Event data carrying a single device id, set only inside this assembly.
 */
using System;

namespace GalveVel
{
    public class DeviceRemovedEventArgs : EventArgs
    {
        public int DeviceId { get; internal set; }
    }
}
