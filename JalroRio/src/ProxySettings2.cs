/*
 * Holds one proxy configuration copied from the application settings at construction, lets callers
 * edit it in memory, writes it back with Save and turns it into a WebProxy. The static helpers
 * ApplyToClient and GetWebProxy build a fresh instance per call, so they reflect the stored
 * settings at that moment and produce a proxy only for the Manual type.
 */
using System.Net;
using System.Web.Services.Protocols;

class ProxySettings2
{
    ProxyType2 pru;
    string hostname;
    int port;
    string username;
    string password;
    string domain;
    public ProxySettings2()
    {
        // Loading happens only here; later changes to the stored settings are not seen by an
        // existing instance.
        Load_Proxy_Settings_From_Evasettings(out pru, out hostname, out port, out username, out password, out domain);
    }

    public ProxyType2 ProxyType
    {
        get { return pru; }
        set { pru = value; }
    }

    public string Hostname
    {
        get { return hostname; }
        set { hostname = value; }
    }

    public int Port
    {
        get { return port; }
        set { port = value; }
    }

    public string Username
    {
        get { return username; }
        set { username = value; }
    }

    public string Password
    {
        get { return password; }
        set { password = value; }
    }

    public string Domain
    {
        get { return domain; }
        set { domain = value; }
    }

    public bool IsManualProxy
    {
        get
        {
            return pru == ProxyType2.Manual;
        }
    }


    /// <summary>
    /// These integers are what ProxyConfigurationType stores; an unmapped stored number such as 0
    /// casts to an unnamed value that is not Manual.
    /// </summary>
    public enum ProxyType2
    { None = 1, Manual = 2, FromSystem = 3 }

    private static void Save_Proxy_Settings_to_Evasettings(ProxyType2 pru, string hostname, int port, string username, string password, string domain)
    {
        Program.Settings.ProxyConfigurationType = (((int)pru));
        Program.Settings.ProxyHostname = (hostname);
        Program.Settings.ProxyPort = (port);
        Program.Settings.ProxyUsername = (username);
        // Passes through the AppSettings setter, which encrypts the password before storing it.
        Program.Settings.ProxyPassword = (password);
        Program.Settings.ProxyDomain = (domain);			
    }

    private static void Load_Proxy_Settings_From_Evasettings(out ProxyType2 pru, out string hostname, out int port, out string username, out string password, out string domain)
    {
        pru = (ProxyType2)Program.Settings.ProxyConfigurationType;
        hostname = Program.Settings.ProxyHostname;
        port = Program.Settings.ProxyPort;
        username = Program.Settings.ProxyUsername;
        password = Program.Settings.ProxyPassword;
        domain = Program.Settings.ProxyDomain;
    }

    /// <summary>
    /// Saves the current proxy settings. If no proxy is used,
    /// empty values are stored.
    /// </summary>
    public void Save()
    {
        // For None the stored host, port, credentials and domain are cleared to empty strings and
        // 0, while the in-memory fields keep their values.
        if (pru == ProxyType2.None)
        {
            Save_Proxy_Settings_to_Evasettings(pru, "", 0, "", "", "");
            return;
        }

        Save_Proxy_Settings_to_Evasettings(pru, hostname, port, username, password, domain);
    }

    public System.Net.WebProxy CreateWebProxy()
    {
        System.Net.WebProxy newProxy;

        // Port 0 is treated as no port given, so the host-only constructor is used.
        if (port != 0)
        {
            newProxy = new System.Net.WebProxy(hostname, port);
        }
        else
        {
            newProxy = new System.Net.WebProxy(hostname);
        }

        // Credentials are attached only when both user name and password are non-empty; the domain
        // is added only if also non-empty, e.g. user "a", password "b", domain "" gives
        // NetworkCredential("a", "b").
        if (!string.IsNullOrEmpty(username) && !string.IsNullOrEmpty(password))
        {
            if (!string.IsNullOrEmpty(domain))
            {
                newProxy.Credentials = new System.Net.NetworkCredential(username, password, domain);
            }
            else
            {
                newProxy.Credentials = new System.Net.NetworkCredential(username, password);
            }
        }

        return newProxy;
    }

    /// <summary>
    /// Tries to create a proxy settings object from the eva settings and apply it to the
    /// specified webserviceclient.
    /// </summary>
    /// <param name="client"></param>
    public static void ApplyToClient(SoapHttpClientProtocol client)
    {
        ProxySettings2 ps = new ProxySettings2();
        // Any type other than Manual leaves the client's current Proxy unchanged.
        if (ps.IsManualProxy == true)
        {
            client.Proxy = ps.CreateWebProxy();
        }
    }

    /// <summary>
    /// Tries to create a proxy settings object from the eva settings and apply 
    /// it.
    /// </summary>
    public static IWebProxy GetWebProxy()
    {
        ProxySettings2 ps = new ProxySettings2();
        if (ps.IsManualProxy == true)
        {
            return ps.CreateWebProxy();
        }

        // null signals that no manual proxy is configured.
        return null;
    }
}
