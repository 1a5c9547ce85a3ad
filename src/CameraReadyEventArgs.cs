/*
 * Event data carrying just the id of the device the event concerns.
 */
using System;
using GalveVelNative;

namespace GalveVel
{
    public class CameraReadyEventArgs : EventArgs
    {
        public int DeviceId { get; internal set; }
    }
}
