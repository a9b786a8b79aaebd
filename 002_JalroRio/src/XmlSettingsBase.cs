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
            default:
                return StringTable.een(37897);
        }
    }

    public static EntryFileType ParseFileType(String strFileType)
    {
        if (String.Compare(strFileType, StringTable.een(37974), true) == 0)
            return EntryFileType.Primary;

        if (String.Compare(strFileType, StringTable.een(37966), true) == 0)
            return EntryFileType.Secondary;

        if (String.Compare(strFileType, StringTable.een(37958), true) == 0)
            return EntryFileType.Tertiary;

        return EntryFileType.Unspecified;
    }

    public virtual void ReadXml(XmlElement item, ApplicationController.LogLevel SourceVersion, EntryFileType FileType)
    {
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

    protected static String GetCleanAttribute(XmlElement aElement, String strName)
    {
        return virtElement.PrepareNameForXML(aElement.GetAttribute(strName), false);
    }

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
        return Convert.ToBoolean(aElement.GetAttribute(strName));
    }

    protected static Boolean GetBoolAttributeOrFalse(XmlElement aElement, String strName)
    {
        return aElement.HasAttribute(strName) && GetBoolAttribute(aElement, strName);
    }

    protected static Int64 GetLongAttribute(XmlElement aElement, String strName)
    {
        return Convert.ToInt64(aElement.GetAttribute(strName));
    }

    protected static Int64 GetLongAttributeOrZero(XmlElement aElement, String strName)
    {
        if (!aElement.HasAttribute(strName))
            return 0L;

        return GetLongAttribute(aElement, strName);
    }

    protected static Int32 GetIntAttribute(XmlElement aElement, String strName)
    {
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
        return aElement.HasAttribute(strName) && Convert.ToBoolean(aElement.GetAttribute(strName));
    }

    protected static void SetCleanAttribute(XmlElement aElement, String strName, String strValue)
    {
        aElement.SetAttribute(strName, virtElement.PrepareNameForXML(strValue, true));
    }

    protected static void SetBoolAttribute(XmlElement aElement, String strName, Boolean bValue)
    {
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

    public enum EntryFileType
    {
        Unspecified = 0,
        Primary = 1,
        Secondary = 2,
        Tertiary = 3,
        Quaternary = 4,
        Quinary = 5,
        Senary = 6
    }
}
