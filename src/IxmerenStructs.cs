using System.Security.Cryptography;

namespace GalveVelNative
{
}
