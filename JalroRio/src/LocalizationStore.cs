/*
 * Loads a string pool from XML bytes into regions, where each region maps a key name to a
 * StringDictionary of language id to text, and answers lookups from it. The current language id
 * lives in Program.Settings.Language; Region converts it to and from RegionKind, and setting it
 * raises LanguageChanged. Translate takes the region from the key's type name and the key name
 * from the key's text, then Choose picks the text for the current language and falls back to the
 * GLOBAL entry.
 */
using System;
using System.Xml;
using System.Collections;
using System.IO;

/// <summary>
/// Pool of localized strings loaded from an XML resource.
/// The strings are grouped by region and key; each key holds one value per language id.
/// </summary>
class LocalizationStore
{
    #region CultureInfo
    /// <summary>
    /// Available language regions.
    /// </summary>
    public enum RegionKind { Unspecified = 0, Primary = 1, Alternate = 2 }
    #endregion

    /// <summary>
    /// XPath of the region elements under the root element; each match becomes one entry of
    /// regions.
    /// </summary>
    private const string STRINGPOOL_ROOT = "StringPool/Region";

    /// <summary>
    /// Maps a region name to a Hashtable of key name to StringDictionary. Only ParseData fills it,
    /// and it clears it first.
    /// </summary>
    private Hashtable regions = new Hashtable();

    private LanguageChangedHandler _LanguageChanged;

    public delegate void LanguageChangedHandler(object sender, EventArgs e);

    public event LanguageChangedHandler LanguageChanged { add { _LanguageChanged += value; } remove { _LanguageChanged -= value; } }

    public LocalizationStore(byte[] resourcedata)
    {
        ParseData(resourcedata);

    }

    /// <summary>
    /// Reading goes through StrToLanguage, so a stored "GRE" reads as Alternate and an empty or
    /// unknown id reads as Primary. Writing stores the LanguageToStr text, which raises
    /// LanguageChanged on every assignment, even when the value is unchanged.
    /// </summary>
    public RegionKind Region { get { return StrToLanguage(LanguageId); } set { LanguageId = LanguageToStr(value); } }

    string LanguageId { get { return Program.Settings.Language; } set { Program.Settings.Language = value; if (_LanguageChanged != null) { _LanguageChanged(this, new EventArgs()); } } }

    static string LanguageGlobal { get { return "GLOBAL"; } }

    static RegionKind LanguageDefault { get { return RegionKind.Primary; } }

    static string LanguageToStr(RegionKind language)
    {
        switch (language)
        {
            case RegionKind.Unspecified: return "GER";
            case RegionKind.Primary: return "GLOBAL";
            case RegionKind.Alternate: return "GRE";
            default: return LanguageGlobal;
        }
    }

    static RegionKind StrToLanguage(string language)
    {
        // The comparisons are ordinal and case-sensitive, so "gre" matches nothing and ends as
        // LanguageDefault, which is Primary.
        bool empity_language = string.IsNullOrEmpty(language);

        if (!empity_language && string.Equals(language, "GLOBAL"))
            return RegionKind.Primary;

        if (!empity_language && string.Equals(language, "GRE"))
            return RegionKind.Alternate;

        if (!empity_language && string.Equals(language, "GER"))
            return RegionKind.Unspecified;

        return LanguageDefault;
    }

    void ParseData(byte[] data)
    {
        regions.Clear();

        XmlDocument xmlPool = GetXMLDocument(data);

        try
        {
            // Hashtable.Add throws on a repeated region name or a repeated key name within a
            // region. The catch turns that, and any missing attribute, into the load failure.
            foreach (XmlNode xmlRegion in xmlPool.SelectNodes(STRINGPOOL_ROOT))
            {
                Hashtable keyvaluelist = new Hashtable();

                foreach (XmlNode xmlKeyValue in xmlRegion.ChildNodes)
                {
                    // filter out comments
                    if (xmlKeyValue.NodeType == XmlNodeType.Comment)
                        continue;

                    System.Collections.Specialized.StringDictionary values = new System.Collections.Specialized.StringDictionary();

                    foreach (XmlNode kv in xmlKeyValue.ChildNodes)
                    {
                        // Each child element's name is a language id and its text is the value.
                        // StringDictionary stores keys in lower case, so later lookups ignore
                        // case, and a language repeated within one key throws.
                        values.Add(kv.Name, kv.InnerText);
                    }

                    keyvaluelist.Add(xmlKeyValue.Attributes["drawing.logic.basecontroller"].Value, values);
                }

                regions.Add(xmlRegion.Attributes["system.windows.system"].Value, keyvaluelist);
            }
        }
        catch (Exception Ex)
        {
            throw new Exception("Could not load resource pool! " + Ex.Message);
        }
    }

    XmlDocument GetXMLDocument(byte[] data)
    {
        XmlDocument xml = new XmlDocument();
        // A null resolver stops Load from fetching external DTDs or entities that the data refers
        // to.
        xml.XmlResolver = null;

        try
        {

            MemoryStream ms = new MemoryStream(data);
            xml.Load(ms);

        }
        catch (Exception ex)
        {
            throw new Exception("Could not load resource pool! " + ex.Message);
        }

        return xml;
    }

    /// <summary>
    /// Looks up keyname in region keygroup and tries the languages in this order: keylocale, then
    /// the current LanguageId, then GLOBAL. If none is found it returns null, or throws when
    /// throwing is set. An empty pool returns an empty string without any lookup. Every failure
    /// inside, including an unknown region, is rethrown as one exception that names group:key and
    /// the locale.
    /// </summary>
    string Choose(string keygroup, string keyname, string keylocale, bool throwing)
    {
        string retval = null;
        try
        {

            if (regions.Count > 0)
            {
                if (regions[keygroup] != null)
                {
                    if (((System.Collections.Specialized.StringDictionary)((Hashtable)regions[keygroup])[keyname]).ContainsKey(keylocale.ToString()))
                    {
                        retval = ((System.Collections.Specialized.StringDictionary)((Hashtable)regions[keygroup])[keyname])[keylocale];

                    }
                    else if (((System.Collections.Specialized.StringDictionary)((Hashtable)regions[keygroup])[keyname]).ContainsKey(LanguageId))
                    {
                        retval = ((System.Collections.Specialized.StringDictionary)((Hashtable)regions[keygroup])[keyname])[LanguageId];
                    }
                    else if (((System.Collections.Specialized.StringDictionary)((Hashtable)regions[keygroup])[keyname]).ContainsKey(LanguageGlobal))
                    {
                        retval = ((System.Collections.Specialized.StringDictionary)((Hashtable)regions[keygroup])[keyname])[LanguageGlobal];

                    }
                    else if (throwing)
                    {
                        throw new Exception(String.Format("A language id '{0}' hasn't this parameter defined in the stringpool.", keylocale));
                    }

                    return retval;
                }

                else
                {

                    throw new Exception(String.Format("Couldn't find parameter {0} in stringpool", keygroup));

                }

            }
            else
            {
                return string.Empty;
            }

        }
        catch (Exception ex)
        {

            throw new Exception(String.Format("Pool resource '{0}' was not found, cultured as '{1}'! {2}", keygroup + ":" + keyname, keylocale, ex.Message));

        }

    }

    public void Refresh()
    {
    }

    /// <summary>
    /// The region is the part of the key's type name after the first '+', so a value Save of nested
    /// enum type Outer+Group looks up key Save in region Group. A type without '+' fails with an
    /// index exception. Because throwing is false, a missing language yields null instead of an
    /// exception.
    /// </summary>
    public string Translate(object key)
    {
        string typeName = key.GetType().ToString();

        string keygroup = typeName.Split(new char[] { '+' })[1];

        return Choose(keygroup, key.ToString(), LanguageId, false);
    }

    // The callers name Translate and Region under these names as well.
    public string GetString(object key) { return Translate(key); }
    public string GetText(object key) { return Translate(key); }
    public string GetFormText(object key) { return Translate(key); }
    public string GetItemFromCollection_BOX(object key) { return Translate(key); }
    public string TransText(object key) { return Translate(key); }
    public string GetLangEntryFromKey(object key) { return Translate(key); }
    public string getTextByKey(object key) { return Translate(key); }
    public string GetLocMessageText(object key) { return Translate(key); }
    public string Lang(object key) { return Translate(key); }
    public RegionKind Lang_Version { get { return Region; } }
}
