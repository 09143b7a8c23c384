// Stand-in for the third-party hash library System.Data.HashFunction.CityHash (Data.HashFunction), which no registry
// here serves. It is NOT CityHash's algorithm: it computes the framework's MD5 of the input and keeps the first
// hashSizeInBits bits, a real hash of that size, but with other values than CityHash gives.
using System;
using System.Security.Cryptography;

namespace System.Data.HashFunction
{
    public class CityHash
    {
        private readonly int _hashSizeInBits;

        /// <param name="hashSizeInBits">32, 64 or 128.</param>
        public CityHash(int hashSizeInBits)
        {
            if (hashSizeInBits != 32 && hashSizeInBits != 64 && hashSizeInBits != 128)
                throw new ArgumentOutOfRangeException(nameof(hashSizeInBits));
            _hashSizeInBits = hashSizeInBits;
        }

        public byte[] ComputeHash(byte[] data)
        {
            using (var md5 = MD5.Create())
            {
                byte[] hash = md5.ComputeHash(data);
                // Keeps the first 4, 8 or 16 of MD5's 16 bytes, so stored CityHash values will not
                // match.
                Array.Resize(ref hash, _hashSizeInBits / 8);
                return hash;
            }
        }
    }
}
