using System;
using System.Collections.Generic;
using System.Windows.Forms;

using System.Xml;
using Vestris.ResourceLib;
using System.IO;
using System.Text;
using Microsoft.Win32;

using JalroRio;
using JalroRio.EvaLang;

/// <summary>
/// Registry root whose only allowed children are keys; its full path is empty, so top-level key
/// paths start at the hive name.
/// </summary>
internal class RegistryDocument : RegistryContainer
{
    // Constructor
    public RegistryDocument() : base()
    {
    }

    static List<Type> validTypes = new List<Type>()
    {
			typeof(RegistryKeyItem)
    };

    public override bool ValidAddTypes(Type typ)
    {
        return RegistryDocument.validTypes.Contains(typ);
    }


	// --- virtElement
	public override string GetFullPath()
	{
		return string.Empty;
	}

	// --- virtElement    
	public override virtElement CloneItem(bool Clone_Childs)
    {
		RegistryDocument vst = new RegistryDocument();
		CopyTo(vst);

        if (Clone_Childs)
			this.CloneChilds(vst);

        return vst;
    }
    
	// --- virtTree    
	public override XmlElement CreateXml(XmlElement parent)
    {
		XmlElement xd = base.CreateXml(parent);

		xd.SetAttribute(StringTable.een(48904), StringTable.een(48340));
		return xd;
    }


	public XmlElement AppendXmlElement(XmlElement parent)
	{
		XmlElement key = parent.OwnerDocument.CreateElement(StringTable.een(50576));
		parent.AppendChild(key);
		CreateXml(key);
		return key;
	}

	public override bool ReadXml(XmlNode item)
    {
        return base.ReadXml(item);
    }

	public bool ReadXmlChild(XmlNode cfg)
	{
		// The tree node is the child that CreateXml marked with this class's type value.
		return this.ReadXml(cfg.SelectSingleNode("*[@" + StringTable.een(48904) + "='" + StringTable.een(48340) + "']"));
	}

	public bool LoadFromFile(string filePath)
	{
		if(string.IsNullOrEmpty(filePath))
			return false;

		XmlDocument xdoc = new XmlDocument();
		// A null resolver stops the loaded XML from fetching external DTDs or entities.
		xdoc.XmlResolver = null;
		// The stream is read as UTF-16 by default, but a byte-order mark in the file overrides
		// that.
		StreamReader sr = new StreamReader(filePath, Encoding.Unicode, true);
		try
		{
			xdoc.Load(sr);
		}
		finally
		{
			sr.Close();
		}

		// The file must have both the outer element and the state element at document level, or
		// loading returns false without touching the tree.
		if(xdoc[StringTable.een(50576)] == null)
			return false;

		XmlElement regState = xdoc[StringTable.een(49012)];
		if(regState == null)
			return false;

		if(!this.ReadXml(regState))
			return false;

		return true;
	}


	public void ScanRegistry(FlaggedElement selection)
	{
        RegistryKey[] allHive = {Registry.LocalMachine,
			Registry.CurrentUser,
			Registry.Users};

		// Progress covers the selected hives; only hives whose name matches Registry.LocalMachine,
		// CurrentUser or Users are scanned, and any other selected name yields an empty key.
		ProgressTracker2.Instance.UpdateNode(selection.SelectedCount, 100);

		foreach (FlaggedElement hiveSelection in selection.ChildList)
		{
			if(hiveSelection.Selected)
			{
				RegistryKeyItem hiveItem = GetOrAddKey(hiveSelection.Name);
				for (int i = 0; i < allHive.Length; i++)
				{
					if(allHive[i].Name == hiveItem.Name)
						hiveItem.ScanKey(allHive[i], hiveSelection, 0, null);
				}
			}
		}
	}

	private static string GetUserHivePath()
	{
		return RegistryMirror.HiveToName(RegistryHive.Users) + StringTable.een(37462) + Program.Controller.ProjectTitle;
	}

	/// <summary>
	/// Moves the project's per-user hive under the current-user key, then copies the machine and
	/// user software branches into redirected keys, with the copy or nested branch chosen by the
	/// machine flag.
	/// </summary>
	public void BuildHiveTree()
	{
		string userHivePath = GetUserHivePath();
		string userHiveSubPath = userHivePath + StringTable.een(45419);
		string currentUserPath = RegistryMirror.HiveToName(RegistryHive.CurrentUser);
		string localMachinePath = RegistryMirror.HiveToName(RegistryHive.LocalMachine);

		RegistryKeyItem userHiveKey = (RegistryKeyItem)FindByRelativePath(userHivePath, string.Empty, typeof(RegistryKeyItem));
		RegistryKeyItem localMachineKey = (RegistryKeyItem)FindByRelativePath(localMachinePath, string.Empty, typeof(RegistryKeyItem));
		RegistryKeyItem currentUserKey = null;

		if(userHiveKey != null)
		{
			currentUserKey = (RegistryKeyItem)FindByRelativePath(currentUserPath, string.Empty, typeof(RegistryKeyItem));
			if(currentUserKey == null)
			{
				currentUserKey = GetOrAddKey(currentUserPath);
				currentUserKey.Scope = IsolatedElement.ItemScope.MERGED;
				currentUserKey.Isolation = Isolation;
			}

			// Walks backwards because AddItem moves each child out of userHiveKey and shrinks
			// ChildCount.
			for(int i = userHiveKey.ChildCount - 1; i >= 0; i--)
				currentUserKey.AddItem(userHiveKey[i]);

			userHiveKey.DeleteAllItems();
			if(userHiveKey.Parent != null)
				userHiveKey.Parent.DeleteItem(userHiveKey);
		}

		// Runs after the move, so it looks up this sub-path from the root again; it is removed
		// only when found and attached to a parent.
		RegistryKeyItem userHiveSubKey = (RegistryKeyItem)FindByRelativePath(userHiveSubPath, string.Empty, typeof(RegistryKeyItem));
		if(userHiveSubKey != null && userHiveSubKey.Parent != null)
			userHiveSubKey.Parent.DeleteItem(userHiveSubKey);

		if(localMachineKey != null)
		{
			RegistryKeyItem machineBase = localMachineKey.FindKey(StringTable.een(45181));
			if(machineBase != null)
			{
				// The clone is taken before the nested key is detached, so the copy keeps it
				// unless the machine flag is set, in which case it is deleted from the copy.
				RegistryKeyItem machineCopy = (RegistryKeyItem)machineBase.CloneItem(true);
				if(ApplicationController.IsMachineFlagSet())
				{
					machineCopy.Name = StringTable.een(44520);
					if(machineCopy.FindKey(StringTable.een(45439)) != null)
						machineCopy.DeleteItem(StringTable.een(45439));
				}
				else
					machineCopy.Name = StringTable.een(44453);

				AddItem(machineCopy);

				RegistryKeyItem machineNested = machineBase.FindKey(StringTable.een(45439));
				if(machineNested != null)
				{
					if(ApplicationController.IsMachineFlagSet())
					{
						// The nested key is detached from machineBase in both branches; it is
						// re-added under a new name only when the machine flag is set.
						machineNested.Parent.DeleteItem(machineNested);
						machineNested.Name = StringTable.een(44453);
						AddItem(machineNested);
					}
					else
					{
						machineNested.Parent.DeleteItem(machineNested);
						machineNested = null;
					}
				}

				// Pruning runs after all moves, so the original branch is pruned as read-only and
				// the copies as full access.
				AccessTree machineTree = AccessTree.GetLocalMachineTree();
				machineTree.PruneTree(machineBase, AccessTree.Access.READ_ONLY);
				machineTree.PruneTree(machineCopy, AccessTree.Access.FULL);
				if(machineNested != null)
					machineTree.PruneTree(machineNested, AccessTree.Access.FULL);
			}
		}

		if(currentUserKey == null)
			return;

		RegistryKeyItem userBase = currentUserKey.FindKey(StringTable.een(45181));
		if(userBase == null)
			return;

		RegistryKeyItem userCopy = (RegistryKeyItem)userBase.CloneItem(true);
		if(ApplicationController.IsMachineFlagSet())
			userCopy.Name = StringTable.een(44310);
		else
			userCopy.Name = StringTable.een(43715);

		AddItem(userCopy);

		RegistryKeyItem userNested = userBase.FindKey(StringTable.een(45439));
		if(userNested != null)
		{
			if(ApplicationController.IsMachineFlagSet())
			{
				userNested.Parent.DeleteItem(userNested);
				userNested.Name = StringTable.een(43715);
				AddItem(userNested);
			}
			else
			{
				userNested.Parent.DeleteItem(userNested);
				userNested = null;
			}
		}

		if(ApplicationController.IsMachineFlagSet())
		{
			RegistryKeyItem userInner = userBase.FindKey(StringTable.een(59104));
			if(userInner != null)
			{
				RegistryKeyItem innerNested = userInner.FindKey(StringTable.een(45439));
				if(innerNested != null)
				{
					RegistryKeyItem targetRoot = FindKey(StringTable.een(43715));
					if(targetRoot == null)
					{
						targetRoot = GetOrAddKey(StringTable.een(43715));
						targetRoot.Scope = IsolatedElement.ItemScope.MERGED;
						targetRoot.Isolation = Isolation;
					}

					RegistryKeyItem targetInner = targetRoot.FindKey(StringTable.een(59104));
					if(targetInner == null)
					{
						targetInner = targetRoot.GetOrAddKey(StringTable.een(59104));
						targetInner.Scope = IsolatedElement.ItemScope.MERGED;
					}

					// Moves the inner nested key's children into the merged target key, creating
					// the target key and its inner key as merged when they are missing.
					for(int i = innerNested.ChildCount - 1; i >= 0; i--)
						targetInner.AddItem(innerNested[i]);

					innerNested.DeleteAllItems();
					if(innerNested.Parent != null)
						innerNested.Parent.DeleteItem(innerNested);
				}
			}
		}

		AccessTree userTree = AccessTree.GetCurrentUserTree();
		userTree.PruneTree(userBase, AccessTree.Access.READ_ONLY);
		userTree.PruneTree(userCopy, AccessTree.Access.FULL);
		if(userNested != null)
			userTree.PruneTree(userNested, AccessTree.Access.FULL);
	}

	public void ResetSystemKeys()
	{
		// Each key is created if absent via FindByPath, then cleared and set to merged isolation
		// and scope.
		string[] keyPaths = { StringTable.een(59714), StringTable.een(59659), StringTable.een(5854) };

		for(int i = 0; i < keyPaths.Length; i++)
		{
			RegistryKeyItem key = (RegistryKeyItem)FindByPath(typeof(RegistryKeyItem), keyPaths[i]);
			if(key == null)
				continue;

			key.DeleteAllItems();
			key.Isolation = IsolatedElement._IsolationMode.MERGED;
			key.Scope = IsolatedElement.ItemScope.MERGED;
		}
	}

	public RegistryContainer FindByMappedPath(Type tt, string regPath, IsolatedElement._IsolationMode isoMode)
	{
		string mappedPath = RegistryMirror.ApplyPathAccess(regPath);
		return FindByPathIsolated(tt, mappedPath, isoMode);
	}
}
