/*
 * Base for settings sections that write themselves into XML elements and read themselves back.
 * CreateXml writes a section under a parent element, and ReadXml picks one of three version
 * readers from the source version; subclasses implement all four. Entry file types convert to and
 * from strings through StringTable. Protected helpers read and write typed attributes, and the
 * OrEmpty, OrZero and OrFalse variants give a default when the attribute is absent.
 */
using System;
using System.Xml;
using JalroRio;

abstract class XmlSettingsBase
{
    public abstract void ResetState();

    public abstract void CreateXml(XmlElement parent, EntryFileType FileType, JalroRio.EvaDataSet.ApplicationsRow EntryPointRow);

    protected abstract void ReadVersion4(XmlElement item, EntryFileType FileType);

    protected abstract void ReadVersion5(XmlElement item, EntryFileType FileType);

    protected abstract void ReadVersion6(XmlElement item, EntryFileType FileType);

    /// <summary>
    /// Empty here, so a subclass that doesn't override it does nothing.
    /// </summary>
    public virtual void OnInitialized()
    {
    }

    public static String FileTypeToString(EntryFileType aFileType)
    {
        switch (aFileType)
        {
            case EntryFileType.Primary:
                return StringTable.een(37974);
            case EntryFileType.Secondary:
                return StringTable.een(37966);
            case EntryFileType.Tertiary:
                return StringTable.een(37958);
            case EntryFileType.Quaternary:
                return StringTable.een(38014);
            case EntryFileType.Quinary:
                return StringTable.een(37990);
            // Only the five numbered types get their own string; Unspecified, Senary, All,
            // SingleScriptFile and Session all fall here to one default string.
            default:
                return StringTable.een(37897);
        }
    }

    public static EntryFileType ParseFileType(String strFileType)
    {
        // The comparison ignores case, and input that matches none of the five strings gives
        // Unspecified.
        if (String.Compare(strFileType, StringTable.een(37974), true) == 0)
            return EntryFileType.Primary;

        if (String.Compare(strFileType, StringTable.een(37966), true) == 0)
            return EntryFileType.Secondary;

        if (String.Compare(strFileType, StringTable.een(37958), true) == 0)
            return EntryFileType.Tertiary;

        if (String.Compare(strFileType, StringTable.een(38014), true) == 0)
            return EntryFileType.Quaternary;

        if (String.Compare(strFileType, StringTable.een(37990), true) == 0)
            return EntryFileType.Quinary;

        return EntryFileType.Unspecified;
    }

    public virtual void ReadXml(XmlElement item, ApplicationController.LogLevel SourceVersion, EntryFileType FileType)
    {
        // Any other version value returns without reading and leaves the section's current state
        // untouched.
        switch (SourceVersion)
        {
            case ApplicationController.LogLevel.Version4:
                ReadVersion4(item, FileType);
                return;
            case ApplicationController.LogLevel.Version5:
                ReadVersion5(item, FileType);
                return;
            case ApplicationController.LogLevel.Version6:
                ReadVersion6(item, FileType);
                return;
            default:
                return;
        }
    }

    /// <summary>
    /// Reads go through PrepareNameForXML with false and SetCleanAttribute writes with true, so
    /// values written by SetCleanAttribute are read back with GetCleanAttribute.
    /// </summary>
    protected static String GetCleanAttribute(XmlElement aElement, String strName)
    {
        return virtElement.PrepareNameForXML(aElement.GetAttribute(strName), false);
    }

    /// <summary>
    /// An absent attribute gives String.Empty without calling PrepareNameForXML; a present one is
    /// cleaned as in GetCleanAttribute.
    /// </summary>
    protected static String GetCleanAttributeOrEmpty(XmlElement aElement, String strName)
    {
        if (!aElement.HasAttribute(strName))
            return String.Empty;

        return GetCleanAttribute(aElement, strName);
    }

    protected static String GetAttributeOrEmpty(XmlElement aElement, String strName)
    {
        if (!aElement.HasAttribute(strName))
            return String.Empty;

        return aElement.GetAttribute(strName);
    }

    protected static Boolean GetBoolAttribute(XmlElement aElement, String strName)
    {
        // GetAttribute gives an empty string for a missing attribute, and Convert.ToBoolean
        // rejects that with a FormatException; the OrFalse variant avoids this.
        return Convert.ToBoolean(aElement.GetAttribute(strName));
    }

    protected static Boolean GetBoolAttributeOrFalse(XmlElement aElement, String strName)
    {
        // The && short-circuits, so the conversion runs only when the attribute exists; a present
        // but non-boolean value still throws.
        return aElement.HasAttribute(strName) && GetBoolAttribute(aElement, strName);
    }

    protected static Int64 GetLongAttribute(XmlElement aElement, String strName)
    {
        return Convert.ToInt64(aElement.GetAttribute(strName));
    }

    protected static Int64 GetLongAttributeOrZero(XmlElement aElement, String strName)
    {
        // A stored 0 and a missing attribute read the same to callers.
        if (!aElement.HasAttribute(strName))
            return 0L;

        return GetLongAttribute(aElement, strName);
    }

    protected static Int32 GetIntAttribute(XmlElement aElement, String strName)
    {
        // A missing attribute reaches Convert.ToInt32 as an empty string and throws
        // FormatException, as in the Int64 reader above; the OrZero variants cover attributes that
        // may be absent.
        return Convert.ToInt32(aElement.GetAttribute(strName));
    }

    protected static Int32 GetIntAttributeOrZero(XmlElement aElement, String strName)
    {
        if (!aElement.HasAttribute(strName))
            return 0;

        return GetIntAttribute(aElement, strName);
    }

    protected static Boolean IsBoolAttributeTrue(XmlElement aElement, String strName)
    {
        // Gives the same result as GetBoolAttributeOrFalse, written inline.
        return aElement.HasAttribute(strName) && Convert.ToBoolean(aElement.GetAttribute(strName));
    }

    protected static void SetCleanAttribute(XmlElement aElement, String strName, String strValue)
    {
        aElement.SetAttribute(strName, virtElement.PrepareNameForXML(strValue, true));
    }

    protected static void SetBoolAttribute(XmlElement aElement, String strName, Boolean bValue)
    {
        // Boolean.ToString gives True or False, which Convert.ToBoolean parses back regardless of
        // case.
        aElement.SetAttribute(strName, bValue.ToString());
    }

    protected static void SetLongAttribute(XmlElement aElement, String strName, Int64 lValue)
    {
        aElement.SetAttribute(strName, lValue.ToString());
    }

    protected static void SetIntAttribute(XmlElement aElement, String strName, Int32 iValue)
    {
        aElement.SetAttribute(strName, iValue.ToString());
    }

    /// <summary>
    /// The text is held only in ErrorMessage; the base constructor gets no message, so Message
    /// keeps the default text.
    /// </summary>
    public class XmlEntryException : Exception
    {
        private String mErrorMessage;

        public XmlEntryException(String strErrorMessage)
        {
            ErrorMessage = strErrorMessage;
        }

        public String ErrorMessage
        {
            get { return mErrorMessage; }
            set { mErrorMessage = value; }
        }
    }

    /// <summary>
    /// The workers name a file by its extension (Evp project, Eve prescan, Evo, Eva package, All for
    /// the dialog filter) while each section tests the name of the part it belongs to. Names of the
    /// same file share one value, so a section writes and reads exactly the files it belongs to.
    /// </summary>
    public enum EntryFileType
    {
        Unspecified = 0,
        // Project file (.evp): sandbox path and name, application entries, client and capture
        // settings, capture environment.
        Primary = 1,
        Evp = 1,
        Project = 1,
        CheckoutInfo = 1,
        CapturedSession = 1,
        // Prescan file (.eve): application name, capture environment, scan entries.
        Secondary = 2,
        Eve = 2,
        Scan = 2,
        SavedAsroot = 2,
        Tertiary = 3,
        Evo = 3,
        // Built package (.eva): the entry point, its segments, the embedded project information.
        Quaternary = 4,
        Eva = 4,
        Package = 4,
        SerializableDataSet = 4,
        EvaFile = 4,
        ReProjectInfo = 4,
        ReProjectEmbedded = 4,
        Quinary = 5,
        /// <summary>
        /// ParseFileType never returns Senary or any value after it.
        /// </summary>
        Senary = 6,
        All = 7,
        SingleScriptFile = 8,
        Session = 9
    }
}
