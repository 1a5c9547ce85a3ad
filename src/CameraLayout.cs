/*
 * Plain settable record of a device id with a rectangle given by left, top, width and height.
 */
using GalveVelNative;

namespace GalveVel
{
    public class CameraLayout
    {
        public int devId { get; set; }

        public int left { get; set; }

        public int top { get; set; }

        public int width { get; set; }

        public int height { get; set; }
    }
}
