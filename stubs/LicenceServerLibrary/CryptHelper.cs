// Stand-in for CryptHelper of LicenceServerLibrary (the maker's licence-server client library,
// which is not part of this project). It does the real Rijndael encryption with
// System.Security.Cryptography: CBC with PKCS7 padding, the block size taken from the IV's length.
using System.Security.Cryptography;

namespace LicenceServerLibrary
{
    public static class CryptHelper
    {
        public static byte[] EncryptToBytes_Rijndael(byte[] data, byte[] key, byte[] iv)
        {
            return Transform(data, key, iv, true);
        }

        public static byte[] DecryptFromBytes_Rijndael(byte[] data, byte[] key, byte[] iv)
        {
            return Transform(data, key, iv, false);
        }

        private static byte[] Transform(byte[] data, byte[] key, byte[] iv, bool encrypt)
        {
            using (RijndaelManaged rijndael = new RijndaelManaged())
            {
                rijndael.BlockSize = iv.Length * 8;
                rijndael.Key = key;
                rijndael.IV = iv;
                using (ICryptoTransform transform = encrypt ? rijndael.CreateEncryptor() : rijndael.CreateDecryptor())
                {
                    return transform.TransformFinalBlock(data, 0, data.Length);
                }
            }
        }
    }
}
