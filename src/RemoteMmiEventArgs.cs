/*
 * Event data pairing a device id with a RemoteMmiType and the RemoteMmiInput action.
 */
using System;

namespace GalveVel
{
    public class RemoteMmiEventArgs : EventArgs
    {
        public int DeviceId { get; internal set; }

        public RemoteMmiType Type { get; internal set; }

        public RemoteMmiInput Action { get; internal set; }
    }
}
