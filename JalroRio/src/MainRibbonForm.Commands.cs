/*
 * Handles the main window's ribbon commands as one part of a partial form class. Most handlers
 * pass a click to the panel held in activeView, either after an exact type check or by swapping
 * the content panel through SwitchView. Project commands go through ApplicationController and
 * ProjectFileWorker and then refresh the ribbon state. Isolation handlers set a split button's
 * caption and image and write the chosen mode to the current file item or registry key. A
 * background worker checks for a newer version, and a property grid lets the ribbon's color table
 * be edited, repainted and saved as XML.
 */
using JalroRio;
using EvaLang = JalroRio.EvaLang;
using JalroRio.Properties;
using LicenceServerLibrary;
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Xml.Serialization;

internal partial class MainRibbonForm : RibbonForm
{
	/// <summary>
	/// DoWork handler for the version check. A newer version opens a modal dialog, nothing newer
	/// logs an info line, and any exception from the service call or the version parse is reported
	/// instead of ending the worker.
	/// </summary>
	private void CheckVersionInBackground(object e, DoWorkEventArgs x)
	{
		try
		{
			if (IsNewerVersionOffered())
			{
				// This runs inside the worker's DoWork handler, so the dialog is shown on the
				// window's thread.
				Invoke((MethodInvoker)delegate
				{
					// Invoke is synchronous, so the worker thread waits here until the user closes
					// the dialog.
					NewVersionForm newVersionForm = new NewVersionForm();
					newVersionForm.ShowDialog();
				});
			}
			else
			{
				BackgroundWorkerBase.ReportStatusSimple(Program.Localizer.GetText(EvaLang.LangKeys.MainForm.log_VersionCheck), Logger.LogSeverity.Info);
			}
		}
		catch (Exception ex)
		{
			// Takes in both network failures and a server string that is not a dotted version.
			BackgroundWorkerBase.ReportError(Program.Localizer.GetText(EvaLang.LangKeys.MainForm.msg_error_VersionCheck), ex, false, false);
		}
	}

	/// <summary>
	/// Asks the version service for its latest version and compares it with this program's.
	/// </summary>
	internal static bool IsNewerVersionOffered()
	{
		// A fresh client is built on every check, so nothing is kept between calls.
		ISOAP_LatestVersion isoap_LatestVersion = new ISOAP_LatestVersion(null);
		// Proxy settings are applied before GetLatestVersion so that the request uses them.
		ProxySettings2.ApplyToClient(isoap_LatestVersion);
		string branchSpecificEvaVersionURL = isoap_LatestVersion.GetLatestVersion();
		// Throws if the server string is not a dotted version; the caller turns that into a
		// reported error rather than a crash.
		Version version = new Version(branchSpecificEvaVersionURL);
		return version > Assembly.GetExecutingAssembly().GetName().Version;
	}

	/// <summary>
	/// When the window closes, the session's usage data is uploaded if the user agreed to it.
	/// </summary>
	protected override void OnFormClosed(FormClosedEventArgs e)
	{
		// The upload runs before base.OnFormClosed raises the FormClosed event, so it comes before
		// any subscriber to that event.
		Program.Controller.Workspace.UploadUsageData();
		base.OnFormClosed(e);
	}

	private void ExitClicked(object e, EventArgs x)
	{
		Close();
	}

	private void NewProjectClicked(object e, EventArgs x)
	{
		// Shows OptionsForm modally. Only an OK result re-applies the color scheme for the current
		// language, the localized texts and the ribbon state. Cancel leaves the UI as it was.
		OptionsForm y = new OptionsForm();
		y.ShowDialog();
		if (y.DialogResult == DialogResult.OK)
		{
			ApplyColorScheme(Program.Controller.Language);
			ApplyLocalizedTexts();
			UpdateRibbonState();
		}
	}

	private void HandleProjectAction(object e, EventArgs x)
	{
		// LoadInitialState runs only when the user confirms leaving the current project.
		if (ApplicationController.ConfirmNewProject())
		{
			LoadInitialState();
		}
	}

	private void LoadStartupProject(object e, EventArgs x)
	{
		// After confirmation the Project panel and the home tab are shown before the load starts.
		// The ribbon and isolation buttons are refreshed afterwards so they match what was loaded.
		if (!ApplicationController.ConfirmNewProject())
		{
			return;
		}
		SwitchView(PanelKind.Project);
		ribbon.ActiveTab = homeTab;
		// Passes null instead of a path, unlike OpenRecentProject, which passes the stored path.
		ProjectFileWorker.OpenProjectLoad(null);
		UpdateRibbonState();
		UpdateIsolationButtons();
	}

	private void HideWorkspaceClicked(object e, EventArgs x)
	{
		// Hide and Show differ only in the flag passed to OpenProjectSave.
		ProjectFileWorker.OpenProjectSave(false);
	}

	private void ShowWorkspaceClicked(object e, EventArgs x)
	{
		ProjectFileWorker.OpenProjectSave(true);
	}

	/// <summary>
	/// Runs each time the orb drop-down is about to open and rebuilds the recent list from
	/// settings. Clearing first keeps items from piling up on repeated openings.
	/// </summary>
	private void RefreshRecentItems(object e, CancelEventArgs x)
	{
		RibbonItemCollection items = ribbon.OrbDropDown.RecentItems;
		items.Clear();
		StringCollection times = Program.Settings.RecentProjects;
		// A null setting leaves the list empty. An empty collection gives the same result through
		// the loop.
		if (times != null)
		{
			for (int i = 0; i < Program.Settings.RecentProjects.Count; i++)
			{
				RibbonOrbRecentItem ribbonOrbRecentItem = new RibbonOrbRecentItem(Program.Settings.RecentProjects[i]);
				ribbon.OrbDropDown.RecentItems.Add(ribbonOrbRecentItem);
				// Only the file name is shown, for example a stored path ending in app.proj shows
				// "app.proj", while Tag keeps the full path for the click handler.
				ribbonOrbRecentItem.Text = Path.GetFileName(Program.Settings.RecentProjects[i]);
				ribbonOrbRecentItem.Tag = Program.Settings.RecentProjects[i];
				ribbonOrbRecentItem.Click += new EventHandler(RecentItemClicked);
			}
		}
	}

	private void RecentItemClicked(object e, EventArgs x)
	{
		// The sender is the recent item itself, and its Tag holds the full path set in
		// RefreshRecentItems.
		RibbonOrbRecentItem ribbonOrbRecentItem = (RibbonOrbRecentItem)e;
		OpenRecentProject((string)ribbonOrbRecentItem.Tag);
	}

	internal void OpenRecentProject(string e)
	{
		// The question is asked only when some project state is active. Any answer but Yes leaves
		// the current project untouched.
		if (Program.Controller.CurrentProjectState != ApplicationController.ProjectState.None)
		{
			MessageDialog dialog = new MessageDialog(Program.Localizer.GetText(EvaLang.LangKeys.MainForm.msg_newProject_title), Program.Localizer.GetText(EvaLang.LangKeys.MainForm.msg_otherProject_text), MessageDialog.IconKind.Question, MessageDialog.ButtonMode.YesNo, false, null);
			dialog.ShowDialog();
			if (dialog.DialogResult != DialogResult.Yes)
			{
				return;
			}
		}
		SwitchView(PanelKind.Project);
		ribbon.ActiveTab = homeTab;
		ProjectFileWorker.OpenProjectLoad(e);
		UpdateRibbonState();
	}

	private void ShowPreferences(object e, EventArgs x)
	{
		AboutBox2 y = new AboutBox2();
		y.ShowDialog(this);
	}

	private void OpenHelpPage(object e, EventArgs x)
	{
		try
		{
			string text = Program.Localizer.GetText(EvaLang.LangKeys.RibbonBar.rib_btn_faq_URL);
			// Any failure to start the URL's handler is discarded, so the user sees no message.
			Process.Start(text);
		}
		catch (Exception)
		{
		}
	}

	private void ShowAbout(object e, EventArgs x)
	{
		try
		{
			// Shows LicenseForm with true. Any exception while building or showing it is
			// discarded.
			LicenseForm licenseForm = new LicenseForm(true);
			licenseForm.ShowDialog();
		}
		catch (Exception)
		{
		}
	}

	private void AddVirtFileClicked(object e, EventArgs x)
	{
		// GetType() == typeof matches the exact runtime type, so a subclass of FileListPanel would
		// not pass. All the add handlers below follow this pattern.
		if (activeView.GetType() == typeof(FileListPanel))
		{
			((FileListPanel)activeView).AddVirtFile();
		}
	}

	private void AddRealFileLocalClicked(object e, EventArgs x)
	{
		if (activeView.GetType() == typeof(FileListPanel))
		{
			((FileListPanel)activeView).AddRealFileLocal();
		}
	}

	private void AddRealFileClicked(object e, EventArgs x)
	{
		if (activeView.GetType() == typeof(FileListPanel))
		{
			((FileListPanel)activeView).AddRealFile();
		}
	}

	private void AddVirtFolderClicked(object e, EventArgs x)
	{
		if (activeView.GetType() == typeof(FileListPanel))
		{
			((FileListPanel)activeView).AddVirtFolder();
		}
	}

	private void AddRealFolderLocalClicked(object e, EventArgs x)
	{
		if (activeView.GetType() == typeof(FileListPanel))
		{
			((FileListPanel)activeView).AddRealFolderLocal();
		}
	}

	private void AddRealFolderClicked(object e, EventArgs x)
	{
		if (activeView.GetType() == typeof(FileListPanel))
		{
			((FileListPanel)activeView).AddRealFolder();
		}
	}

	private void AddVirtVolumeClicked(object e, EventArgs x)
	{
		if (activeView.GetType() == typeof(FileListPanel))
		{
			((FileListPanel)activeView).AddVirtVolume();
		}
	}

	private void AddVirtServerClicked(object e, EventArgs x)
	{
		if (activeView.GetType() == typeof(FileListPanel))
		{
			((FileListPanel)activeView).AddVirtServer();
		}
	}

	private void AddVirtUniFolderClicked(object e, EventArgs x)
	{
		if (activeView.GetType() == typeof(FileListPanel))
		{
			((FileListPanel)activeView).AddVirtUniFolder();
		}
	}

	private void ChangeIsolationMode(object e, EventArgs x)
	{
		Type type = activeView.GetType();
		Type typeFromHandle = typeof(FileListPanel);
		if (type != typeFromHandle)
		{
			return;
		}
		// The sender is compared by reference with the three menu buttons. A sender that matches
		// none of them changes nothing.
		if (e == fullIsolationMenuButton)
		{
			((FileListPanel)activeView).SetIsolationMode(IsolatedElement._IsolationMode.FULL);
		}
		else if (e == onlyElementIsoWriteCopyButton)
		{
			((FileListPanel)activeView).SetIsolationMode(IsolatedElement._IsolationMode.WRITECOPY);
		}
		else if (e == mergedIsolationMenuButton)
		{
			((FileListPanel)activeView).SetIsolationMode(IsolatedElement._IsolationMode.MERGED);
		}
	}

	private void UseMergedIsolation(object e, EventArgs x)
	{
		// Merged mode takes its caption from defaultIsolationButton, while the other two modes use
		// their own buttons.
		fsIsolationButton.Text = defaultIsolationButton.Text;
		fsIsolationButton.Image = Resources.BitmapResource22;
		fsIsolationButton.SmallImage = Resources.BitmapResource22;
		// The button caption changes even when no item is selected. The mode and the Custom
		// profile level are written only when CurrentItem exists.
		if (Program.Controller.ReportBuilder.CurrentItem != null)
		{
			Program.Controller.ReportBuilder.CurrentItem.Isolation = IsolatedElement._IsolationMode.MERGED;
			Program.Controller.Configuration.Profile.Level = IsolationProfile.IsolationLevel.Custom;
		}
	}

	private void UseWriteCopyIsolation(object e, EventArgs x)
	{
		fsIsolationButton.Text = fileIsoWriteCopyButton.Text;
		fsIsolationButton.Image = Resources.BitmapResource29;
		fsIsolationButton.SmallImage = Resources.BitmapResource29;
		if (Program.Controller.ReportBuilder.CurrentItem != null)
		{
			Program.Controller.ReportBuilder.CurrentItem.Isolation = IsolatedElement._IsolationMode.WRITECOPY;
			Program.Controller.Configuration.Profile.Level = IsolationProfile.IsolationLevel.Custom;
		}
	}

	private void UseFullIsolation(object e, EventArgs x)
	{
		fsIsolationButton.Text = fileIsoFullButton.Text;
		fsIsolationButton.Image = Resources.BitmapResource20;
		fsIsolationButton.SmallImage = Resources.BitmapResource20;
		if (Program.Controller.ReportBuilder.CurrentItem != null)
		{
			Program.Controller.ReportBuilder.CurrentItem.Isolation = IsolatedElement._IsolationMode.FULL;
			Program.Controller.Configuration.Profile.Level = IsolationProfile.IsolationLevel.Custom;
		}
	}

	private void AddVirtValueClicked(object e, EventArgs x)
	{
		// Sender and args are passed on so that the panel receives the original click.
		if (activeView.GetType() == typeof(RegistryEditorPanel))
		{
			((RegistryEditorPanel)activeView).AddVirtualValue(e, x);
		}
	}

	private void AddLocalValueClicked(object e, EventArgs x)
	{
		if (activeView.GetType() == typeof(RegistryEditorPanel))
		{
			((RegistryEditorPanel)activeView).AddLocalValue(e, x);
		}
	}

	private void AddRealValueClicked(object e, EventArgs x)
	{
		if (activeView.GetType() == typeof(RegistryEditorPanel))
		{
			((RegistryEditorPanel)activeView).AddRealValue(e, x);
		}
	}

	private void AddVirtKeyClicked(object e, EventArgs x)
	{
		if (activeView.GetType() == typeof(RegistryEditorPanel))
		{
			((RegistryEditorPanel)activeView).AddVirtualKey(e, x);
		}
	}

	private void AddRealKeyFromFileClicked(object e, EventArgs x)
	{
		if (activeView.GetType() == typeof(RegistryEditorPanel))
		{
			((RegistryEditorPanel)activeView).AddRealKeyFromFile(e, x);
		}
	}

	private void AddRealKeyClicked(object e, EventArgs x)
	{
		if (activeView.GetType() == typeof(RegistryEditorPanel))
		{
			((RegistryEditorPanel)activeView).AddRealKey(e, x);
		}
	}

	private void ChangeKeyIsolationMode(object e, EventArgs x)
	{
		Type type = activeView.GetType();
		Type typeFromHandle = typeof(RegistryEditorPanel);
		if (type != typeFromHandle)
		{
			return;
		}
		// The same routing by sender as ChangeIsolationMode, but for registry keys, through
		// separate setter methods.
		if (e == oneElementIsoFullButton)
		{
			((RegistryEditorPanel)activeView).SetIsolationFull();
		}
		else if (e == oneElementIsoWriteCopyButton)
		{
			((RegistryEditorPanel)activeView).SetIsolationWriteCopy();
		}
		else if (e == oneElementIsoMergeButton)
		{
			((RegistryEditorPanel)activeView).SetIsolationMerged();
		}
	}

	private void UseSecondaryFullIsolation(object e, EventArgs x)
	{
		regIsolationButton.Text = regIsoFullButton.Text;
		regIsolationButton.Image = Resources.BitmapResource20;
		regIsolationButton.SmallImage = Resources.BitmapResource20;
		// Same flow as the file isolation handlers, but applied to ReportPrinter's CurrentKey and
		// the regIsolationButton.
		if (Program.Controller.ReportPrinter.CurrentKey != null)
		{
			Program.Controller.ReportPrinter.CurrentKey.Isolation = IsolatedElement._IsolationMode.FULL;
			Program.Controller.Configuration.Profile.Level = IsolationProfile.IsolationLevel.Custom;
		}
	}

	private void UseSecondaryWriteCopy(object e, EventArgs x)
	{
		regIsolationButton.Text = regIsoWriteCopyButton.Text;
		regIsolationButton.Image = Resources.BitmapResource29;
		regIsolationButton.SmallImage = Resources.BitmapResource29;
		if (Program.Controller.ReportPrinter.CurrentKey != null)
		{
			Program.Controller.ReportPrinter.CurrentKey.Isolation = IsolatedElement._IsolationMode.WRITECOPY;
			Program.Controller.Configuration.Profile.Level = IsolationProfile.IsolationLevel.Custom;
		}
	}

	private void UseSecondaryMerged(object e, EventArgs x)
	{
		regIsolationButton.Text = regIsoMergeButton.Text;
		regIsolationButton.Image = Resources.BitmapResource22;
		regIsolationButton.SmallImage = Resources.BitmapResource22;
		if (Program.Controller.ReportPrinter.CurrentKey != null)
		{
			Program.Controller.ReportPrinter.CurrentKey.Isolation = IsolatedElement._IsolationMode.MERGED;
			Program.Controller.Configuration.Profile.Level = IsolationProfile.IsolationLevel.Custom;
		}
	}

	/// <summary>
	/// Handles FormClosed of a WizardForm shown in contentPanel. The previous view is put back and
	/// filled, and the wizard is detached and disposed. This requires the sender to be a
	/// WizardForm.
	/// </summary>
	private void ClearViewPanel(object e, FormClosedEventArgs x)
	{
		contentPanel.Controls.Clear();
		contentPanel.Controls.Add(activeView);
		if (activeView != null)
		{
			activeView.Dock = DockStyle.Fill;
		}
		((WizardForm)e).Parent = null;
		((WizardForm)e).Dispose();
		UpdateRibbonState();
	}

	private void ShowPropertyGrid(object e, EventArgs x)
	{
		// No editor panel is active while the grid is shown, so the file system and registry add
		// commands, which check activeView's type, do nothing. The predefined key handlers cast
		// without that check.
		activeView = null;
		contentPanel.Controls.Clear();
		PropertyGrid propertyGrid = new PropertyGrid();
		contentPanel.Controls.Add(propertyGrid);
		propertyGrid.Dock = DockStyle.Fill;
		// Requires the ribbon renderer to be a RibbonProfessionalRenderer. The grid edits that
		// renderer's live ColorTable object.
		propertyGrid.SelectedObject = (ribbon.Renderer as RibbonProfessionalRenderer).ColorTable;
	}

	private void SaveColorTable(object e, EventArgs x)
	{
		XmlSerializer xmlSerializer = new XmlSerializer(typeof(RibbonProfesionalRendererColorTable));
		// FileMode.Create overwrites an existing file at the path taken from StringTable.
		Stream stream = new FileStream(StringTable.Get(47936), FileMode.Create);
		// Serializes the same ColorTable instance that the property grid edits, so unsaved grid
		// changes are included.
		xmlSerializer.Serialize(stream, (ribbon.Renderer as RibbonProfessionalRenderer).ColorTable);
		stream.Close();
	}

	private void RefreshPropertyGrid(object e, EventArgs x)
	{
		// Repaints the ribbon so color edits show. The grid is refreshed only when
		// ShowPropertyGrid's layout is in place, that is, when the first control is exactly a
		// PropertyGrid.
		ribbon.Refresh();
		if (contentPanel.Controls.Count > 0 && contentPanel.Controls[0].GetType() == typeof(PropertyGrid))
		{
			((PropertyGrid)contentPanel.Controls[0]).Refresh();
		}
	}

	private void ShowEntryPointView(object e, EventArgs x)
	{
		// Each Show handler only picks a PanelKind, and the pairing comes from these lines alone.
		// For example, ShowInterfaceView selects Expiration.
		SwitchView(PanelKind.General);
	}

	private void ShowSandboxSettingsView(object e, EventArgs x)
	{
		SwitchView(PanelKind.Startup);
	}

	private void ShowIsoProfilesView(object e, EventArgs x)
	{
		SwitchView(PanelKind.Security);
	}

	private void ShowInterfaceView(object e, EventArgs x)
	{
		SwitchView(PanelKind.Expiration);
	}

	private void ShowLogVersionView(object e, EventArgs x)
	{
		SwitchView(PanelKind.Output);
	}

	private void ShowAppProtectionView(object e, EventArgs x)
	{
		SwitchView(PanelKind.Build);
	}

	/// <summary>
	/// These handlers require activeView to be a RegistryEditorPanel. Any other panel makes the
	/// cast throw.
	/// </summary>
	private void AddPredefinedKey1Clicked(object e, EventArgs x)
	{
		((RegistryEditorPanel)activeView).OnAddPredefinedKey1Click(e, x);
	}

	private void AddPredefinedKey2Clicked(object e, EventArgs x)
	{
		((RegistryEditorPanel)activeView).OnAddPredefinedKey2Click(e, x);
	}

	private void AddPredefinedKey3Clicked(object e, EventArgs x)
	{
		((RegistryEditorPanel)activeView).OnAddPredefinedKey3Click(e, x);
	}

	private void AddPredefinedKey4Clicked(object e, EventArgs x)
	{
		((RegistryEditorPanel)activeView).OnAddPredefinedKey4Click(e, x);
	}

	private void AddPredefinedKey5Clicked(object e, EventArgs x)
	{
		((RegistryEditorPanel)activeView).OnAddPredefinedKey5Click(e, x);
	}

	private void AddPredefinedKey6Clicked(object e, EventArgs x)
	{
		((RegistryEditorPanel)activeView).OnAddPredefinedKey6Click(e, x);
	}

	private void AddPredefinedKey7Clicked(object e, EventArgs x)
	{
		((RegistryEditorPanel)activeView).OnAddPredefinedKey7Click(e, x);
	}

	private void ShowConvertAppToProjView(object e, EventArgs x)
	{
		SwitchView(PanelKind.Advanced);
	}

	private void ShowPanelThirteen(object e, EventArgs x)
	{
		SwitchView(PanelKind.Summary);
	}

	protected override void Dispose(bool disposing)
	{
		// When disposing is false, only the base class runs, so the designer components are
		// released only on an explicit Dispose.
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}
}
