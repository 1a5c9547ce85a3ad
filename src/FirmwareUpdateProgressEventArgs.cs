/*
 * Event data for firmware progress: device id, event type, status and a percentage, all set inside
 * this assembly.
 */
using System;
using GalveVelNative;

namespace GalveVel
{
    public class FirmwareUpdateProgressEventArgs : EventArgs
    {
        public int DeviceId { get; internal set; }

        public FirmwareEventTypeDef Type { get; internal set; }

        public FirmwareEventStatusDef Status { get; internal set; }

        public int Percentage { get; internal set; }
    }
}
