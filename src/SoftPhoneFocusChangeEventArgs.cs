/*
 * Event data with a single boolean focus flag and no device id.
 */
using System;

namespace GalveVel
{
    public class SoftPhoneFocusChangeEventArgs : EventArgs
    {
        public bool FocusChange { get; internal set; }
    }
}
