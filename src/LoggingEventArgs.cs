/*
 * Event data for a log operation's type and success; DeviceId here is a ushort, unlike the int ids
 * elsewhere.
 */
using System;
using GalveVelNative;

namespace GalveVel
{
    public class LoggingEventArgs : EventArgs
    {
        public ushort DeviceId { get; internal set; }

        public LogEventTypeDef LogType { get; internal set; }

        public bool Success { get; internal set; }
    }
}
