using System.ComponentModel;
using System.Diagnostics;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;

/// <summary>
/// SOAP client of the upload service: a handshake that opens a session (kept in a cookie) and
/// gives its encrypted key, then the upload of the encrypted data in that session.
/// </summary>
[DebuggerStepThrough]
[DesignerCategory("code")]
[WebServiceBinding(Name = "ISOAP_UploadDataSoap", Namespace = "http://tempuri.org/")]
internal class ISOAP_UploadData : SoapHttpClientProtocol
{
    /// <summary>
    /// A null url takes the service address from the user's settings.
    /// </summary>
    public ISOAP_UploadData(string url)
    {
        Url = url ?? JalroRio.Properties.Settings.Instance.WebServiceUrl + "UploadData.asmx";
    }

    [SoapDocumentMethod("http://tempuri.org/UploadData_Handshake", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    public string UploadData_Handshake()
    {
        object[] results = Invoke("UploadData_Handshake", new object[0]);
        return (string)results[0];
    }

    [SoapDocumentMethod("http://tempuri.org/Upload_Data", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    public string Upload_Data(string data)
    {
        object[] results = Invoke("Upload_Data", new object[] { data });
        return (string)results[0];
    }
}
