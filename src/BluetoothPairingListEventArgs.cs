/*
 * Event data reporting Bluetooth devices found for one device plus the search status; only this
 * assembly sets the values.
 */
using System;
using System.Collections.Generic;
using GalveVelNative;

namespace GalveVel
{
    public class BluetoothPairingListEventArgs : EventArgs
    {
        public int DeviceId { get; internal set; }

        public List<IBluetoothDevice> AvailableDevices { get; internal set; }

        public DeviceSearchStatus SearchStatus { get; internal set; }
    }
}
