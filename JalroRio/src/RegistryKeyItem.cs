using System;
using System.Collections.Generic;
using System.Windows.Forms;

using System.Xml;
using Vestris.ResourceLib;
using System.Threading;
using Microsoft.Win32;

using EvaControls;
using JalroRio;
using JalroRio.EvaLang;

internal class RegistryKeyItem : RegistryContainer
{
	static List<Type> validTypes;

	// Constructor
	public RegistryKeyItem() : base()
	{
	}

	static RegistryKeyItem()
	{
		List<Type> list = new List<Type>();
		list.Add(typeof(RegistryKeyItem));
		list.Add(typeof(RegistryValueElement));
		RegistryKeyItem.validTypes = list;
	}

	public override bool ValidAddTypes(Type typ)
	{
		return RegistryKeyItem.validTypes.Contains(typ);
	}

	// --- virtElement
	public override string GetFullPath()
	{
		string path = string.Empty;
		if(Parent != null)
			path = ((RegistryContainer)Parent).GetFullPath();

		if(!string.IsNullOrEmpty(path))
			path = path + StringTable.een(37462) + Name;
		else
			path = Name;

		return path;
	}

	// --- virtElement    
	public override virtElement CloneItem(bool Clone_Childs)
	{
		RegistryKeyItem vst = new RegistryKeyItem();
		CopyTo(vst);

		if (Clone_Childs)
			this.CloneChilds(vst);

		return vst;
	}

	// --- virtTree    
	public override XmlElement CreateXml(XmlElement parent)
	{
		XmlElement xd = base.CreateXml(parent);

		xd.SetAttribute(StringTable.een(48904), StringTable.een(48332));
		return xd;
	}

	/// <summary>
	/// Scans values and subkeys from rk into this item; depth 0 starts threads for direct subkeys
	/// and deeper levels recurse on the calling thread.
	/// </summary>
	public void ScanKey(RegistryKey rk, FlaggedElement selection, int depth, ProgressTracker2.ProgressNode progress)
	{
		ScanKeyRecursive(this, rk, selection, depth, progress);
	}

	public static void ScanKeyThread(object sender)
	{
		object[] objectArray = (object[])sender;
		try
		{
			ScanKeyRecursive((RegistryKeyItem)objectArray[0], (RegistryKey)objectArray[1], (FlaggedElement)objectArray[2], (int)objectArray[3], (ProgressTracker2.ProgressNode)objectArray[4]);
		}
		catch (BackgroundWorkerEx.CancelException)
		{
		}
		catch (Exception exc)
		{
			BackgroundWorkerBase.ReportError(Program.Localizer.Translate(LangKeys.AllReportstatus_Errorstatus.virtReg_node_scan_RegSubkeys_1), exc, false, false);
		}
	}

	public static void ScanKeyRecursive(RegistryKeyItem item, RegistryKey rk, FlaggedElement selection, int depth, ProgressTracker2.ProgressNode progress)
	{
		List<Thread> evaAdditionalThreads = null;
		// Only the top level fans out into threads, which caps the thread count at the number of
		// direct subkeys.
		bool useThreads = depth < 1;

		try
		{
			try
			{
				ScanWorker.ReportScanStatus(ScanWorker.ScanStage.Registry, ProgressTracker2.Instance.GetPercent(), Program.Localizer.Translate(LangKeys.StatusForm.Status_ScanRegistryKey) + rk.Name, Logger.LogSeverity.Info);

				string[] valueNames = rk.GetValueNames();
				for (int i = 0; i < valueNames.Length; i++)
				{
					RegistryValueElement valueItem = item.GetOrAddValue(valueNames[i]);
					valueItem.ValueKind = rk.GetValueKind(valueNames[i]);
					valueItem.Value2 = rk.GetValue(valueNames[i]);
				}

				string[] subKeys = rk.GetSubKeyNames();
				ProgressTracker2.ProgressNode subProgress = ProgressTracker2.Instance.AddChild(progress, subKeys.Length);
				for (int num = 0; num < subKeys.Length; num++)
				{
					BackgroundWorkerBase.CheckCancellation();

					// Skips a child whose name matches its parent's for that one key name, so the
					// nested branch is not scanned twice.
					if (string.Equals(subKeys[num], StringTable.een(45439), StringComparison.OrdinalIgnoreCase) &&
						string.Equals(item.Name, StringTable.een(45439), StringComparison.OrdinalIgnoreCase))
						continue;

					FlaggedElement subSelection = null;
					if (selection != null)
					{
						subSelection = selection.FindChildNamed(subKeys[num]);
						// A subkey missing from the selection is still scanned with a null
						// selection; only an entry present and deselected is skipped.
						if (subSelection != null && !subSelection.Selected)
							continue;
					}

					RegistryKeyItem subItem = item.GetOrAddKey(subKeys[num]);
					try
					{
						RegistryKey rk2 = rk.OpenSubKey(subKeys[num]);
						if (useThreads)
						{
							Thread thread = new Thread(new ParameterizedThreadStart(ScanKeyThread));
							BackgroundWorkerEx.AddAdditionalThread(Thread.CurrentThread, thread);
							object[] objArray = new object[5] { subItem, rk2, subSelection, depth + 1, subProgress };
							thread.Start(objArray);
							if (evaAdditionalThreads == null)
								evaAdditionalThreads = new List<Thread>();
							evaAdditionalThreads.Add(thread);
						}
						else
							ScanKeyRecursive(subItem, rk2, subSelection, depth + 1, subProgress);
					}
					catch (BackgroundWorkerEx.CancelException)
					{
						// Cancellation is rethrown so it stops the whole scan; other failures are
						// reported and the next subkey is scanned.
						throw;
					}
					catch (Exception exc)
					{
						BackgroundWorkerBase.ReportError(Program.Localizer.Translate(LangKeys.AllReportstatus_Errorstatus.virtReg_node_scan_RegSubkeys_1), exc, false, false);
					}

					// Threaded subkeys are still running, so their progress node cannot be reset
					// here.
					if (useThreads)
						continue;

					ProgressTracker2.Instance.ResetNode(subProgress);
				}
			}
			catch (BackgroundWorkerEx.CancelException)
			{
				throw;
			}
			catch (Exception exc)
			{
				BackgroundWorkerBase.ReportError(Program.Localizer.Translate(LangKeys.AllReportstatus_Errorstatus.virtReg_node_scan_RegSubkeys_1), exc, false, false);
			}
		}
		finally
		{
			// Joining in finally means the method returns only after every child thread ends, even
			// when it is cancelled or fails.
			if (evaAdditionalThreads != null)
			{
				foreach (Thread thread in evaAdditionalThreads)
				{
					if (thread.IsAlive)
						thread.Join();
				}
			}
			// A subkey opened by this scan is closed once read; Mono's registry reads a key's values
			// again only after its open keys are closed.
			if (depth > 0 && rk != null)
				rk.Close();
		}
	}
}
