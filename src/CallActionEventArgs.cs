/*
 * Event data for a call action: which device, which call id, and the action type.
 */
using System;
using GalveVelNative;

namespace GalveVel
{
    public class CallActionEventArgs : EventArgs
    {
        public int DeviceId { get; internal set; }

        public int CallId { get; internal set; }

        public CallAction Type { get; internal set; }
    }
}
