using System.Security.Cryptography;

namespace GalveVel
{
}
