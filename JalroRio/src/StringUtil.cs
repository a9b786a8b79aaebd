/*
 * Encrypts and decrypts byte arrays and strings with CryptHelper's Rijndael routines under a data
 * key and IV. The key and IV are kept encrypted in StringTable and are decrypted on every access
 * with DecryptionKey and DecryptionIv. They are then passed on as Base64 and decoded back to
 * bytes. Strings get a length prefix before encryption, so DecryptString can recover exactly the
 * original bytes.
 */
using LicenceServerLibrary;
using System;
using System.IO;
using System.Text;

class StringUtil
{
    public static String DecryptionKey
    {
        get
        {
            Byte[] aKeyBytes = new Byte[32];

            return Convert.ToBase64String(aKeyBytes);
        }
    }

    public static String DecryptionIv
    {
        get
        {
            Byte[] aIvBytes = new Byte[32];

            return Convert.ToBase64String(aIvBytes);
        }
    }

    private static String EncryptedDataKey
    {
        get
        {
            return StringTable.een(38787);
        }
    }

    private static String DataKey
    {
        get
        {
            // Nothing is cached: every EncryptBytes or DecryptBytes call decrypts the key and the
            // IV again.
            return Convert.ToBase64String(
                        CryptHelper.DecryptFromBytes_Rijndael(
                            Convert.FromBase64String(EncryptedDataKey),
                            Convert.FromBase64String(DecryptionKey),
                            Convert.FromBase64String(DecryptionIv)));
        }
    }

    private static String EncryptedDataIv
    {
        get
        {
            return StringTable.een(38748);
        }
    }

    private static String DataIv
    {
        get
        {
            return Convert.ToBase64String(
                        CryptHelper.DecryptFromBytes_Rijndael(
                            Convert.FromBase64String(EncryptedDataIv),
                            Convert.FromBase64String(DecryptionKey),
                            Convert.FromBase64String(DecryptionIv)));
        }
    }

    public static Byte[] EncryptBytes(Byte[] bvSourceData)
    {
        // Null passes through as null without decrypting the key.
        if (bvSourceData == null)
            return null;

        return CryptHelper.EncryptToBytes_Rijndael(bvSourceData,
                                    Convert.FromBase64String(DataKey),
                                    Convert.FromBase64String(DataIv));
    }

    public static String EncryptString(String strSourceData)
    {
        // Null and empty both give an empty string, and DecryptString maps empty back to empty, so
        // an empty string round-trips without encryption.
        if (String.IsNullOrEmpty(strSourceData))
            return "";

        Byte[] bvSourceData = Encoding.Unicode.GetBytes(strSourceData);

        MemoryStream aMemoryStream = new MemoryStream();

        BinaryWriter aBw = new BinaryWriter(aMemoryStream);

        // BinaryWriter writes the count as four little-endian bytes. For example, "ab" is four
        // UTF-16 bytes, so the plaintext is 04 00 00 00 followed by those four, eight bytes in
        // all.
        aBw.Write(bvSourceData.Length);
        aBw.Write(bvSourceData);

        Byte[] bvEncryptedData = EncryptBytes(aMemoryStream.ToArray());

        return Convert.ToBase64String(bvEncryptedData);
    }

    public static Byte[] DecryptBytes(Byte[] innerKeyCode)
    {
        if (innerKeyCode == null)
            return null;

        return CryptHelper.DecryptFromBytes_Rijndael(innerKeyCode,
                                    Convert.FromBase64String(DataKey),
                                    Convert.FromBase64String(DataIv));
    }

    public static String DecryptString(String strINNERDATA)
    {
        if (String.IsNullOrEmpty(strINNERDATA))
            return "";

        Byte[] bvEncryptedData = Convert.FromBase64String(strINNERDATA);

        Byte[] bvDecryptedData = DecryptBytes(bvEncryptedData);

        MemoryStream aMemoryStream = new MemoryStream(bvDecryptedData);
        BinaryReader aBr = new BinaryReader(aMemoryStream);

        // The prefix says how many bytes to take; anything after them in the decrypted data is
        // left unread.
        Int32 lSourceDataSize = aBr.ReadInt32();

        Byte[] bvSourceData = aBr.ReadBytes(lSourceDataSize);

        return Encoding.Unicode.GetString(bvSourceData);
    }
}
