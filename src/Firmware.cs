/*
 * IFirmware record; Version is a System.Version while release date, notes, size and stage remain
 * plain strings.
 */
using System;
using GalveVelNative;

namespace GalveVel
{
    public class Firmware : IFirmware
    {
        public string ReleaseDate { get; set; }

        public string ReleaseNotes { get; set; }

        public Version Version { get; set; }

        public string Size { get; set; }

        public string Stage { get; set; }
    }
}
