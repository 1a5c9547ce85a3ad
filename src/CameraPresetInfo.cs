/*
 * Settable implementation of ICameraPresetInfo pairing a preset index with a picture path.
 */
using GalveVelNative;

namespace GalveVel
{
    public class CameraPresetInfo : ICameraPresetInfo
    {
        public ushort PresetIndex { get; set; }

        public string PicturePath { get; set; }
    }
}
