/*
 * Models one entry in a virtual file tree that mirrors real folders and stores, for each entry,
 * Windows file times, file attributes and a source path. Entries are written to and read from XML
 * attributes, and child nodes can be built from a separator-delimited path. ScanDirectory fills
 * the tree from a real directory and starts one thread per subfolder at the top level.
 * MergeChildren compares a new tree against an old one and gathers the differences as Modified or
 * Removed entries, and SaveChildrenTo and CollectFiles act on those marks. The static resolvers
 * convert between host paths and tree paths using the root's FolderEntries.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Xml;
using JalroRio;
using EvaControls;
using LangKeys = JalroRio.EvaLang.LangKeys;

internal abstract class FileSystemEntry : IsolatedElement
{
  /// <summary>
  /// The time fields hold values from DateTime.ToFileTime when ScanDirectory fills them; 0 means no
  /// time has been set.
  /// </summary>
  private Int64 tFileTimeCreationTime;
  private Int64 tFileTimeLastAccessTime;
  private Int64 tFileTimeLastWriteTime;
  /// <summary>
  /// This field is exposed as ModifiedTime and stored under "refreshTime". ScanDirectory sets it to
  /// the last write time.
  /// </summary>
  private Int64 tFileTimeLastRefresh;
  private FileAttributes iFileAttributes;
  private string strFullPath;

  // Names of the XML attributes that hold the times, attributes and source path of an entry.
  private const string kStringCreationTime = "creationTime";
  private const string kFileTimeLastRefresh = "refreshTime";
  private const string kStringAccessTime = "accessTime";
  private const string kStringWriteTime = "writeTime";
  private const string kFileAttributes = "attributes";
  /// <summary>
  /// The value is passed through virtElement.PrepareNameForXML on writing (true) and on reading
  /// (false).
  /// </summary>
  private const string kVeryFullPath = "sourcePath";

  public abstract UInt64 GetByteSize();

  /// <summary>
  /// SaveChildrenTo uses (true, true, false) to get the path of the original on disk and (false,
  /// false, false) for the part appended to the target folder.
  /// </summary>
  public abstract string FormatPath( bool bFullPath , bool bOSConform , bool bConformToElements );

  /// <summary>
  /// Times and attributes start at zero. SourcePath stays null until it is set, and ReadXml sets it
  /// to "" when the attribute is missing.
  /// </summary>
  public FileSystemEntry()
  {
    tFileTimeCreationTime = 0L;
    tFileTimeLastAccessTime = 0L;
    tFileTimeLastWriteTime = 0L;
    tFileTimeLastRefresh = 0L;
    iFileAttributes = 0;
  }

  public Int64 CreationTime
  {
    get { return tFileTimeCreationTime; }
    set { tFileTimeCreationTime = value; }
  }

  public Int64 LastAccessTime
  {
    get { return tFileTimeLastAccessTime; }
    set { tFileTimeLastAccessTime = value; }
  }

  public Int64 LastWriteTime
  {
    get { return tFileTimeLastWriteTime; }
    set { tFileTimeLastWriteTime = value; }
  }

  public Int64 ModifiedTime
  {
    get { return tFileTimeLastRefresh; }
    set { tFileTimeLastRefresh = value; }
  }

  public FileAttributes Attributes
  {
    get { return iFileAttributes; }
    set { iFileAttributes = value; }
  }

  public string SourcePath
  {
    get { return strFullPath; }
    set { strFullPath = value; }
  }

  /// <summary>
  /// Gibt von diesem Element aufsteigend das oberste Element unterhalb der Wurzel zurück.
  /// </summary>
  public FileSystemEntry DriveNode
  {
    // Walks up the parents until the parent is null or exactly a ShellFolderRoot, then returns the
    // node just below the root. For example, from root > C > Windows > System32, reading this on
    // System32 returns C. A node with no parent returns itself.
    get
    {
      FileSystemEntry itemRet = this;
      while (itemRet.Parent != null && itemRet.Parent.GetType() != typeof(ShellFolderRoot))
      {
        FileSystemEntry next = (FileSystemEntry)itemRet.Parent;
        itemRet = next;
      }
      return itemRet;
    }
  }

  /// <summary>
  /// Each Add helper casts AddElement's result to the node type it asked for, so the returned node
  /// is usable without a further cast.
  /// </summary>
  public FolderNode AddFolder(string sName)
  {
    return (FolderNode)this.AddElement(typeof(FolderNode), sName);
  }

  public SizedNode AddFile(string sName)
  {
    return (SizedNode)this.AddElement(typeof(SizedNode), sName);
  }

  public RegistryRootItem AddShortcut(string sName)
  {
    return (RegistryRootItem)this.AddElement(typeof(RegistryRootItem), sName);
  }

  public GroupNode AddArchive(string sName)
  {
    return (GroupNode)this.AddElement(typeof(GroupNode), sName);
  }

  public PathNode AddContainer(string sName)
  {
    return (PathNode)this.AddElement(typeof(PathNode), sName);
  }

  /// <summary>
  /// Splits the path on the directory separator. The first part becomes rootType (only when there
  /// is more than one part), the last part becomes type, and every part in between becomes a
  /// FolderNode. For "C\Windows\a.txt" the result is C as rootType, Windows as FolderNode and a.txt
  /// as type. A path with no separator creates a single node of type, and an empty string yields
  /// one part named "".
  /// </summary>
  public FileSystemEntry ResolvePath(Type type, string sPath, Type rootType)
  {
    string[] strParts = sPath.Split(new char[] { Path.DirectorySeparatorChar });
    FileSystemEntry itemCurrent = this;
    for (int i = 0; i < strParts.Length; i++)
    {
      if (i == 0 && strParts.Length > 1)
        itemCurrent = (FileSystemEntry)itemCurrent.AddElement(rootType, strParts[i]);
      else if (i == strParts.Length - 1)
        itemCurrent = (FileSystemEntry)itemCurrent.AddElement(type, strParts[i]);
      else
        itemCurrent = (FileSystemEntry)itemCurrent.AddElement(typeof(FolderNode), strParts[i]);
    }
    return itemCurrent;
  }

  /// <summary>
  /// Walks the path exactly like ResolvePath, but every step goes through AddElementWithIsolation
  /// with the same iso value.
  /// </summary>
  public FileSystemEntry ResolvePathIsolated(Type type, string sPath, Type rootType, IsolatedElement._IsolationMode iso)
  {
    string[] strParts = sPath.Split(new char[] { Path.DirectorySeparatorChar });
    FileSystemEntry itemCurrent = this;
    for (int i = 0; i < strParts.Length; i++)
    {
      if (i == 0 && strParts.Length > 1)
        itemCurrent = (FileSystemEntry)itemCurrent.AddElementWithIsolation(rootType, strParts[i], iso);
      else if (i == strParts.Length - 1)
        itemCurrent = (FileSystemEntry)itemCurrent.AddElementWithIsolation(type, strParts[i], iso);
      else
        itemCurrent = (FileSystemEntry)itemCurrent.AddElementWithIsolation(typeof(FolderNode), strParts[i], iso);
    }
    return itemCurrent;
  }

  /// <summary>
  /// Numbers are written as decimal text: times as Int64, attributes as their UInt32 value.
  /// sourcePath is omitted when SourcePath is null or empty.
  /// </summary>
  public override XmlElement CreateXml(XmlElement parent)
  {
    XmlElement xmlInfoFile = base.CreateXml(parent);
    xmlInfoFile.SetAttribute(kStringCreationTime, this.CreationTime.ToString());
    xmlInfoFile.SetAttribute(kFileTimeLastRefresh, this.ModifiedTime.ToString());
    xmlInfoFile.SetAttribute(kStringAccessTime, this.LastAccessTime.ToString());
    xmlInfoFile.SetAttribute(kStringWriteTime, this.LastWriteTime.ToString());
    xmlInfoFile.SetAttribute(kFileAttributes, ((UInt32)this.Attributes).ToString());
    if (!string.IsNullOrEmpty(this.SourcePath))
      xmlInfoFile.SetAttribute(kVeryFullPath, virtElement.PrepareNameForXML(this.SourcePath, true));
    return xmlInfoFile;
  }

  /// <summary>
  /// Returns false only when the base class rejects the node. Every attribute is optional: a
  /// missing or empty one leaves the current value unchanged, except SourcePath, which becomes "".
  /// Non-numeric text makes Convert throw a FormatException.
  /// </summary>
  public override bool ReadXml(XmlNode item)
  {
    if (!base.ReadXml(item))
      return false;

    XmlAttribute xaAttribute = item.Attributes[kStringCreationTime];
    if (xaAttribute != null && !string.IsNullOrEmpty(xaAttribute.Value))
      this.CreationTime = Convert.ToInt64(xaAttribute.Value);
    xaAttribute = item.Attributes[kStringAccessTime];
    if (xaAttribute != null && !string.IsNullOrEmpty(xaAttribute.Value))
      this.LastAccessTime = Convert.ToInt64(xaAttribute.Value);
    xaAttribute = item.Attributes[kStringWriteTime];
    if (xaAttribute != null && !string.IsNullOrEmpty(xaAttribute.Value))
      this.LastWriteTime = Convert.ToInt64(xaAttribute.Value);
    xaAttribute = item.Attributes[kFileTimeLastRefresh];
    if (xaAttribute != null && !string.IsNullOrEmpty(xaAttribute.Value))
      this.ModifiedTime = Convert.ToInt64(xaAttribute.Value);
    xaAttribute = item.Attributes[kFileAttributes];
    if (xaAttribute != null && !string.IsNullOrEmpty(xaAttribute.Value))
      this.Attributes = (FileAttributes)Convert.ToUInt32(xaAttribute.Value);
    xaAttribute = item.Attributes[kVeryFullPath];
    if (xaAttribute != null && !string.IsNullOrEmpty(xaAttribute.Value))
      this.SourcePath = virtElement.PrepareNameForXML(xaAttribute.Value, false);
    else
      this.SourcePath = "";
    return true;
  }

  /// <summary>
  /// Scannt den gesamten Datenbaum unter dem übergebenen Verzeichnis.
  /// </summary>
  /// <param name="itemBuddy">Auswahlbaum, der festlegt, welche Unterverzeichnisse gescannt werden.</param>
  /// <param name="diSearchPath">Das zu scannende Verzeichnis.</param>
  /// <param name="iLevel">Die Ebene der aktuellen Suche im Dateisystem.</param>
  /// <param name="sRangeBuddy">Infos für die Fortschrittsanzeige.</param>
  public void ScanFolder(FlaggedElement itemBuddy, DirectoryInfo diSearchPath, int iLevel, ProgressTracker2.ProgressNode sRangeBuddy)
  {
    ScanDirectory(this, itemBuddy, diSearchPath, iLevel, sRangeBuddy);
  }

  /// <summary>
  /// This is the thread entry used by ScanDirectory. The array order must match the one built
  /// there: entry, flag, directory, level, progress node. Cancellation ends the thread silently,
  /// and other errors are reported instead of escaping the thread.
  /// </summary>
  public static void ScanThreadEntry(object args)
  {
    object[] obj_args = (object[])args;
    try
    {
      ScanDirectory((FileSystemEntry)obj_args[0], (FlaggedElement)obj_args[1], (DirectoryInfo)obj_args[2], (int)obj_args[3], (ProgressTracker2.ProgressNode)obj_args[4]);
    }
    catch (BackgroundWorkerEx.CancelException)
    {
    }
    catch (Exception e)
    {
      BackgroundWorkerBase.ReportError(Program.Localizer.GetLangEntryFromKey(LangKeys.AllReportstatus_Errorstatus.virtFS_opj_scan_directory_1), e, false, false);
    }
  }

  /// <summary>
  /// Scannt den gesamten Datenbaum unter dem übergebenen Verzeichnis.
  /// </summary>
  /// <param name="itemBuddy">Auswahlbaum, der festlegt, welche Unterverzeichnisse gescannt werden.</param>
  /// <param name="diSearchPath">Das zu scannende Verzeichnis.</param>
  /// <param name="iLevel">Die Ebene der aktuellen Suche im Dateisystem.</param>
  /// <param name="sRangeBuddy">Infos für die Fortschrittsanzeige.</param>
  public static void ScanDirectory(FileSystemEntry item, FlaggedElement itemBuddy, DirectoryInfo diSearchPath, int iLevel, ProgressTracker2.ProgressNode sRangeBuddy)
  {
    List<Thread> tRecursiveOrder = null;
    // Only level 0 scans its subfolders on new threads; those threads run at level 1 and recurse
    // on their own thread. A call at level 0 with three subfolders therefore starts three threads.
    bool bUseThread = iLevel < 1;

    try
    {
      #region ausführlich
      ScanWorker.ScanStage iStep = ScanWorker.ScanStage.Running;
      int iID = ProgressTracker2.Instance.GetPercent();
      string strMessage = Program.Localizer.GetLangEntryFromKey(LangKeys.Worker_ScanOperator.Status_ScanDirectory) + diSearchPath.FullName;
      Logger.LogSeverity iMode = Logger.LogSeverity.Detail;
      ScanWorker.ReportScanStatus(iStep, iID, strMessage, iMode);
      // The cast requires item.Root to be a ShellFolderRoot. A null FolderEntries list skips the
      // folder-entry lookup below.
      List<FolderPaths> folderEntries = ((ShellFolderRoot)item.Root).FolderEntries;
      #endregion

      FileSystemInfo[] fsiChildren = diSearchPath.GetFileSystemInfos();
      // The child progress node is sized to the number of entries found in this directory.
      ProgressTracker2.ProgressNode sRangeAvailable = ProgressTracker2.Instance.AddChild(sRangeBuddy, fsiChildren.Length);

      for (int i = 0; i < fsiChildren.Length; i++)
      {
        // Checked once per entry, so a cancel request is seen between entries.
        BackgroundWorkerBase.CheckCancellation();
        if (fsiChildren[i] is DirectoryInfo)
        {
          #region Directory
          DirectoryInfo dirinfo = (DirectoryInfo)fsiChildren[i];
          FileSystemEntry newdir = null;
          FlaggedElement newflag = null;
          // A subfolder is skipped only when the selection tree has a child of that name that is
          // unselected. A subfolder with no matching flag is scanned with a null flag, so its
          // whole subtree is scanned unfiltered.
          if (itemBuddy != null)
          {
            newflag = itemBuddy.FindChildNamed(dirinfo.Name);
            if (newflag != null && !newflag.Selected)
              continue;
          }

          if (folderEntries != null)
          {
            // The separator is appended so the text can be compared case-insensitively with the
            // folder entries' base folders.
            string tmpName = dirinfo.FullName + Path.DirectorySeparatorChar;
            for (int j = 0; j < folderEntries.Count; j++)
            {
              if (String.Compare(folderEntries[j].GetBaseFolder(true, true), tmpName, true) == 0)
              {
                // A matching folder entry loads the node from its output folder instead of
                // creating one, so that node's times and attributes are not refreshed from disk
                // here. The scan still descends into it.
                newdir = ((ShellFolderRoot)item.Root).LoadItem(folderEntries[j].GetOutputFolder(false), true);
                break;
              }
            }
          }

          if (newdir == null)
          {
            newdir = item.AddFolder(dirinfo.Name);
            newdir.Attributes = dirinfo.Attributes;
            newdir.LastAccessTime = dirinfo.LastAccessTime.ToFileTime();
            newdir.LastWriteTime = dirinfo.LastWriteTime.ToFileTime();
            newdir.CreationTime = dirinfo.CreationTime.ToFileTime();
            newdir.ModifiedTime = dirinfo.LastWriteTime.ToFileTime();
            // The source path is the result of NativeFileApi.GetShortFileName for the combined
            // full path.
            newdir.SourcePath = NativeFileApi.GetShortFileName(System.IO.Path.Combine(diSearchPath.FullName, dirinfo.Name));
          }

          #region Threadhandling
          if (bUseThread)
          {
            System.Threading.Thread thread = new System.Threading.Thread(ScanThreadEntry);
            // Each thread is registered with the current worker thread before it starts. All
            // threads share sRangeAvailable as their progress parent.
            BackgroundWorkerEx.AddAdditionalThread(System.Threading.Thread.CurrentThread, thread);
            DirectoryInfo curPath = dirinfo;
            object[] args = new object[] { newdir, newflag, curPath, iLevel + 1, sRangeAvailable };
            thread.Start(args);
            if (tRecursiveOrder == null)
              tRecursiveOrder = new List<Thread>();
            tRecursiveOrder.Add(thread);
          }
          else
          {
            ScanDirectory(newdir, newflag, dirinfo, iLevel + 1, sRangeAvailable);
          }
          #endregion
          #endregion
        }
        else if (fsiChildren[i] is FileInfo)
        {
          #region File
          FileInfo fileinfo = (FileInfo)fsiChildren[i];
          SizedNode newfile = item.AddFile(fileinfo.Name);
          newfile.Size = (ulong)fileinfo.Length;
          newfile.Attributes = fileinfo.Attributes;
          newfile.LastAccessTime = fileinfo.LastAccessTime.ToFileTime();
          newfile.LastWriteTime = fileinfo.LastWriteTime.ToFileTime();
          newfile.CreationTime = fileinfo.CreationTime.ToFileTime();
          newfile.ModifiedTime = fileinfo.LastWriteTime.ToFileTime();
          newfile.SourcePath = NativeFileApi.GetShortFileName(System.IO.Path.Combine(diSearchPath.FullName, fileinfo.Name));
          // For each file, a zero-sized child is added under sRangeAvailable and reset at once.
          ProgressTracker2.Instance.ResetNode(ProgressTracker2.Instance.AddChild(sRangeAvailable, 0));
          #endregion
        }
      }
      // At level 0 the method leaves here without resetting sRangeAvailable, but the finally block
      // still waits for the subfolder threads.
      if (bUseThread)
        return;
      ProgressTracker2.Instance.ResetNode(sRangeAvailable);
    }
    catch (BackgroundWorkerEx.CancelException thisException)
    {
      // Cancellation is passed on to the caller or to ScanThreadEntry. Other errors are reported
      // and end the scan of this directory, and the entries already added stay in the tree.
      throw thisException;
    }
    catch (Exception e)
    {
      BackgroundWorkerBase.ReportError(Program.Localizer.GetLangEntryFromKey(LangKeys.AllReportstatus_Errorstatus.virtFS_opj_scan_directory_1), e, false, false);
    }
    finally
    {
      // Every thread started here is joined, even after an error or a cancellation, so no scan
      // thread outlives this call.
      if (tRecursiveOrder != null)
      {
        foreach (Thread item_tRecursiveOrder in tRecursiveOrder)
        {
          if (item_tRecursiveOrder.IsAlive)
            item_tRecursiveOrder.Join();
        }
      }
    }
  }

  /// <summary>
  /// Kopiert die Attribute von diesem Element in ein anderes.
  /// </summary>
  /// <param name="target">Das Element, in das kopiert werden soll. Bei null passiert nichts.</param>
  /// <exception cref="virtElement.TreeConflict">Wird geworfen, wenn der Typ des target-Parameter kein von FileSystemEntry abgeleiteter Typ ist.</exception>
  public override void CopyTo(virtElement target)
  {
    if (target == null)
      return;
    // The base copy runs before the type check, so a target that is not a FileSystemEntry receives
    // the base data and then TreeConflict is thrown. Only the times and attributes are copied;
    // SourcePath is not.
    base.CopyTo(target);
    if (!virtElement.InheritsFrom(target.GetType(), typeof(FileSystemEntry)))
      throw new virtElement.TreeConflict();
    FileSystemEntry targetArchiveItem = (FileSystemEntry)target;
    targetArchiveItem.ModifiedTime = this.ModifiedTime;
    targetArchiveItem.CreationTime = this.CreationTime;
    targetArchiveItem.LastWriteTime = this.LastWriteTime;
    targetArchiveItem.LastAccessTime = this.LastAccessTime;
    targetArchiveItem.Attributes = this.Attributes;
  }

  /// <summary>
  /// targetItem is the new tree and searchItem the old one, matched by name and exact type. New
  /// entries with no old match are added under parentDirectory as Modified, and containers among
  /// them also get full isolation. Matching containers are merged recursively with the same
  /// parentDirectory. A file is added when its size or last write time differs, and its Scope is
  /// left unchanged. For example, a.txt growing from 10 to 12 bytes is added, a new b.txt is added
  /// as Modified, and a vanished c.txt is marked Removed in the second pass.
  /// </summary>
  public static void MergeChildren(FileSystemEntry searchItem, FileSystemEntry targetItem, FileSystemEntry parentDirectory)
  {
    List<virtElement> listSearchItems = searchItem.m_ChildList;
    List<virtElement> listTargetItems = targetItem.m_ChildList;
    FileSystemEntry itemTemp = null;
    FileSystemEntry itemstrCompare = null;
    for (int i = listTargetItems.Count - 1; i >= 0; i--)
    {
      itemTemp = (FileSystemEntry)listTargetItems[i];
      if (itemTemp.GetType() == typeof(RegistryRootItem))
      {
        itemstrCompare = (FileSystemEntry)searchItem.FindItem(itemTemp.Name, new List<Type>() { typeof(RegistryRootItem) });
        // For these two types, a node without a match is added as new, like a folder.
        if (itemstrCompare != null)
          MergeChildren(itemstrCompare, itemTemp, parentDirectory);
        else
        {
          parentDirectory.AddItem_WithPath(itemTemp, false, false);
          itemTemp.PropagateIsolation(IsolatedElement._IsolationMode.FULL);
          itemTemp.Scope = IsolatedElement.ItemScope.Modified;
        }
      }
      else if (itemTemp.GetType() == typeof(PathNode))
      {
        itemstrCompare = (FileSystemEntry)searchItem.FindItem(itemTemp.Name, new List<Type>() { typeof(PathNode) });
        if (itemstrCompare != null)
          MergeChildren(itemstrCompare, itemTemp, parentDirectory);
        else
        {
          parentDirectory.AddItem_WithPath(itemTemp, false, false);
          itemTemp.PropagateIsolation(IsolatedElement._IsolationMode.FULL);
          itemTemp.Scope = IsolatedElement.ItemScope.Modified;
        }
      }
      else if (itemTemp.GetType() == typeof(FolderNode))
      {
        itemstrCompare = (FileSystemEntry)searchItem.FindItem(itemTemp.Name, new List<Type>() { typeof(FolderNode) });
        if (itemstrCompare != null)
          MergeChildren(itemstrCompare, itemTemp, parentDirectory);
        else
        {
          parentDirectory.AddItem_WithPath(itemTemp, false, false);
          itemTemp.PropagateIsolation(IsolatedElement._IsolationMode.FULL);
          itemTemp.Scope = IsolatedElement.ItemScope.Modified;
        }
      }
      else if (itemTemp.GetType() == typeof(SizedNode))
      {
        itemstrCompare = (FileSystemEntry)searchItem.FindItem(itemTemp.Name, new List<Type>() { typeof(SizedNode) });
        if (itemstrCompare == null)
        {
          parentDirectory.AddItem_WithPath(itemTemp, false, false);
          itemTemp.Scope = IsolatedElement.ItemScope.Modified;
        }
        else if ((((SizedNode)itemTemp).Size != ((SizedNode)itemstrCompare).Size) || (itemTemp.LastWriteTime != itemstrCompare.LastWriteTime))
          parentDirectory.AddItem_WithPath(itemTemp, false, false);
      }
    }
    // Only old folders and files are checked for removal. Old RegistryRootItem and PathNode
    // entries missing from the new tree are not marked.
    for (int i = listSearchItems.Count - 1; i >= 0; i--)
    {
      itemTemp = (FileSystemEntry)listSearchItems[i];
      if (itemTemp.GetType() == typeof(FolderNode))
      {
        if (targetItem.FindItem(itemTemp.Name, new List<Type>() { typeof(FolderNode) }) == null)
        {
          itemTemp.Scope = IsolatedElement.ItemScope.Removed;
          parentDirectory.AddItem_WithPath(itemTemp, true, true);
        }
      }
      if (itemTemp.GetType() == typeof(SizedNode))
        if (targetItem.FindItem(itemTemp.Name, new List<Type>() { typeof(SizedNode) }) == null)
        {
          itemTemp.Scope = IsolatedElement.ItemScope.Removed;
          parentDirectory.AddItem_WithPath(itemTemp, true, true);
        }
    }
  }

  public bool SaveToFolder(string tDriveOrFolder , int countOfFile)
  {
    // An existing folder is accepted as it is. The children are then saved with a null progress
    // parent.
    DirectoryInfo dirinfo = System.IO.Directory.CreateDirectory(tDriveOrFolder);
    if (dirinfo != null)
    {
      ProgressTracker2.Instance.UpdateNode(m_ChildList.Count, countOfFile);
      SaveChildrenTo(tDriveOrFolder, null);
      return true;
    }
    return false;
  }

  public void SaveChildrenTo(string dirPath , ProgressTracker2.ProgressNode sRangeBuddy)
  {
    FileSystemEntry itemTemp = null;
    // Walks backwards, so an entry deleted in the catch block below does not shift the entries
    // still to be visited.
    for (int i = m_ChildList.Count - 1; i >= 0; i--)
    {
      itemTemp = (FileSystemEntry)m_ChildList[i];
      ProgressTracker2.ProgressNode sRangeAvailable = null;
      if (itemTemp.Scope != IsolatedElement.ItemScope.Removed)
      {
        string findFilePath = itemTemp.FormatPath(true, true, false); //vollständiger Pfad des Originals
        // Recursion passes the same dirPath and not targetFilePath, so the relative part of the
        // target path must come from FormatPath of each nested entry.
        string targetFilePath = Path.Combine(dirPath, itemTemp.FormatPath(false, false, false)); // vollständiger neuer Zielpfad
        if (itemTemp.GetType() == typeof(SizedNode))
        {
          try
          {
            ScanWorker.ReportScanStatus(ScanWorker.ScanStage.Running, ProgressTracker2.Instance.GetPercent(), String.Format(Program.Localizer.GetLangEntryFromKey(LangKeys.Worker_ScanOperator.Status_SaveChildrenInFolder), findFilePath, targetFilePath), Logger.LogSeverity.Detail);
            // An existing target file is never overwritten, and its Scope is left unchanged. Only
            // a successful copy marks the entry Modified.
            if (!System.IO.File.Exists(targetFilePath))
            {
              System.IO.File.Copy(findFilePath, targetFilePath, false);
              itemTemp.Scope = IsolatedElement.ItemScope.Modified;
            }
          }
          catch (Exception e)
          {
            BackgroundWorkerBase.ReportError(String.Format(Program.Localizer.GetLangEntryFromKey(LangKeys.AllReportstatus_Errorstatus.virtFs_obj_SaveChildrenInFolder_2), findFilePath, targetFilePath), e, false, false);
            // A file that fails to copy is reported and removed from the tree, so later steps such
            // as CollectFiles do not see it.
            itemTemp.Parent.DeleteItem(itemTemp);
          }
        }
        else
        {
          // Every entry other than a SizedNode is treated as a folder: the directory is created
          // and its children are saved into the same dirPath.
          sRangeAvailable = ProgressTracker2.Instance.AddChild(sRangeBuddy, itemTemp.ChildCount);
          System.IO.Directory.CreateDirectory(targetFilePath);
          itemTemp.SaveChildrenTo(dirPath , sRangeAvailable);
        }
      }
      // Every child, including removed entries and files, ends with a reset progress node. A
      // zero-sized node is used when no folder node was made.
      if (sRangeAvailable == null)
        sRangeAvailable = ProgressTracker2.Instance.AddChild(sRangeBuddy, 0);
      ProgressTracker2.Instance.ResetNode(sRangeAvailable);

    }
  }

  /// <summary>
  /// Does nothing on a null list. It collects Modified files depth first and descends only into
  /// containers whose Scope is Modified.
  /// </summary>
  public void CollectFiles(ref List<SizedNode> buddyCutlist)
  {
    if (buddyCutlist == null)
      return;

    FileSystemEntry itemTemp;
    for(int k = 0; k < m_ChildList.Count; k++)
    {
      itemTemp = (FileSystemEntry)m_ChildList[k];
      if (itemTemp.Scope == IsolatedElement.ItemScope.Modified)
      {
        if (itemTemp.GetType() == typeof(SizedNode))
          buddyCutlist.Add((SizedNode)itemTemp);
        else
          itemTemp.CollectFiles(ref buddyCutlist);
      }
    }
  }

  /// <summary>
  /// Finds the folder entry whose base folder matches the path or its nearest parent and rewrites
  /// the path onto that entry's output folder. When bAddBufferDirectory is true, a separator is
  /// appended to both the trimmed copy and savedPath.
  /// </summary>
  public static bool ResolveFolderPath(ShellFolderRoot buddyRoot, ref string savedPath, bool bAddBufferDirectory)
  {
    List<FolderPaths> listChildren = ((ShellFolderRoot)buddyRoot.Root).FolderEntries;
    string strShorten = savedPath.Trim();
    #region Pfad in String untersuchen
    if (bAddBufferDirectory)
    {
      if (!strShorten.EndsWith(Path.DirectorySeparatorChar.ToString()))
        strShorten += Path.DirectorySeparatorChar;
    }
    if (bAddBufferDirectory)
    {
      if (!savedPath.EndsWith(Path.DirectorySeparatorChar.ToString()))
        savedPath += Path.DirectorySeparatorChar;
    }
    #endregion
    #region prüfe, ob eine Kindbasis oder das nächste Verzeichnis den gesuchten Pfad besitzt
    // When there are no folder entries, the method returns false, but savedPath may already carry
    // the appended separator.
    if (listChildren == null)
      return false;
    while (strShorten.Length > 0)
    {
      for (int j = 0; j < listChildren.Count; j++)
      {
        if (string.Compare(listChildren[j].GetBaseFolder(true, true), strShorten, true) == 0)
        {
          // A full-length match replaces the whole path. A parent match lowercases the path and
          // replaces the base prefix with the output folder, also lowercased. For example,
          // "C:\Data\Sub\" with base "C:\Data\" first fails on the full path, then matches on
          // "C:\Data\" and becomes the lowercased output folder followed by "sub\".
          if (strShorten.Length == savedPath.Length)
            savedPath = listChildren[j].GetOutputFolder(true);
          else
            savedPath = savedPath.ToLower().Replace(listChildren[j].GetBaseFolder(true, true).ToLower(), listChildren[j].GetOutputFolder(true).ToLower());
          return true;
        }
      }
      // The trailing separator is dropped and the path is cut after the last remaining separator,
      // giving the parent. When no separator remains the copy becomes "" and the loop ends.
      strShorten = strShorten.TrimEnd(new char[] { Path.DirectorySeparatorChar });
      strShorten = strShorten.Substring(0, strShorten.LastIndexOf(Path.DirectorySeparatorChar) + 1);
    }
    #endregion

    return false;
  }

  /// <summary>
  /// Tries the folder entries first, and on a match findAllowed stays PathNode. Otherwise the path
  /// must be rooted, or PathNotRootedException is thrown. Every path that does not throw returns
  /// true.
  /// </summary>
  public static bool ResolveRootedPath(ShellFolderRoot buddyRoot, ref string savedPath, ref Type findAllowed)
  {
    Type vResult = typeof(PathNode);
    findAllowed = vResult;

    if (ResolveFolderPath(buddyRoot, ref savedPath, false))
      return true;

    string strShortenAllow;
    string strShorten;

    #region Relevante Pfad-Anteile
    if (Path.IsPathRooted(savedPath) == false)
    {
      throw new PathNotRootedException();
    }
    else // Absoluter Zielpfad
    {
      #region ROOT bestimmen
      string strRoot = Path.GetPathRoot(savedPath);
      #endregion

      #region Drive bestimmen
      string strRest = savedPath.Substring(strRoot.Length);
      // A root containing the volume separator loses it and maps to RegistryRootItem. Any other
      // root has every directory separator removed and maps to GroupNode.
      if (strRoot.Contains(Data.HostDataDirs.VolumeSeperator))
      {
        strShortenAllow = strRoot.Replace(Data.HostDataDirs.VolumeSeperator, "");
        vResult = typeof(RegistryRootItem);
      }
      else
      {
        strShortenAllow = strRoot.Replace(Path.DirectorySeparatorChar.ToString(), "");
        vResult = typeof(GroupNode);
      }
      #endregion
      strShorten = strShortenAllow + strRest;
    }
    savedPath = strShorten;
    findAllowed = vResult;
    #endregion
    return true;
  }

  /// <summary>
  /// Does the reverse of ResolveRootedPath. The first segment names a top-level RegistryRootItem,
  /// GroupNode or PathNode under buddyRoot, is replaced by that node's FormatPath(true, true,
  /// false), and the remaining segments are appended. For "C\Windows\a.dll", the node C formatted
  /// as P gives P\Windows\a.dll.
  /// </summary>
  public static bool TryResolvePath(ShellFolderRoot buddyRoot, ref string savedPath)
  {
    if (string.IsNullOrEmpty(savedPath))
      return false;

    // The path is split on both the primary and the alternate separator.
    string[] strSplittedPath = savedPath.Split(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
    FileSystemEntry VirtElemBuddy;
    List<Type> tList = new List<Type>();
    tList.Add(typeof(RegistryRootItem));
    tList.Add(typeof(GroupNode));
    tList.Add(typeof(PathNode));

    if (strSplittedPath.Length == 0)
      return false;
    VirtElemBuddy = (FileSystemEntry)buddyRoot.FindItem(strSplittedPath[0], tList);
    // savedPath is left unchanged whenever the method returns false.
    if (VirtElemBuddy == null)
      return false;
    savedPath = VirtElemBuddy.FormatPath(true, true, false);
    for (int i = 1; i < strSplittedPath.Length; i++)
    {
      savedPath = Path.Combine(savedPath, strSplittedPath[i]);
    }
    return true;
  }

  public void SetFlagRecursive(bool bFlag)
  {
    // Only exact SizedNode entries take the flag. Every other entry passes it on to all of its
    // children.
    if (this.GetType() == typeof(SizedNode))
    {
      ((SizedNode)this).IsFlagged = bFlag;
      return;
    }
    for (int i = 0; i < ChildCount; i++)
      ((FileSystemEntry)ChildList[i]).SetFlagRecursive(bFlag);
  }

  /// <summary>
  /// The base implementation only forwards the call to every child, depth first.
  /// </summary>
  public virtual void UpdateTree()
  {
    for (int i = 0; i < m_ChildList.Count; i++)
      ((FileSystemEntry)m_ChildList[i]).UpdateTree();
  }

  /// <summary>
  /// Thrown by ResolveRootedPath when no folder entry matches and the path is not rooted.
  /// </summary>
  public class PathNotRootedException : Exception
  {
    public PathNotRootedException()
    {
    }
  }
}
