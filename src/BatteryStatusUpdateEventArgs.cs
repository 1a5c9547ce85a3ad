/*
 * Event data for one device's battery level, charging flag and low-battery flag, settable only
 * inside this assembly.
 */
using System;
using GalveVelNative;

namespace GalveVel
{
    public class BatteryStatusUpdateEventArgs : EventArgs
    {
        public int DeviceId { get; internal set; }

        public int LevelInPercent { get; internal set; }

        public bool Charging { get; internal set; }

        public bool BatteryLow { get; internal set; }
    }
}
