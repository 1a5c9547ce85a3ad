/*
 * Event data carrying the added IDevice; unlike the other event args here, its setter is public.
 */
using System;

namespace GalveVel
{
    public class DeviceAddedEventArgs: EventArgs
    {
        public IDevice Device { get; set; }
    }
}
