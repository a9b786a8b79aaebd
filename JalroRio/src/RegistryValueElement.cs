using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Xml;
using Microsoft.Win32;

using JalroRio;

/// <summary>
/// A registry value in the virtual registry tree: a leaf under a key, holding the value's data
/// (Value2, as RegistryKey.GetValue returns it) and its kind.
/// </summary>
internal class RegistryValueElement : RegistryContainer
{
    private object value2;
    private RegistryValueKind valueKind;

    public RegistryValueElement() : base()
    {
        valueKind = RegistryValueKind.Unknown;
    }

    public object Value2
    {
        get { return value2; }
        set { value2 = value; }
    }

    public RegistryValueKind ValueKind
    {
        get { return valueKind; }
        set { valueKind = value; }
    }

    /// <summary>
    /// Values take no children.
    /// </summary>
    public override bool ValidAddTypes(Type typ)
    {
        return false;
    }

    /// <summary>
    /// The key path with the value name as the last segment.
    /// </summary>
    public override string GetFullPath()
    {
        string path = string.Empty;
        if (Parent != null)
            path = ((RegistryContainer)Parent).GetFullPath();

        if (!string.IsNullOrEmpty(path))
            return path + StringTable.een(37462) + Name;
        return Name;
    }

    public override virtElement CloneItem(bool Clone_Childs)
    {
        RegistryValueElement item = new RegistryValueElement();
        CopyTo(item);
        return item;
    }

    public override void CopyTo(virtElement target)
    {
        if (target == null)
            return;

        base.CopyTo(target);

        RegistryValueElement value = target as RegistryValueElement;
        if (value == null)
            throw new virtElement.TreeConflict();

        value.ValueKind = ValueKind;
        // Arrays are copied so the clone can be edited on its own.
        value.Value2 = (Value2 is Array) ? ((Array)Value2).Clone() : Value2;
    }

    /// <summary>
    /// Same kind and same data; byte and string arrays are compared item by item.
    /// </summary>
    public static bool ValuesEqual(RegistryValueElement a, RegistryValueElement b)
    {
        if (a == null || b == null)
            return a == b;
        if (a.ValueKind != b.ValueKind)
            return false;
        if (a.Value2 is Array && b.Value2 is Array)
        {
            Array x = (Array)a.Value2;
            Array y = (Array)b.Value2;
            if (x.Length != y.Length)
                return false;
            for (int i = 0; i < x.Length; i++)
            {
                if (!object.Equals(x.GetValue(i), y.GetValue(i)))
                    return false;
            }
            return true;
        }
        return object.Equals(a.Value2, b.Value2);
    }

    /// <summary>
    /// The value as text, in the form the value dialog parses back (ValueEditDialog.ConvertToValue):
    /// binary as space-separated hex bytes, DWord and QWord as unsigned decimals, a multi-string
    /// with the dialog's line separator when forEdit is set, or with spaces for a one-line display.
    /// </summary>
    public string FormatValue(bool forEdit)
    {
        if (Value2 == null)
            return string.Empty;

        // Raw data (binary, or a kind the registry reports as unknown) is shown as bytes.
        byte[] bytes = Value2 as byte[];
        if (bytes != null)
        {
            StringBuilder text = new StringBuilder();
            for (int i = 0; i < bytes.Length; i++)
            {
                if (i > 0)
                    text.Append(' ');
                text.Append(bytes[i].ToString("X2"));
            }
            return text.ToString();
        }

        switch (ValueKind)
        {
            case RegistryValueKind.DWord:
                return unchecked((uint)Convert.ToInt32(Value2)).ToString(CultureInfo.InvariantCulture);
            case RegistryValueKind.QWord:
                return unchecked((ulong)Convert.ToInt64(Value2)).ToString(CultureInfo.InvariantCulture);
            case RegistryValueKind.MultiString:
                string[] lines = Value2 as string[];
                if (lines == null)
                    break;
                return string.Join(forEdit ? StringTable.een(46039) : " ", lines);
        }
        return Convert.ToString(Value2, CultureInfo.InvariantCulture);
    }

    public override XmlElement CreateXml(XmlElement parent)
    {
        XmlElement xd = base.CreateXml(parent);

        xd.SetAttribute(StringTable.een(48904), StringTable.een(48321));
        xd.SetAttribute("kind", ValueKind.ToString());
        if (Value2 != null)
            xd.SetAttribute("data", virtElement.PrepareNameForXML(DataToText(), true));
        return xd;
    }

    public override bool ReadXml(XmlNode item)
    {
        if (!base.ReadXml(item))
            return false;

        XmlAttribute kind = item.Attributes["kind"];
        ValueKind = RegistryValueKind.Unknown;
        if (kind != null && !string.IsNullOrEmpty(kind.Value))
            ValueKind = (RegistryValueKind)Enum.Parse(typeof(RegistryValueKind), kind.Value, true);

        XmlAttribute data = item.Attributes["data"];
        Value2 = (data == null) ? null : TextToData(virtElement.PrepareNameForXML(data.Value, false));
        return true;
    }

    /// <summary>
    /// The stored form: like FormatValue, but numbers signed as the registry returns them and a
    /// multi-string joined by line feeds.
    /// </summary>
    private string DataToText()
    {
        switch (ValueKind)
        {
            case RegistryValueKind.DWord:
            case RegistryValueKind.QWord:
                return Convert.ToString(Value2, CultureInfo.InvariantCulture);
            case RegistryValueKind.MultiString:
                return string.Join("\n", (string[])Value2);
            default:
                return FormatValue(false);
        }
    }

    private object TextToData(string text)
    {
        switch (ValueKind)
        {
            case RegistryValueKind.Binary:
                return HexToBytes(text);
            case RegistryValueKind.Unknown:
            case RegistryValueKind.None:
                // The registry returns such data as bytes; text that is not hex stays text.
                try { return HexToBytes(text); }
                catch (Exception) { return text; }
            case RegistryValueKind.DWord:
                return Convert.ToInt32(text, CultureInfo.InvariantCulture);
            case RegistryValueKind.QWord:
                return Convert.ToInt64(text, CultureInfo.InvariantCulture);
            case RegistryValueKind.MultiString:
                return text.Split('\n');
            default:
                return text;
        }
    }

    private static byte[] HexToBytes(string text)
    {
        List<byte> bytes = new List<byte>();
        foreach (string part in text.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
            bytes.Add(Convert.ToByte(part, 16));
        return bytes.ToArray();
    }
}
