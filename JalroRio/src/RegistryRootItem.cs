using System;
using System.Collections.Generic;
using System.Windows.Forms;

using System.Xml;
using Vestris.ResourceLib;

using JalroRio;
using JalroRio.EvaLang;

/// <summary>
/// Root of a file-system tree that accepts only FolderNode and SizedNode children; its byte size is
/// the sum of its direct children's sizes.
/// </summary>
internal class RegistryRootItem : FileSystemEntry {
	static List<Type> validTypes;


	// Constructor
	public RegistryRootItem() : base()
	{
	}

	static RegistryRootItem()
	{
		List<Type> list = new List<Type>();
		list.Add(typeof(FolderNode));
		list.Add(typeof(SizedNode));
		RegistryRootItem.validTypes = list;
	}


	// --- virtElement    
	#region virtElement

	public override bool ValidAddTypes(Type typ)
	{
		return RegistryRootItem.validTypes.Contains(typ);
	}


	// --- virtElement    
	public override ulong GetByteSize()
	{
		// Sums child sizes only, so an empty root reports zero; each child is cast to
		// FileSystemEntry, so a child of any other type throws.
		ulong ul = 0UL;
		for(int i=0; i<m_ChildList.Count; i++)
			ul = ul + ((FileSystemEntry)m_ChildList[i]).GetByteSize();

		return ul;
	}

	// --- virtElement    
	public override virtElement CloneItem(bool Clone_Childs)
	{
		RegistryRootItem vst = new RegistryRootItem();
		CopyTo(vst);

		if(Clone_Childs)
			this.CloneChilds(vst);

		return vst;
	}

	// --- virtElement    
	public override string FormatPath(bool withSuffix, bool fullPath, bool hideName)
	{
		// hideName takes precedence over withSuffix, so the name is dropped even when a suffix was
		// requested.
		if(hideName)
			return string.Empty;

		if(!withSuffix)
			return Name;

		return Name + StringTable.een(59734);
	}

	// --- virtTree    
	public override XmlElement CreateXml(XmlElement parent)
	{
		XmlElement xd = base.CreateXml(parent);

		xd.SetAttribute(StringTable.een(48904), StringTable.een(48947));
		return xd;
	}
#endregion //virtElement

}
