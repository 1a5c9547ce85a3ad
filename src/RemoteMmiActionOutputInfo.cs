/*
 * Settable output description: red, green and blue byte components plus a RemoteMmiSequence.
 */
using GalveVelNative;

namespace GalveVel
{
    public class RemoteMmiActionOutputInfo
    {
        public byte Red { get; set; }
        public byte Green { get; set; }
        public byte Blue { get; set; }
        public RemoteMmiSequence Sequence { get; set; }
    }
}
