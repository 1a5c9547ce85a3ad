/*
 * Event data for a button already mapped to an HidInputDef, with its device id and value.
 */
using System;
using GalveVelNative;

namespace GalveVel
{
    public class TranslatedButtonInputEventArgs : EventArgs
    {
        public int DeviceId { get; internal set; }

        public HidInputDef ButtonId { get; internal set; }

        public bool Value { get; internal set; }
    }
}
