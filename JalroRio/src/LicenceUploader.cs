using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web.Services;
using System.Net;
using static JalroRio.EvaLang.LangKeys;
using JalroRio;
using LicenceServerLibrary;

class LicenceUploader
{
    
    public static string RijndaelKey
    {
        get
        {
            List<byte> _byte = new List<byte>();
            // placeholder key bytes
            _byte.AddRange(new byte[32]);
            return Convert.ToBase64String(_byte.ToArray());
        }
    }
    public static string RijndaelIv
    {
        get
        {
            List<byte> _byte = new List<byte>();
            // placeholder IV bytes
            _byte.AddRange(new byte[32]);
            return Convert.ToBase64String(_byte.ToArray());
        }
    }
    private static string EncryptedResponseKey
    {
        get
        {
            return "ENCRYPTED_RESPONSE_KEY_PLACEHOLDER";
        }
    }
    public static string ResponseKey
    {
        get
        {
            return Convert.ToBase64String(CryptHelper.DecryptFromBytes_Rijndael(Convert.FromBase64String(EncryptedResponseKey), Convert.FromBase64String(RijndaelKey), Convert.FromBase64String(RijndaelIv)));

        }
    }
    private static string EncryptedResponseIv
    {
        get
        {
            return "ENCRYPTED_RESPONSE_IV_PLACEHOLDER";
        }
    }
    public static string ResponseIv
    {
        get
        {
            return Convert.ToBase64String(CryptHelper.DecryptFromBytes_Rijndael(Convert.FromBase64String(EncryptedResponseIv), Convert.FromBase64String(RijndaelKey), Convert.FromBase64String(RijndaelIv)));

        }
    }
    private static string EncryptedUploadKey
    {
        get
        {
            return "ENCRYPTED_UPLOAD_KEY_PLACEHOLDER";
        }
    }
    public static string UploadKey
    {
        get
        {
            return Convert.ToBase64String(CryptHelper.DecryptFromBytes_Rijndael(Convert.FromBase64String(EncryptedUploadKey), Convert.FromBase64String(RijndaelKey), Convert.FromBase64String(RijndaelIv)));

        }
    }
    private byte[] uploadIv;
    public byte[] UploadIv
    {
        get
        {
            return this.uploadIv;
        }
        set
        {
            this.uploadIv = value;
        }
    }

    public void SubmitDataSet(EvaDataSet eva)
    {
        ISOAP_UploadData soapService = new ISOAP_UploadData(null);
        ProxySettings2.ApplyToClient(soapService);
        soapService.CookieContainer = new CookieContainer();

        string sessionKey_enc;
        try
        {
            sessionKey_enc = soapService.UploadData_Handshake();
        }
        catch (Exception ex)
        {
            throw new ServerException(StringTable.Get(48240), ex);
        }

        if (string.IsNullOrEmpty(sessionKey_enc))
        {
            throw new ServerException(StringTable.Get(48149), null);
        }

        byte[] sessionKey_enc_bytes = Convert.FromBase64String(sessionKey_enc);

        this.UploadIv = CryptHelper.DecryptFromBytes_Rijndael(sessionKey_enc_bytes, Convert.FromBase64String(ResponseKey), Convert.FromBase64String(ResponseIv));

        string plainText = eva.GetXml();

        byte[] eva_enc_bytes = CryptHelper.EncryptToBytes_Rijndael(Encoding.Unicode.GetBytes(plainText), Convert.FromBase64String(UploadKey), this.UploadIv);

        string eva_enc = Convert.ToBase64String(eva_enc_bytes);

        string upload_result;
        try
        {
            upload_result = soapService.Upload_Data(eva_enc);
        }
        catch (Exception ex)
        {
            throw new ServerException(StringTable.Get(48181), ex);
        }

        if (string.IsNullOrEmpty(upload_result))
        {
            throw new ServerException(StringTable.Get(48586), null);
        }
    }

    public class ServerException: Exception
    {
        public ServerException()
        {
        }

        public ServerException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }

}
