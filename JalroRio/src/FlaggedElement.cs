using System;
using System.Collections.Generic;
using System.Windows.Forms;
using JalroRio;

/// <summary>
/// Tree element carrying a flag for download and install, saved with the element's XML.
/// </summary>
internal class FlaggedElement : JalroRio.virtElement
{
    private bool selected;

    public bool Selected
    {
        get { return selected; }
        set { selected = value; }
    }

    public int SelectedCount
    {
        get
        {
            int count = 0;
            // Every child is cast to FlaggedElement, so a child of another type makes this throw
            // InvalidCastException.
            foreach (FlaggedElement child in this.ChildList)
            {
                if (child.Selected)
                {
                    count++;
                }
            }
            return count;
        }
    }

    public override JalroRio.virtElement CloneItem(bool Clone_Childs)
    {
        FlaggedElement clone = new FlaggedElement();
        CopyTo(clone);
        if (Clone_Childs)
        {
            this.CloneChilds(clone);
        }
        return clone;
    }

    /// <summary>
    /// Only the exact virtElement type is accepted; derived types, FlaggedElement included, give
    /// false.
    /// </summary>
    public override bool ValidAddTypes(System.Type typ)
    {
        return (typeof(JalroRio.virtElement) == typ);
    }

    public FlaggedElement AddChildNamed(string name)
    {
        FlaggedElement child = new FlaggedElement();
        child.Name = name;
        AddItem(child);
        return child;
    }

    public FlaggedElement FindChildNamed(string name)
    {
        // The search is limited to FlaggedElement items; the result is null when no such child is
        // found.
        return (FlaggedElement)(FindItem(name, new System.Collections.Generic.List<System.Type>(new System.Type[] { typeof(FlaggedElement) })));
    }

    public override System.Xml.XmlElement CreateXml(System.Xml.XmlElement parent)
    {
        System.Xml.XmlElement element = base.CreateXml(parent);
        // The attribute is written only when the flag is true, so an unflagged element reads back
        // as false.
        if (this.Selected)
            element.SetAttribute("Download_Install", this.Selected.ToString());

        return element;
    }

    public override bool ReadXml(System.Xml.XmlNode item)
    {
        if (!base.ReadXml(item))
            return false;

        System.Xml.XmlAttribute att = item.Attributes["Download_Install"];
        // A value that is not a valid Boolean makes Convert.ToBoolean throw FormatException.
        if (att != null && !String.IsNullOrEmpty(att.Value))
            this.Selected = Convert.ToBoolean(att.Value);

        return true;
    }
}
