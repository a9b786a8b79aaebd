/*
 * A tree node that can hold other ContainerNode instances and BinaryPayloadElement leaves, and
 * reports its location as a path built from its ancestors' names.
 */
using System;
using System.Collections.Generic;
using System.Xml;

internal class ContainerNode : ElementNode
{
    /// <summary>
    /// Matched by exact Type equality in ValidAddTypes, so subclasses of either listed type are
    /// rejected.
    /// </summary>
    static List<Type> validTypes = new List<Type>() { typeof(ContainerNode), typeof(BinaryPayloadElement) };
    public ContainerNode()
    {
    }

    public override bool ValidAddTypes(Type typ)
    {
        return validTypes.Contains(typ);
    }

    /// <summary>
    /// Recurses up through Parent, which must be an ElementNode. For example, a parent shown as "A"
    /// and this node named "B" gives "A\B" on Windows. An ancestor with an empty display name makes
    /// this node show only its own name.
    /// </summary>
    public override string DisplayName()
    {
        string displayName = string.Empty;

        if (this.Parent != null)
        {
            displayName = ((ElementNode)Parent).DisplayName();

            if (!string.IsNullOrEmpty(displayName))
            {
                displayName = System.IO.Path.Combine(displayName, this.Name);
            }
            else
            {
                displayName = this.Name;
            }
        }
        else
        {
            displayName = this.Name;
        }

        return displayName;
    }

    public override JalroRio.virtElement CloneItem(bool Clone_Childs)
    {
        ContainerNode clone = new ContainerNode();

        // CopyTo runs first so the node's own data is in place before CloneChilds adds copies of
        // the children.
        CopyTo(clone);

        if (Clone_Childs)
            CloneChilds(clone);

        return clone;
    }

    public override XmlElement CreateXml(XmlElement parent)
    {
        XmlElement element = base.CreateXml(parent);
        element.SetAttribute(StringTable.Get(48904), StringTable.Get(48332));

        return element;
    }
}
