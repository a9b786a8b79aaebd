/*
 * Builds and searches a tree of named elements rooted at "Root", using the base class's
 * AddNewElement and FindItem. AddByPath splits a path on backslash or slash and creates one
 * ContainerNode per segment except the last, which gets the requested type. FindByPath splits only
 * on backslash and walks down container children, matching the requested type only at the final
 * segment.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;


internal abstract class ElementNode : JalroRio.virtElement
{
    public abstract string DisplayName();
    public ElementNode()
        : base("Root")
    {
    }
    public ContainerNode AddItem2(string name)
    {
        return (ContainerNode)this.AddNewElement(typeof(ContainerNode), name);
    }
    public BinaryPayloadElement AddGroup(string name)
    {
        return (BinaryPayloadElement)this.AddNewElement(typeof(BinaryPayloadElement), name);
    }
    public ElementNode AddByPath(System.Type typ, string NewPath)
    {
        char[] seps = new char[2] { '\\', '/' };
        string[] arr = NewPath.Split(seps);

        ElementNode rVal = this;
        for (int i = 0; i < arr.Length; i++)
        {
            if (rVal == null)
                break;

            // For "a/b/c" with type T, this adds containers a and b, then a T named c under b. If
            // any add yields null, the loop stops and null is returned.
            if (i < arr.Length - 1)
                rVal = (ElementNode)rVal.AddNewElement(typeof(ContainerNode), arr[i]);
            else
                rVal = (ElementNode)rVal.AddNewElement(typ, arr[i]);
        }
        return rVal;
    }
    public ElementNode FindByPath(string Name, string Path, System.Type typ)
    {
        if (string.IsNullOrEmpty(Name)) 
            return null;

        // A payload lookup treats Path as one more segment. For example, Name "a\b" with Path "c"
        // searches containers a and b, then a BinaryPayloadElement named c.
        if (typ == typeof(BinaryPayloadElement))
        {
            Name = Name + "\\" + Path;
        }

        char[] seps = new char[1] { '\\' };
        string[] arr = Name.Split(seps);

        ElementNode vPa = this;
        ElementNode rVal = this;
        for (int i = 0; i < arr.Length; i++)
        {
            string vItmName = arr[i];
            System.Type vItmSearchType = typeof(ContainerNode);
            if (i == arr.Length - 1)
                vItmSearchType = typ;

            rVal = (ElementNode)vPa.FindItem(vItmName, new List<System.Type> {vItmSearchType});
            // Any segment that is not found ends the search with null.
            if (rVal == null)
                return null;


            vPa = rVal;
        }

        return rVal;
    }

}
