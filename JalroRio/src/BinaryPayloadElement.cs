using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.IO;
using JalroRio;

class BinaryPayloadElement : ElementNode
{
    object _data = new List<byte>();//default
    static List<Type> validChilds = new List<Type>();
    // The type value by which virtElement.ReadXml recreates this element.
    static readonly string TYPE_ELEMENTDATA = StringTable.Get(48321);
    public BinaryPayloadElement()
        : base()
    {
    }


    public override bool ValidAddTypes(Type typ)
    {
        return validChilds.Contains(typ);
    }

    public object Payload { get { return _data; } set { _data = value; } }
    public override virtElement CloneItem(bool Clone_Childs)
    {
        BinaryPayloadElement item = new BinaryPayloadElement();
        CopyTo(item);
        if (Clone_Childs) CloneChilds(item);
        return item;
    }

    public override void CopyTo(virtElement target)
    {
        if (target == null) return;
        base.CopyTo(target);
        // Only the exact type is accepted; a subclass target throws TreeConflict after base.CopyTo
        // has already copied the base fields.
        if ((target.GetType()) != typeof(BinaryPayloadElement))
        {
            throw new TreeConflict();
        }
        BinaryPayloadElement data = (BinaryPayloadElement)target;

        // The payload reference itself is assigned, so the clone and the source hold the same
        // object.
        data.Payload = Payload;

    }


    public override string DisplayName()
    {
        string path = string.Empty;
        if (Parent != null)
        {
            // Builds a path from the ancestor names, e.g. parent "a" and Name "b" give "a\b" on
            // Windows.
            path = ((ElementNode)Parent).DisplayName();
        }
        if (!string.IsNullOrEmpty(path))
            path = Path.Combine(path, Name);
        else
            path = Name;
        return path;
    }


    public override XmlElement CreateXml(XmlElement parent)
    {
        XmlElement node = base.CreateXml(parent);
        node.SetAttribute(JalroRio.XmlWriter.XmlNames.type, TYPE_ELEMENTDATA);
        byte[] b = ToBytes(Payload);
        if (b != null)
        {
            string data = Convert.ToBase64String(b, Base64FormattingOptions.None);
            node.SetAttribute(JalroRio.XmlWriter.XmlNames.EleData, data);
        }
        return node;
    }

    public override bool ReadXml(XmlNode item)
    {
        if (!base.ReadXml(item))
            return false;
        XmlAttribute data = item.Attributes[JalroRio.XmlWriter.XmlNames.EleData];
        // The payload is cleared first, so a missing or empty attribute leaves Payload null
        // instead of keeping the earlier value.
        Payload = null;
        if (data != null && !string.IsNullOrEmpty(data.Value))
        {
            byte[] bdata = Convert.FromBase64String(data.Value);
            if (bdata != null)
                Payload = FromBytes(bdata);
        }
        return true;
    }


    public byte[] ToBytes(object obj)
    {
        if (obj == null)
            return null;
        MemoryStream ms = new MemoryStream();
        BinaryWriter sw = new BinaryWriter(ms, Encoding.Unicode);
        // A string payload is written as raw UTF-16 chars with no length prefix, so FromBytes
        // needs a terminator to find its end.
        if (obj is string)
            sw.Write(((string)obj).ToCharArray());
        // A zero char ends the text on read, followed by this constant. FromBytes stops at the
        // first zero char, so the marker and the chars that follow it are not returned by that loop.
        sw.Write('\0');
        sw.Write("^+}<lsLa!<Gs(AQtf_')f8?Qf/Z?(:lsLa!".ToCharArray());
        return ms.ToArray();
    }

    public object FromBytes(byte[] data)
    {
        MemoryStream ms = new MemoryStream(data);
        BinaryReader br = new BinaryReader(ms, Encoding.Unicode);

        string s = String.Empty;
        char c;
        // Reads until a zero char. If the data has no zero char, ReadChar throws
        // EndOfStreamException at the end of the stream, and ReadXml does not catch it.
        while ((c = br.ReadChar()) != 0)
        {
            s = s + c;
        }
        return s;
    }

    public static bool HaveSameContent(BinaryPayloadElement data1, BinaryPayloadElement data2)
    {
        if (data1 == null)
            return false;
        if (data2 == null)
            return false;
        // Two null payloads count as equal. If only one is null, the checks below return false
        // before Equals is called.
        if (data1.Payload == null)
            if (data2.Payload == null)
                return true;
        if (data1.Payload == null)
            return false;
        if (data2.Payload == null)
            return false;
        return data1.Payload.Equals(data2.Payload);
    }


    /// <summary>
    /// knows how to return the data from mixed type...
    /// </summary>
    internal string ContentText()
    {
        if (Payload == null)
            return string.Empty;
        else
            return Payload.ToString();
    }
}
