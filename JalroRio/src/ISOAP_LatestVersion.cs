using System.ComponentModel;
using System.Diagnostics;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;

/// <summary>
/// SOAP client of the version service: the latest version of the program that it offers.
/// </summary>
[DebuggerStepThrough]
[DesignerCategory("code")]
[WebServiceBinding(Name = "ISOAP_LatestVersionSoap", Namespace = "http://tempuri.org/")]
internal class ISOAP_LatestVersion : SoapHttpClientProtocol
{
    /// <summary>
    /// A null url takes the service address from the user's settings.
    /// </summary>
    public ISOAP_LatestVersion(string url)
    {
        Url = url ?? JalroRio.Properties.Settings.Instance.WebServiceUrl + "LatestVersion.asmx";
    }

    [SoapDocumentMethod("http://tempuri.org/GetLatestVersion", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    public string GetLatestVersion()
    {
        object[] results = Invoke("GetLatestVersion", new object[0]);
        return (string)results[0];
    }
}
