using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

using System.Xml;
using Vestris.ResourceLib;

using JalroRio;
using JalroRio.EvaLang;

/// <summary>
/// Base for registry tree nodes; Value is written to XML only when nonzero and reads back as zero
/// when the attribute is absent or empty.
/// </summary>
internal abstract class RegistryContainer : IsolatedElement
{
    long regValue;


	// Constructor
    public RegistryContainer() : base()
    {
        regValue = 0;
    }

    public long Value
    {
        get { return regValue; }
        set { regValue = value; }
    }


	// --- virtElement    
	public abstract string GetFullPath();

	// --- virtTree    
	public override XmlElement CreateXml(XmlElement parent)
    {
		XmlElement xd = base.CreateXml(parent);

		if(this.Value != 0)
			xd.SetAttribute(StringTable.een(59941), this.Value.ToString());

        return xd;
    }

	// --- virtElement    
	public override void CopyTo(virtElement target)
	{
		if(target == null)
			return;

		base.CopyTo(target);

		// The base copy runs before the type check, so a non-registry target is already partly
		// filled in when TreeConflict is thrown.
		if(!virtElement.InheritsFrom(target.GetType(), typeof(RegistryContainer)))
			throw new virtElement.TreeConflict();

		RegistryContainer vsReg = (RegistryContainer)target;
		vsReg.Value = this.Value;
	}


	// --- virtTree    
	public override bool ReadXml(XmlNode item)
    {
		if(!base.ReadXml(item))
            return false;

		XmlAttribute xda = item.Attributes[StringTable.een(59941)];
		if(xda == null || (string.IsNullOrEmpty(xda.Value)))
        {
            this.Value = 0;
			return true;
        }

		// Convert.ToInt64 throws on a non-numeric or out-of-range attribute, so a malformed value
		// aborts the read instead of returning false.
		this.Value = Convert.ToInt64(xda.Value);

        return true;
    }

    public RegistryKeyItem GetOrAddKey(string name)
    {
        return (RegistryKeyItem)this.AddElement(typeof(RegistryKeyItem), name);
    }

    public RegistryValueElement GetOrAddValue(string name)
    {
        return (RegistryValueElement)this.AddElement(typeof(RegistryValueElement), name);
    }


	/// <summary>
	/// Splits on both backslash and slash; intermediate segments reuse an existing key or create
	/// one that inherits the parent's isolation and scope, and the last segment is added as type
	/// tt.
	/// </summary>
	public RegistryContainer FindByPath(Type tt, string regPath)
    {
		char[] charSplit = {'\\', '/'};
		string[] arrPath = regPath.Split(charSplit);

        RegistryContainer item = this;
		for(int i = 0; i <= arrPath.Length - 1; i++)
        {
			int childCount = arrPath.Length - 1;
			if(i == childCount)
				item = (RegistryContainer)item.AddElement(tt, arrPath[i]);
			else
			{
				// check if subdPath already exist
				RegistryContainer resItemStr2 = (RegistryContainer)item.FindItem(arrPath[i], new List<Type>(new Type[]{typeof(RegistryKeyItem)}));
				if(resItemStr2 == null)
				{
					item = (RegistryContainer)item.AddElement(typeof(RegistryKeyItem), arrPath[i]);
					item.Isolation = ((IsolatedElement)item.Parent).Isolation;
					item.Scope = ((IsolatedElement)item.Parent).Scope;
				}
				else
					item = resItemStr2;
			}

			if(item == null)
				break;
        }
        return item;
    }



	/// <summary>
	/// Unlike FindByPath, every segment goes through AddElementWithIsolation with isoMode, so
	/// intermediate keys take isoMode rather than the parent's settings.
	/// </summary>
	public RegistryContainer FindByPathIsolated(Type tt, string regPath, IsolatedElement._IsolationMode isoMode)
	{
		char[] charSplit = {'\\', '/'};
		string[] arrPath = regPath.Split(charSplit);

		RegistryContainer item = this;
		for(int i = 0; i <= arrPath.Length - 1; i++)
		{
			int childCount = arrPath.Length - 1;
			if(i == childCount)
				item = (RegistryContainer)item.AddElementWithIsolation(tt, arrPath[i], isoMode);
			else
				item = (RegistryContainer)item.AddElementWithIsolation(typeof(RegistryKeyItem), arrPath[i], isoMode);

			if(item == null)
				break;
		}
		return item;
	}

	public RegistryKeyItem FindKey(string tt)
	{
		return (RegistryKeyItem)this.FindItem(tt, new List<Type>(new Type[]{typeof(RegistryKeyItem)}));
	}

	public RegistryContainer FindByRelativePath(string name, string path, Type typ)
	{
		if(string.IsNullOrEmpty(name))
			return null;

		// For a value, path is appended to name as one more segment, so the last segment names the
		// value and all earlier ones name keys.
		if(typ == typeof(RegistryValueElement))
			name = name + StringTable.een(37462) + path;

		// Only backslash separates segments here; a slash stays part of a name, unlike FindByPath.
		char[] separ = {'\\'};
		string[] splitIdentf = name.Split(separ);

		RegistryContainer item = this;
		for(int i = 0; i <= splitIdentf.Length - 1; i++)
		{
			Type tt = typeof(RegistryKeyItem);
			if(i == splitIdentf.Length - 1)
				tt = typ;

			item = (RegistryContainer)item.FindItem(splitIdentf[i], new List<Type>(new Type[]{tt}));
			if(item == null)
				return null;
		}

		return item;
	}

	/// <summary>
	/// Builds the difference of two trees into targetStruct: source children that are new or
	/// changed are added, and target children missing from the source are added as removed.
	/// </summary>
	public static void MergeTree(RegistryContainer targetk, RegistryContainer sourceStruct, RegistryContainer targetStruct)
	{
		List<virtElement> targetChilds = targetk.m_ChildList;
		List<virtElement> sourceChilds = sourceStruct.m_ChildList;

		ArrayList dups = new ArrayList();
		RegistryContainer resItem = null;
		// Both loops walk backwards because AddItem_WithPath may move a child out of the list
		// being iterated.
		for(int i=sourceChilds.Count-1;i>=0;i--)
		{
			RegistryContainer srcChild = (RegistryContainer)sourceChilds[i];

			// Top-level hive keys are always recreated as merged in targetStruct and recursed
			// into, even when they are absent from targetk.
			if(srcChild.GetType() == typeof(RegistryKeyItem) &&
			   srcChild.Parent != null &&
			   srcChild.Parent.GetType() == typeof(RegistryDocument))
			{
				RegistryKeyItem structChild = targetStruct.GetOrAddKey(srcChild.Name);
				structChild.Scope = IsolatedElement.ItemScope.MERGED;
				structChild.Isolation = targetStruct.Isolation;
				resItem = (RegistryContainer)targetk.FindItem(srcChild.Name, new List<Type>(new Type[]{typeof(RegistryKeyItem)}));
				RegistryContainer.MergeTree(resItem, srcChild, targetStruct);

				continue;
			}
			if(srcChild.GetType() == typeof(RegistryKeyItem))
			{
				resItem = (RegistryContainer)targetk.FindItem(srcChild.Name, new List<Type>(new Type[]{typeof(RegistryKeyItem)}));
				if(resItem != null)
				{
					RegistryContainer.MergeTree(resItem, srcChild, targetStruct);
				}
				else
				{
					targetStruct.AddItem_WithPath(srcChild, false, false);
					srcChild.Isolation = targetStruct.Isolation;
					// Recording the name stops the second pass from also reporting a target child
					// of the same name as removed.
					dups.Add(srcChild.Name);
				}

				continue;
			}
			if(srcChild.GetType() == typeof(RegistryValueElement))
			{
				resItem = (RegistryContainer)targetk.FindItem(srcChild.Name, new List<Type>(new Type[]{typeof(RegistryValueElement)}));
				if(resItem != null)
				{
					if(!RegistryValueElement.ValuesEqual((RegistryValueElement)resItem, (RegistryValueElement)srcChild))
					{
						targetStruct.AddItem_WithPath(srcChild, false, false);
						dups.Add(srcChild.Name);
					}
				}
				else
				{
					targetStruct.AddItem_WithPath(srcChild, false, false);
					dups.Add(srcChild.Name);
				}

				continue;
			}
		}//for

		for(int i=targetChilds.Count-1;i>=0;i--)
		{
			RegistryContainer targChild = (RegistryContainer)targetChilds[i];
			// dups holds names only, so a key and a value sharing a name both count as handled.
			if(dups.Contains(targChild.Name))
				continue;

			if(targChild.GetType() == typeof(RegistryKeyItem))
			{
				resItem = (RegistryContainer)sourceStruct.FindItem(targChild.Name, new List<Type>(new Type[]{typeof(RegistryKeyItem)}));
				if(resItem == null)
				{
					// A removed key marks its whole subtree removed; a removed value sets only its
					// own scope.
					targChild.PropagateScope(IsolatedElement.ItemScope.PARENT_STRUCTURE_REMOVED);
					targetStruct.AddItem_WithPath(targChild, true, true);
				}
			}
			if(targChild.GetType() == typeof(RegistryValueElement))
			{
				resItem = (RegistryContainer)sourceStruct.FindItem(targChild.Name, new List<Type>(new Type[]{typeof(RegistryValueElement)}));
				if(resItem == null)
				{
					targChild.Scope = IsolatedElement.ItemScope.PARENT_STRUCTURE_REMOVED;
					targetStruct.AddItem_WithPath(targChild, true, true);
				}
			}
		}//for
	}

}
