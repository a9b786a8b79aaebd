/*
 * ApplicationController holds the program's shared session state and exposes it through
 * properties: the scan document, command-line preferences, the EvaDataSet, the file, registry and
 * application helpers, the logger and the usage reporter. The constructor normalises the stored
 * language, builds the data set and calls ResetSession, which rebuilds the per-session helpers and
 * can be called again later to start over. ConfirmLicense runs the language, agreement and
 * licence-version dialogs, returns false on a decline, and must run before LicensedVersion or
 * LicenseChecker are read. Log text flows from LogMessage through RaiseLogMessage to
 * LogMessageRaised subscribers, and LogError also writes to the Logger and can show a dialog. The
 * static helpers are UI and string utilities, and some of them read Program.Controller, so that
 * instance must exist first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using JalroRio;
using JalroRio.EvaLang;
using System.Data;
using System.Drawing;
using System.Linq;
using LicenceServerLibrary;

class ApplicationController
{
	
	/// <summary>
	/// No member has the value 0, so default(LanguageOption) matches no named option; ApplyLanguage
	/// treats it like Default.
	/// </summary>
	public enum LanguageOption
	{
		Default = 1,
		Alternate = 2,
		// The theme list offers these two; it selects the item whose value equals Language, which
		// only ever returns Default or Alternate.
		German = Default,
		English = Alternate
	}
	
	/// <summary>
	/// Aliases share a value with their target, so a switch can't list both, and ToString on a
	/// shared value may return either name.
	/// </summary>
	public enum ProjectState
	{
		None = 0,
		Opened = 1,
		Edited = 2,
		Locked = 3,
		// A loaded project is an opened one, a modification an edit, and a session with no scan
		// yet is the state a reset leaves (None).
		ProjectLoaded = Opened,
		Modified = Edited,
		Session_Normal = None,
		New = 4,
		Created = 5,
		Saved = 6,
		Closed = 7,
		PrescanLoaded = 8,
		Session_RunPrescan = 9,
		Session_RunPostscan = 10,
		Session_ReInstall = 11
	}
	
	public enum ViewMode2
	{
		Tiles = 0,
		List = 1,
		Details = 2,
		// The wizard puts back Default when it closes; the controller starts in Tiles.
		Default = Tiles,
		Wizard = 3,
		Specefically = 4
	}
	
	/// <summary>
	/// The version members live beside the severity levels, so a numeric test such as level &gt;
	/// Verbose also matches Version4 to Version6.
	/// </summary>
	public enum LogLevel
	{
		Off = 0,
		Error = 1,
		Warning = 2,
		Info = 3,
		Debug = 4,
		Trace = 5,
		Verbose = 6,
		// File-format versions passed to the settings readers. The project loader's names match
		// the scan document's thresholds: 1.2.0.16 = Version4, 2.0.3.0 = Version5,
		// 2.1.0.2000 = Version6.
		Version4 = 10,
		Version5 = 11,
		Version6 = 12,
		V1_2 = Version4,
		V2_0 = Version5,
		V2_1 = Version6
	}
	public delegate void LogEventHandler(object sender, LogEventArgs e);
	/// <summary>
	/// RaiseLogMessage builds every instance in this file with Error null, ShowToUser false,
	/// WriteToFile true and IsFinal true. Handlers only see other values when some other caller
	/// builds the args.
	/// </summary>
	public class LogEventArgs : EventArgs
	{
		
		private string message;
		private bool showInLog;
		private Logger.LogSeverity severity;
		private Exception error;
		private bool showToUser;
		private bool writeToFile;
		private StatusFormManager.StatusFormMode destination;
		private int code;
		private bool isFinal;
		public LogEventArgs(string message, bool showInLog, Logger.LogSeverity severity, Exception error, bool showToUser, bool writeToFile, StatusFormManager.StatusFormMode destination, int code, bool isFinal)
		{
			this.Message = message;
			this.ShowInLog = showInLog;
			this.Severity = severity;
			this.Error = error;
			this.ShowToUser = showToUser;
			this.WriteToFile = writeToFile;
			this.Destination = destination;
			this.Code = code;
			this.IsFinal = isFinal;
		}
		
		public string Message
		{
			get
			{
				return message;
			}
			set
			{
				message = value;
			}
		}
		
		public bool ShowInLog
		{
			get
			{
				return showInLog;
			}
			set
			{
				showInLog = value;
			}
		}
		
		public Logger.LogSeverity Severity
		{
			get
			{
				return severity;
			}
			set
			{
				severity = value;
			}
		}
		
		public Exception Error
		{
			get
			{
				return error;
			}
			set
			{
				error = value;
			}
		}
		
		public bool ShowToUser
		{
			get
			{
				return showToUser;
			}
			set
			{
				showToUser = value;
			}
		}
		
		public bool WriteToFile
		{
			get
			{
				return writeToFile;
			}
			set
			{
				writeToFile = value;
			}
		}
		
		public StatusFormManager.StatusFormMode Destination
		{
			get
			{
				return destination;
			}
			set
			{
				destination = value;
			}
		}
		
		public int Code
		{
			get
			{
				return code;
			}
			set
			{
				code = value;
			}
		}
		
		public bool IsFinal
		{
			get
			{
				return isFinal;
			}
			set
			{
				isFinal = value;
			}
		}
	}
	
	public class SessionException : Exception
	{
		public SessionException() : base()
		{
		}
		
		public SessionException(string message) : base(message)
		{
		}
		
		public SessionException(string message, Exception innerException) : base(message, innerException)
		{
		}
	}

	private const LogLevel DefaultLogLevel = LogLevel.Debug;
	private ApplicationScanner toolsCatalog;
	/// <summary>
	/// ReportBuilder and FileSystemStore both return this field, so they are the same
	/// VirtualFileManager, and ResetSession replaces it.
	/// </summary>
	private VirtualFileManager reportBuilder;
	private RegistryMirror reportPrinter;
	/// <summary>
	/// Configuration, CurrentProject and Setting all return this one instance.
	/// </summary>
	private ScanDocument configuration = new ScanDocument();
	private CommandLineRunner preferences = new CommandLineRunner();
	private bool needsRestart;
	private bool showToolbar = true;
	private bool showStatusBar = true;
	private bool isReadOnly;
	private bool confirmOnExit = true;
	private EvaDataSet dataSet;
	private string projectTitle;
	/// <summary>
	/// ResetSession writes this field directly, so a reset does not reach OnProjectStateChanged;
	/// only the property setter notifies the form.
	/// </summary>
	private ProjectState currentProjectState;
	private MainRibbonForm projectDocument;
	private ViewMode2 viewMode;
	private Color primaryColor;
	private Color secondaryColor;
	private bool isInitializing;
	/// <summary>
	/// This stays null until ConfirmLicense runs, so reading LicensedVersion before then throws a
	/// NullReferenceException.
	/// </summary>
	private LicenseMessageHandler licenseChecker;
	/// <summary>
	/// Profile and Exporter both expose this field; ResetSession swaps in a new ProfileElement.
	/// </summary>
	private ProfileElement exporter;
	
	public event LogEventHandler LogMessageRaised;
	private Logger logger;
	
	private UsageReporter workspace;
	/// <summary>
	/// Program.Settings must be readable here because ApplyLanguage reads and rewrites its
	/// ThemeColor. The data set and Workspace must exist before ResetSession, which clears
	/// dataSet.Applications and calls Workspace.ResetDurations.
	/// </summary>
	public ApplicationController()
	{
		// ## Set DefaultConfig
		ApplyLanguage(Language);
		// ## Build tables
		dataSet = new EvaDataSet();
		projectDocument = null;
		viewMode = ViewMode2.Tiles;
		Configuration.ResetState();
		Workspace = new UsageReporter();
		// ## Re-Set Values to Depended Variables
		ResetSession();
	}
	
	public Boolean ConfirmLicense()
	{
		// The language form appears only in interactive runs and only while the localizer's Region
		// is still 0.
		if (Program.Controller.Preferences.IsHeadless == false)
		{
			if (Program.Localizer.Region == 0)
			{
				LanguageForm languageForm = new LanguageForm();
				languageForm.ShowDialog();
			}
		}

		// The first licence form appears only while LicenceAgreementAccepted is false and no
		// command-line arguments were given. Accepting it sets it, so it is skipped afterwards.
		if (Program.Settings.LicenceAgreementAccepted == false)
		{
			if (Preferences.HasArguments == false)
			{
				LicenseForm licenseForm = new LicenseForm(false);
				if (licenseForm.ShowDialog() == DialogResult.OK)
				{
					Program.Controller.LogMessage(Program.Localizer.Translate(LangKeys.MainForm.log_license_accepted), false, Logger.LogSeverity.Info, StatusFormManager.StatusFormMode.Normal, 0, true);
					Program.Settings.LicenceAgreementAccepted = true;
				}
				else
				{
					BackgroundWorkerBase.ReportError(Program.Localizer.Translate(LangKeys.MainForm.log_license_decline), null, false, false);
					return false;
				}
			}
		}

		// The licence check runs on every call, headless or not, and its result backs
		// LicensedVersion and LicenseChecker.
		licenseChecker = new LicenseMessageHandler();
		licenseChecker.RunLicenseCheck();
		// Only TalneTix asks for a second agreement; EvaDemo and any other value pass through to
		// true without a dialog.
		switch (licenseChecker.ProgramVersion)
		{
			case LicenseHandler.Program_Version.TalneTix:
				
				LicenseForm2 licenseForm2 = new LicenseForm2();
				// Any result other than OK, including closing the window, counts as a decline.
				if (licenseForm2.ShowDialog() != DialogResult.OK)
				{
					BackgroundWorkerBase.ReportError(Program.Localizer.Translate(LangKeys.MainForm.log_license_decline), null, false, false);
					return false;
				}
				Program.Controller.LogMessage(Program.Localizer.Translate(LangKeys.MainForm.log_license_accepted), false, Logger.LogSeverity.Info, StatusFormManager.StatusFormMode.Normal, 0, true);
				break;
			case LicenseHandler.Program_Version.EvaDemo:
				
				break;
		}
		
		return true;
	}

	/// <summary>
	/// ResetSession replaces the Logger, so a reference kept from before a reset points at the old
	/// instance.
	/// </summary>
	public Logger Logger
	{
		get
		{
			return logger;
		}
		set
		{
			logger = value;
		}
	}
	
	public UsageReporter Workspace
	{
		get
		{
			return workspace;
		}
		set
		{
			workspace = value;
		}
	}
	
	public ScanDocument Configuration
	{
		get
		{
			return configuration;
		}
	}
	
	public CommandLineRunner Preferences
	{
		get
		{
			return this.preferences;
		}
	}
	
	public VirtualFileManager ReportBuilder
	{
		get
		{
			return this.reportBuilder;
		}
	}
	
	public RegistryMirror ReportPrinter
	{
		get
		{
			return this.reportPrinter;
		}
	}
	
	public ApplicationScanner ToolsCatalog
	{
		get
		{
			return this.toolsCatalog;
		}
	}
	
	public VirtualFileManager FileSystemStore
	{
		get
		{
			return this.reportBuilder;
		}
	}
	
	public ProfileElement Profile
	{
		get
		{
			return exporter;
		}
	}
	
	/// <summary>
	/// The project whose settings hold the isolation level; it is the scan document itself.
	/// </summary>
	public ScanDocument CurrentProject
	{
		get
		{
			return configuration;
		}
	}
	
	public ScanDocument Setting
	{
		get
		{
			return configuration;
		}
	}
	
	/// <summary>
	/// Registry sub-keys with this name belong to the program itself.
	/// </summary>
	public string ProgramName
	{
		get
		{
			return Application.ProductName;
		}
	}
	
	public ProfileElement Exporter
	{
		get
		{
			return exporter;
		}
		set
		{
			exporter = value;
		}
	}
	
	public bool NeedsRestart
	{
		get
		{
			return this.needsRestart;
		}
		set
		{
			this.needsRestart = value;
		}
	}

	public bool ShowToolbar
	{
		get
		{
			return showToolbar;
		}
		set
		{
			showToolbar = value;
		}
	}
	
	public bool ShowStatusBar
	{
		get
		{
			return this.showStatusBar;
		}
		set
		{
			showStatusBar = value;
		}
	}
	
	public bool IsReadOnly
	{
		get
		{
			return this.isReadOnly;
		}
		set
		{
			this.isReadOnly = value;
		}
	}
	
	public bool ConfirmOnExit
	{
		get
		{
			return confirmOnExit;
		}
		set
		{
			confirmOnExit = value;
		}
	}
	
	/// <summary>
	/// True when DataTable.Select finds at least one row for a filter built from column names and
	/// StringTable fragments. The setter's filter does not name the IsSelected column, so it finds
	/// the row whatever its selection.
	/// </summary>
	public bool RegisteredInSystemFolder
	{
		get
		{
			return dataSet.Applications.Select(dataSet.Applications.IsAdditionalAppColumn.ColumnName + StringTable.een(45927) + dataSet.Applications.NameColumn.ColumnName + StringTable.een(45842) + dataSet.Applications.IsSelectedColumn + StringTable.een(45826)).Length > 0;
		}
		set
		{
			EvaDataSet.ApplicationsRow[] rows = (EvaDataSet.ApplicationsRow[])(dataSet.Applications.Select(dataSet.Applications.IsAdditionalAppColumn.ColumnName + StringTable.een(45927) + dataSet.Applications.NameColumn.ColumnName + StringTable.een(45828)));
			// Only the first match is updated, and the return skips the append below, so a new row
			// is added only when nothing matched.
			foreach (EvaDataSet.ApplicationsRow row in rows)
			{
				row.IsSelected = value;
				return;
			}
			

			EvaDataSet.ApplicationsRow newRow = dataSet.Applications.NewApplicationsRow();
			newRow.IsSelected = value;
			newRow.IsAdditionalApp = true;
			newRow.Name = "Eva1.exe";
			// The row points at the Windows system directory and gets a fresh Guid on every add.
			newRow.AppPath = Path.Combine(Environment.SystemDirectory, "Eva1.exe");
			newRow.AppId = System.Guid.NewGuid();
			dataSet.Applications.AddRow(newRow);
		}
	}
	
	public bool RegisteredInEnvironmentPath
	{
		get
		{
			// Same pattern as RegisteredInSystemFolder, with its own name fragment.
			return dataSet.Applications.Select(dataSet.Applications.IsAdditionalAppColumn.ColumnName + StringTable.een(45927) + dataSet.Applications.NameColumn.ColumnName + StringTable.een(45875) + dataSet.Applications.IsSelectedColumn + StringTable.een(45826)).Length > 0;
		}
		set
		{
			EvaDataSet.ApplicationsRow[] rows = (EvaDataSet.ApplicationsRow[])(dataSet.Applications.Select(dataSet.Applications.IsAdditionalAppColumn.ColumnName + StringTable.een(45927) + dataSet.Applications.NameColumn.ColumnName + StringTable.een(45863)));
			foreach (EvaDataSet.ApplicationsRow row in rows)
			{
				row.IsSelected = value;
				return;
			}
			

			EvaDataSet.ApplicationsRow newRow = dataSet.Applications.NewApplicationsRow();
			newRow.IsSelected = value;
			newRow.IsAdditionalApp = true;
			newRow.Name = "Eva2.exe";
			// Path.Combine throws ArgumentNullException if the ProgramFiles variable is unset.
			newRow.AppPath = Path.Combine(Environment.GetEnvironmentVariable("ProgramFiles"), "Eva2.exe");
			newRow.AppId = System.Guid.NewGuid();
			dataSet.Applications.AddRow(newRow);
		}
	}
	
	public bool RegisteredInCurrentFolder
	{
		get
		{
			// Same pattern again; the row it adds below has a bare file name with no directory.
			return dataSet.Applications.Select(dataSet.Applications.IsAdditionalAppColumn.ColumnName + StringTable.een(45927) + dataSet.Applications.NameColumn.ColumnName + StringTable.een(45257) + dataSet.Applications.IsSelectedColumn + StringTable.een(45826)).Length > 0;
		}
		set
		{
			EvaDataSet.ApplicationsRow[] rows = (EvaDataSet.ApplicationsRow[])(dataSet.Applications.Select(dataSet.Applications.IsAdditionalAppColumn.ColumnName + StringTable.een(45927) + dataSet.Applications.NameColumn.ColumnName + StringTable.een(45301)));
			foreach (EvaDataSet.ApplicationsRow row in rows)
			{
				row.IsSelected = value;
				return;
			}
			

			EvaDataSet.ApplicationsRow newRow = dataSet.Applications.NewApplicationsRow();
			newRow.IsSelected = value;
			newRow.IsAdditionalApp = true;
			newRow.Name = "PresentAuto.exe";
			newRow.AppPath = "PresentAuto.exe";
			newRow.AppId = System.Guid.NewGuid();
			dataSet.Applications.AddRow(newRow);
		}
	}
	
	public string ProjectTitle
	{
		get
		{
			// An empty result is not cached, so each read repeats the registry lookup until a
			// title is found.
			if (string.IsNullOrEmpty(projectTitle))
			{
				projectTitle = ReadProjectTitle();
			}
			
			return projectTitle;
		}
	}
	
	public ProjectState CurrentProjectState
	{
		get
		{
			return currentProjectState;
		}
		set
		{
			currentProjectState = value;
			// ProjectDocument starts null, so state changes made before the main form is attached
			// notify nothing.
			if (projectDocument != null)
			{
				projectDocument.OnProjectStateChanged();
			}
		}
	}
	
	public MainRibbonForm ProjectDocument
	{
		get
		{
			return projectDocument;
		}
		set
		{
			projectDocument = value;
		}
	}
	
	public EvaDataSet DataSet
	{
		get
		{
			return dataSet;
		}
		set
		{
			dataSet = value;
		}
	}
	
	public ViewMode2 ViewMode
	{
		get
		{
			return viewMode;
		}
		set
		{
			viewMode = value;
		}
	}
	
	public Color PrimaryColor
	{
		get
		{
			return primaryColor;
		}
		set
		{
			primaryColor = value;
		}
	}
	
	public Color SecondaryColor
	{
		get
		{
			return secondaryColor;
		}
		set
		{
			secondaryColor = value;
		}
	}
	
	public LanguageOption Language
	{
		get
		{
			// The language is stored as Program.Settings.ThemeColor; a null or unmatched value
			// reads as Default.
			if (string.Equals(Program.Settings.ThemeColor, StringTable.een(45212)))
			{
				return LanguageOption.Default;
			}
			
			if (string.Equals(Program.Settings.ThemeColor, StringTable.een(45201)))
			{
				return LanguageOption.Alternate;
			}
			
			return LanguageOption.Default;
		}
		set
		{
			switch (value)
			{
				case LanguageOption.Default:
					
					Program.Settings.ThemeColor = StringTable.een(45212);
					break;
				case LanguageOption.Alternate:
					
					Program.Settings.ThemeColor = StringTable.een(45201);
					break;
				// Any out-of-range value is stored as Default's string, so reading it back yields
				// Default.
				default:
					
					Program.Settings.ThemeColor = StringTable.een(45212);
					break;
			}
		}
	}
	
	public Boolean IsInitializing
	{
		get
		{
			return isInitializing;
		}
		set
		{
			isInitializing = value;
		}
	}
	
	public LicenseHandler.Program_Version LicensedVersion
	{
		get
		{
			// Valid only after ConfirmLicense has created licenseChecker.
			return licenseChecker.ProgramVersion;
		}
	}
	
	public LicenseHandler LicenseChecker
	{
		get
		{
			return licenseChecker;
		}
	}
	
	public static Boolean ConfirmNewProject()
	{
		// The question is skipped when the state is None, which is what ResetSession leaves. Yes
		// continues; any other answer cancels.
		if (Program.Controller.CurrentProjectState != ProjectState.None)
		{
			MessageDialog dialog = new MessageDialog(Program.Localizer.Translate(LangKeys.MainForm.msg_newProject_title), Program.Localizer.Translate(LangKeys.MainForm.msg_newProject_text), MessageDialog.IconKind.Question, MessageDialog.ButtonMode.YesNo, false, null);
			if (dialog.ShowDialog() != DialogResult.Yes)
			{
				return false;
			}
		}
		
		return true;
	}
	
	/// <summary>
	/// Searches depth-first, checking each node before its children, and returns the first hit, or
	/// null for an empty collection or no match.
	/// </summary>
	public static System.Windows.Forms.TreeNode FindNodeByTag(TreeNodeCollection nodes, Object tag)
	{
		
		foreach (System.Windows.Forms.TreeNode node in nodes)
		{
			// Both operands are object, so == compares references: a boxed 5 matches only the very
			// same box, not another boxed 5.
			if (node.Tag == tag)
			{
				return node;
			}
			
			System.Windows.Forms.TreeNode found = FindNodeByTag(node.Nodes, tag);
			if (found != null)
			{
				return found;
			}
			
		}
		
		return null;
	}
	
	public static Boolean IsMachineFlagSet()
	{
		// Only Windows keeps machine-level variables; elsewhere the value follows the OS's bitness.
		string architecture = Environment.GetEnvironmentVariable("PROCESSOR_ARCHITECTURE", EnvironmentVariableTarget.Machine) ?? (Environment.Is64BitOperatingSystem ? "AMD64" : "x86");
		Boolean result = false;
		// Contains is an ordinal, case-sensitive check: "x86" gives true, while "AMD64" and
		// "ARM64" give false.
		if (!architecture.Contains("64"))
		{
			result = true;
		}
		
		return result;
	}
	
	/// <summary>
	/// Each character found in the chosen set is dropped and every other character is appended to
	/// cleaned. The result is false if anything was dropped. For example, "a-b" with isInput true
	/// gives "ab" and returns false.
	/// </summary>
	public static Boolean StripInvalidChars(string input, Boolean isInput, ref string cleaned)
	{
		Boolean isValid = true;
		string invalidChars;
		if (isInput)
		{
			invalidChars = "{-";
		}
		else
		{
			invalidChars = "/translate";
		}
		
		// On null input, cleaned is left unchanged and the result is true.
		if (input == null)
		{
			return isValid;
		}
		
		foreach (char character in input)
		{
			Boolean isInvalid = false;
			for (int index = 0; index < invalidChars.Length; index++)
			{
				if (character == invalidChars[index])
				{
					isValid = false;
					isInvalid = true;
					break;
				}
			}
			
			if (isInvalid == false)
			{
				// cleaned is appended to, never cleared, so callers pass a starting value;
				// ShowInvalidCharTip passes "".
				cleaned = cleaned + character;
			}
			
		}
		
		return isValid;
	}
	
	public static void ShowInvalidCharTip(System.Windows.Forms.TextBox textBox, bool isInput)
	{
		string cleaned = "";
		System.Windows.Forms.ToolTip toolTip = new System.Windows.Forms.ToolTip();
		// The box is rewritten only when characters were removed; otherwise it and the caret are
		// left alone.
		if (!StripInvalidChars(textBox.Text, isInput, ref cleaned))
		{
			textBox.Text = cleaned;
			
			toolTip.IsBalloon = true;
			// The balloon appears 30 px right of the box and three box heights above it, and stays
			// for 3000 ms.
			toolTip.Show(Program.Localizer.Translate(LangKeys.EvaSession.msg_tooltip_Invalid_Char) + (isInput == true ? " (Input)" : " (Output)"), textBox, 30, -textBox.Height * 3, 3000);
			// The caret moves to the end of the cleaned text, since replacing Text would otherwise
			// reset it.
			textBox.SelectionStart = cleaned.Length;
		}
	}
	/// <summary>
	/// A null or empty list gives "". Otherwise each entry adds "label(ext)|pattern;", and entries
	/// are joined with "|". For example, Eva then Evo gives
	/// "&lt;eva&gt;(.eva)|*.eva;|&lt;evo&gt;(.evo)|*.evo;".
	/// </summary>
	private string BuildFileFilter(List<XmlSettingsBase.EntryFileType> fileTypes)
	{
		if (fileTypes == null)
		{
			return string.Empty;
		}
		
		if (fileTypes.Count == 0)
		{
			return string.Empty;
		}
		
		string filter = "";
		foreach (XmlSettingsBase.EntryFileType fileType in fileTypes)
		{
			if (!(string.IsNullOrEmpty(filter)))
			{
				filter = filter + "|";
			}
			
			switch (fileType)
			{
				case XmlSettingsBase.EntryFileType.All:
					
					filter = filter + Program.Localizer.Translate(LangKeys.FileTypes.all) + "(.eva,.evo)|*.eva;*.evo;";
					break;
				case XmlSettingsBase.EntryFileType.Eva:
					
					filter = filter + Program.Localizer.Translate(LangKeys.FileTypes.eve) + "(.eva)|*.eva;";
					break;
				case XmlSettingsBase.EntryFileType.Evo:
					
					filter = filter + Program.Localizer.Translate(LangKeys.FileTypes.evo) + "(.evo)|*.evo;";
					break;
				case XmlSettingsBase.EntryFileType.Evp:
					
					filter = filter + Program.Localizer.Translate(LangKeys.FileTypes.evp) + "(.evp)|*.evp;";
					break;
			}
			
		}
		
		return filter;
	}
	
	/// <summary>
	/// Only Signatures.InterfacePath changes: it becomes the header's FullPath followed by
	/// \EV.interface.
	/// </summary>
	public void UpdateWindowTitle()
	{
		Configuration.Signatures.InterfacePath = Configuration.Header.FullPath + @"\EV.interface";
	}
	
	private string ReadProjectTitle()
	{
		string keyName = "user";
		string title = string.Empty;
		IntPtr handle;
		int result = NativeFileApi.RegOpenKey(NativeFileApi.InvalidHandle, keyName, 0, 131097, out handle);
		// A non-zero result means the open failed; no handle is held, so the method returns ""
		// without closing.
		if (result != 0)
		{
			return title;
		}
		
		NativeFileApi.KeyNameInfo info = default(NativeFileApi.KeyNameInfo);
		int length = 0;
		result = NativeFileApi.QueryKeyName(handle, 3, ref info, 1028, out length);
		string prefix = @"Software\Microsoft\Windows\CurrentVersion\Explorer\";
		if (info.Name.StartsWith(prefix, StringComparison.OrdinalIgnoreCase) && info.Name.EndsWith(keyName, StringComparison.OrdinalIgnoreCase))
		{
			title = info.Name.Substring(prefix.Length, info.Name.Length - prefix.Length - 1 - keyName.Length);
		}
		
		// The handle is closed whether or not the name matched.
		NativeFileApi.RegCloseKey(handle);
		return title;
	}
	
	public void ResetSession()
	{
		Configuration.ResetState();
		// Set through the field, not the property, so the main form is not notified of the reset.
		currentProjectState = ProjectState.None;
		isInitializing = true;
		Logger = new Logger();
		// This also removes the additional-app rows added by the Registered* setters, so they read
		// false until set again.
		dataSet.Applications.Rows.Clear();
		reportBuilder = new VirtualFileManager();
		// Each helper is rebuilt and initialised here, so references taken before a reset keep the
		// old objects.
		reportBuilder.InitializeRoots(true);
		toolsCatalog = new ApplicationScanner();
		toolsCatalog.Reset();
		reportPrinter = new RegistryMirror();
		reportPrinter.Initialize(true);
		exporter = new ProfileElement();
		// Workspace is not replaced, only its durations are reset, so it must already exist.
		Workspace.ResetDurations();
	}
	
	public void ApplyLanguage(LanguageOption language)
	{
		switch (language)
		{
			// Alternate sets both colours to LightGray; every other value, including 0, falls to
			// WhiteSmoke and Default.
			case LanguageOption.Alternate:
				
				SecondaryColor = Color.LightGray;
				PrimaryColor = Color.LightGray;
				// Setting Language writes through to Program.Settings.ThemeColor, which is how the
				// choice persists.
				Language = LanguageOption.Alternate;
				break;
			default:
				
				SecondaryColor = Color.WhiteSmoke;
				PrimaryColor = Color.WhiteSmoke;
				Language = LanguageOption.Default;
				break;
		}
	}
	
	public void LogError(string message, Exception exception, bool showDialog, bool raiseEvent)
	{
		// The Logger always gets the error with its exception, whatever the flags say.
		Logger.Log(message, Logger.LogSeverity.Error, exception);
		
		if (raiseEvent)
		{
			// writeToFile is false here because the line above has already logged the message.
			LogMessage(message, false, Logger.LogSeverity.Error, StatusFormManager.StatusFormMode.Normal, 0, false);
		}
		
		if (showDialog)
		{
			MessageDialog.ShowError(Program.Localizer.Translate(LangKeys.EvaSession.msg_error_CommonError), message, exception);
		}
		
	}
	internal void LogMessage(string message, bool showInLog, Logger.LogSeverity severity, StatusFormManager.StatusFormMode destination, int code, bool writeToFile)
	{
		if (writeToFile)
		{
			Logger.Log(message, severity, null);
		}
		
		// Only Info messages longer than 80 characters are shortened, and only for the event; the
		// file gets the full text. A 100-character message becomes characters 0–39, " ... ", then
		// 60–99, which is 85 characters.
		if (severity == Logger.LogSeverity.Info && message.Length > 80)
		{
			RaiseLogMessage(message.Substring(0, 40) + " ... " + message.Substring(message.Length - 40), showInLog, severity, destination, code);
			return;
		}

		RaiseLogMessage(message, showInLog, severity, destination, code);
	}
	private void RaiseLogMessage(string message, bool showInLog, Logger.LogSeverity severity, StatusFormManager.StatusFormMode destination, int code)
	{
		// With no subscribers, nothing happens.
		if (LogMessageRaised != null)
		{
			this.LogMessageRaised(this, new LogEventArgs(message, showInLog, severity, null, false, true, destination, code, true));
		}
	}
	
	public void BrowseAndRunSetup()
	{
		System.Windows.Forms.OpenFileDialog dialog = new System.Windows.Forms.OpenFileDialog();
		dialog.Title = Program.Localizer.Translate(LangKeys.MainForm.msg_dialog_RunSetup_Title);
		dialog.FileName = string.Empty;
		dialog.InitialDirectory = string.Empty;
		dialog.DefaultExt = string.Empty;
		dialog.Filter = "All (*.exe)|*.exe";
		List<XmlSettingsBase.EntryFileType> fileTypes = new List<XmlSettingsBase.EntryFileType>();
		fileTypes.Add(XmlSettingsBase.EntryFileType.All);
		// The dialog offers the combined .eva/.evo entry that BuildFileFilter returns for All.
		dialog.Filter = BuildFileFilter(fileTypes);
		dialog.FilterIndex = 0;
		
		if (dialog.ShowDialog() == DialogResult.OK)
		{
			// The chosen file is started as a new process; the method does not wait for it or
			// check its exit.
			System.Diagnostics.Process.Start(dialog.FileName);
		}
	}
	
	public static System.Drawing.Image ResizeImageToFit(System.Drawing.Image image, int maxWidth, int maxHeight)
	{
		int width = image.Width;
		int height = image.Height;
		
		// An image that already fits is returned as is, the same instance, so the caller must not
		// dispose both.
		if (width <= maxWidth && height <= maxHeight)
		{
			return image;
		}
		
		// The smaller ratio is used so that both sides fit while the aspect ratio is kept. For
		// 800×400 into 200×200, ratioX is 0.25 and ratioY is 0.5, so the result is 200×100.
		double ratioX = maxWidth / (double)width;
		double ratioY = maxHeight / (double)height;
		double ratio;
		if (ratioX < ratioY)
		{
			ratio = ratioX;
		}
		else
		{
			ratio = ratioY;
		}

		// The casts truncate, so a side can end up one pixel under the exact scaled size.
		int newWidth = (int)(width * ratio);
		int newHeight = (int)(height * ratio);
		// A new Bitmap is returned and the source image is left undisposed.
		return new Bitmap(image, newWidth, newHeight);
	}
	
}
