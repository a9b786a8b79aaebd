/*
 * Root of a profile tree that accepts only ContainerNode children and moves that tree to and from
 * XML. LoadFromFile requires an outer element named UConst.Root_ItemName holding a
 * UConst.Tree_DatabaseName element, and passes that inner element to ReadXml. AppendXmlTo goes the
 * other way: it appends a new outer element, then writes the tree beneath it.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Collections.Generic;
using JalroRio;

internal class ProfileElement : ElementNode
{
    public ProfileElement() { }

    static List<Type> validTypesForRootItem = new List<Type> { typeof(ContainerNode) };

    public override bool ValidAddTypes(Type typ)
    {
        return ProfileElement.validTypesForRootItem.Contains(typ);
    }
    public override string DisplayName()
    {
        return string.Empty;
    }


    /// <summary>
    /// The element's own values are copied through CopyTo; the subtree is duplicated only when
    /// Clone_Childs is true.
    /// </summary>
    public override virtElement CloneItem(bool Clone_Childs)
    {
        ProfileElement element = new ProfileElement();

        this.CopyTo(element);
        if (Clone_Childs)
            base.CloneChilds(element);

        return element;
    }
    public override XmlElement CreateXml(XmlElement parent)
    {
        XmlElement relm = base.CreateXml(parent);

        // Every element produced by the base writer for this root is marked isnew="true".
        relm.SetAttribute("isnew", "true");

        return relm;
    }
    public XmlElement AppendXmlTo(XmlElement doc)
    {
        XmlElement AbsolutRoot = doc.OwnerDocument.CreateElement(UConst.Root_ItemName);

        //--- CreateXml requires this because otherwise no isnew isset
        doc.AppendChild(AbsolutRoot);
        this.CreateXml(AbsolutRoot);

        return AbsolutRoot;
    }
    public override bool ReadXml(XmlNode item)
    {
        return base.ReadXml(item);
    }

    public bool ReadXmlFrom(XmlNode xmlNode)
    {
        if (xmlNode == null)
            return false;

        return this.ReadXml(xmlNode[UConst.Tree_DatabaseName]);
    }

    public bool LoadFromFile(string fname)
    {
        if (string.IsNullOrEmpty(fname))
            return false;

        XmlDocument xmlFile = new XmlDocument();
        // With no resolver, external resources referenced by the file are not fetched while
        // loading.
        xmlFile.XmlResolver = null;

        // The file is read as UTF-16 by default, but a byte order mark in the file takes
        // precedence. Errors from a missing file or malformed XML are not caught here.
        using (StreamReader sr = new StreamReader(fname, System.Text.Encoding.Unicode, true))
        {
            xmlFile.Load(sr);
            sr.Close();
        }

        // A file without the expected outer or inner element returns false before anything is
        // read.
        XmlElement AbsolutRoot = xmlFile[UConst.Root_ItemName];
        if (AbsolutRoot == null)
            return false;


        XmlElement rootForReadXml = AbsolutRoot[UConst.Tree_DatabaseName];

        if (rootForReadXml == null)
            return false;

        if (!this.ReadXml(rootForReadXml))
            return false;

        return true;
    }
}
