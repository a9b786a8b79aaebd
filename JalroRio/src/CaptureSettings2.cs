using System.Xml;
using JalroRio;

/// <summary>
/// Contains the Settings for the Path and the File where the captured Data of a Session is stored.
/// </summary>
class CaptureSettings2 : XmlSettingsBase
{
	/// <summary>The Filename of the Script File.</summary>
	string extension;

	/// <summary>Contains the Path to the Script</summary>
	string saveDirectory;

	/// <summary>Name of the Link in Menu and on Desktop</summary>
	string screenshotFileName;

	/// <summary>FileName Name of the created Link</summary>
	string configFilePath;

	/// <summary>Type of Autolaunch</summary>
	IsolationProfile.IsolationLevel imageFormat;

	/// <summary>True to Autoupdate the Desktop and Menu Shortcut</summary>
	bool isActive;

	/// <summary>
	/// Detailed Shown description for the Application
	/// </summary>
	string notes;

	/// <summary>Initialise a new Script based on Serversettings</summary>
	public CaptureSettings2()
		: base()
	{ }

	/// <summary>
	/// The Filename of the Script File.
	/// If it is empty, the Name of the Application is put in.
	/// </summary>
	public string Extension
	{
		get
		{
			// An empty value falls back to the application name and is stored, so later reads keep
			// that name even if the application name changes.
			if (string.IsNullOrEmpty(this.extension))
				this.extension = Program.Controller.Configuration.Header.AppName;
			return this.extension;
		}
		set { this.extension = value; }
	}

	/// <summary>The complete Path to the Script</summary>
	public string FilePath
	{
		// Combine ignores SaveDirectory when Extension is rooted, so an absolute Extension
		// replaces the whole path.
		get { return System.IO.Path.Combine(this.SaveDirectory, this.Extension); }
	}

	/// <summary>Contains the Path to the Script</summary>
	public string SaveDirectory
	{
		get { return this.saveDirectory; }
		set
		{
			// Null is kept as null; only non-empty values are trimmed, so "  C:\Out  " is stored
			// as "C:\Out".
			this.saveDirectory = value;
			if (!string.IsNullOrEmpty(this.saveDirectory))
				this.saveDirectory = this.saveDirectory.Trim();
		}
	}

	/// <summary>
	/// Name of the Link in Menu and on Desktop.
	/// If it is empty, it is built from the complete Path.
	/// </summary>
	public string ScreenshotFileName
	{
		get
		{
			// The default is cached on first read, so it follows the FilePath of that moment and
			// does not track later changes to SaveDirectory or Extension.
			if (string.IsNullOrEmpty(this.screenshotFileName))
				this.screenshotFileName = System.IO.Path.Combine(this.FilePath, "");
			return this.screenshotFileName;
		}
		set { this.screenshotFileName = value; }
	}

	/// <summary>
	/// FileName Name of the created Link in the Desktop or Menu.
	/// If it is empty, it is built from the complete Path and the Name of the Application.
	/// </summary>
	public string ConfigFilePath
	{
		get
		{
			// Like ScreenshotFileName, the default is computed once and cached, so a later
			// SaveDirectory change is not reflected until the field is cleared.
			if (string.IsNullOrEmpty(this.configFilePath))
				this.configFilePath = System.IO.Path.Combine(this.FilePath, Program.Controller.Configuration.Header.AppName + "");
			return this.configFilePath;
		}
		set { this.configFilePath = value; }
	}

	/// <summary>Type of Autolaunch</summary>
	public IsolationProfile.IsolationLevel ImageFormat
	{
		get { return this.imageFormat; }
		set { this.imageFormat = value; }
	}

	/// <summary>
	/// The project's isolation level. The isolation panel, the ribbon, the registry editor and the
	/// file editor set and read it under these names; all of them are ImageFormat.
	/// </summary>
	public IsolationProfile.IsolationLevel IsolationLevel
	{
		get { return this.imageFormat; }
		set { this.imageFormat = value; }
	}

	public IsolationProfile.IsolationLevel Level
	{
		get { return this.imageFormat; }
		set { this.imageFormat = value; }
	}

	public IsolationProfile.IsolationLevel SyncMode
	{
		get { return this.imageFormat; }
		set { this.imageFormat = value; }
	}

	/// <summary>The folder that holds the captured files of the project (FilePath).</summary>
	public string BuildFolder
	{
		get { return this.FilePath; }
	}

	/// <summary>True to Autoupdate the Desktop and Menu Shortcut</summary>
	public bool IsActive
	{
		get { return this.isActive; }
		set { this.isActive = value; }
	}

	/// <summary>
	/// Detailed Shown description for the Application
	/// </summary>
	public string Notes
	{
		get { return this.notes; }
		set { this.notes = value; }
	}

	/// <summary>Initialises a Script-Class for a new Script.</summary>
	public override void ResetState()
	{
		this.extension = string.Empty;
		// This default has a leading backslash and no drive, so it is relative to the root of the
		// current drive.
		this.saveDirectory = @"\Scripts";
		this.screenshotFileName = string.Empty;
		this.configFilePath = string.Empty;
		this.ImageFormat = IsolationProfile.IsolationLevel.Desktop;
		this.IsActive = true;
		this.Notes = string.Empty;
	}


	/// <summary>
	/// Performs Checks to see if all the values are satisfied
	/// </summary>
	public override void OnInitialized() { this.EnsureOutputDirectory(); }

	/// <summary>
	/// Takes the Path and the Filename out of the given Path
	/// </summary>
	/// <param name="filePath">Path to take the values from</param>
	public void ApplyFilePath(string filePath)
	{
		// The directory part is split once more: for "C:\Out\App\file", directory is "C:\Out\App",
		// SaveDirectory becomes "C:\Out" and Extension becomes "App".
		string directory = System.IO.Path.GetDirectoryName(filePath);
		if (!string.IsNullOrEmpty(directory))
		{
			this.SaveDirectory = System.IO.Path.GetDirectoryName(directory);
			// A directory with no parent, such as "C:\", leaves SaveDirectory empty, so the whole
			// input is taken as the directory and Extension is cleared to fall back to the
			// application name.
			if (string.IsNullOrEmpty(this.SaveDirectory))
			{
				this.SaveDirectory = filePath;
				this.Extension = "";
			}
			else
				this.Extension = System.IO.Path.GetFileName(directory);
		}
		else
		{
			// Input with no directory part, such as a bare name, becomes the directory itself with
			// an empty Extension.
			this.SaveDirectory = filePath;
			this.Extension = "";
		}
	}

	/// <summary>
	/// Check if the entered Script-Path is valid(exist and is writeable).
	/// Creates the Directory if it does not exist.
	/// </summary>
	/// <returns>True if the given Path is valid</returns>
	public bool EnsureOutputDirectory()
	{
		// Check for the Capture Path
		if (string.IsNullOrEmpty(this.saveDirectory))
			throw new ApplicationController.SessionException(Program.Localizer.Translate(JalroRio.EvaLang.LangKeys.EvaSession.msg_error_NoCapturePath));

		// Check for a valid Capture Path
		bool _bHasWritePermission;
		// Throws before any check when the path is empty; an existing path must pass a real write
		// test, a missing one is created.
		bool _bPathExists = CheckPathAccess(this.saveDirectory, true, out _bHasWritePermission);

		// Check if filepath don't have the write permission
		if (_bPathExists && !_bHasWritePermission)
			throw new ApplicationController.SessionException(Program.Localizer.Translate(JalroRio.EvaLang.LangKeys.EvaSession.msg_error_NoPathWritePermission));

		//Create the Directory, if not exist
		if (!_bPathExists)
			try
			{ System.IO.Directory.CreateDirectory(this.saveDirectory); }
			catch { throw new ApplicationController.SessionException(Program.Localizer.Translate(JalroRio.EvaLang.LangKeys.EvaSession.msg_error_NoPathAviable)); }

		// Every failure throws, so the return value is always true.
		return true;
	}

	/// <summary>
	/// Check if the path exists
	/// </summary>
	/// <param name="path">Path to check</param>
	/// <param name="checkWrite">should check if the user has write permission for the given path</param>
	/// <param name="hasWritePermission">Contains true if the path has Write-Permission</param>
	/// <returns>Contains true if the Path exists</returns>
	private static bool CheckPathAccess(string path, bool checkWrite, out bool hasWritePermission)
	{
		// Stays false when the path is missing or write checking is off.
		hasWritePermission = false;

		// Is Capture Path readable / writable?
		if (System.IO.Directory.Exists(path))
		{
			if (checkWrite)
			{
				// Is Write permission for Capture Path granted? Create a File
				try
				{
					// Writing and deleting a probe file tests the effective permissions; any
					// failure in create, close or delete counts as no write access.
					System.IO.FileStream _FileStream = System.IO.File.Create(path + @"\ExampleFileForWriteAccess.eva");
					_FileStream.Close();
					System.IO.File.Delete(path + @"\ExampleFileForWriteAccess.eva");
					hasWritePermission = true;
				}
				catch { hasWritePermission = false; }

				// Return true if Path exists
				return true;
			}
			else
			{
				return true;
			}
		}

		// Path does not exist
		return false;
	}

	/// <summary>Writes the values of this Script into the given Parent</summary>
	/// <param name="parent">Parent Block in the XML-File for this Script</param>
	/// <param name="FileType"></param>
	/// <param name="EntryPointRow"></param>
	public override void CreateXml(XmlElement parent, EntryFileType FileType, EvaDataSet.ApplicationsRow EntryPointRow)
	{
		// Path, name and autostart are written only for these two file types; the other types get
		// only the flag and notes below.
		if ((FileType == EntryFileType.CapturedSession) ||
			(FileType == EntryFileType.SingleScriptFile))
		{
			SetCleanAttribute(parent, "Session", this.Extension);
			SetCleanAttribute(parent, "ScriptPath", this.SaveDirectory);
			SetCleanAttribute(parent, "Autostart", IsolationProfile.FormatIsolationLevel(this.ImageFormat));
		}

		if ((FileType == EntryFileType.CapturedSession)
			|| (FileType == EntryFileType.SingleScriptFile)
			|| (FileType == EntryFileType.EvaFile)
			|| (FileType == EntryFileType.Session))
		{
			SetBoolAttribute(parent, "AutoRefresh", this.IsActive);
			// Notes are stored encrypted; ReadVersion6 decrypts them, while ReadVersion4 does not
			// read them at all.
			SetCleanAttribute(parent, "Info", StringUtil.EncryptString(this.Notes));
		}
	}


	/// <summary>
	/// Read all Screenshot Session values from the XML-File under the given Content Block
	/// </summary>
	/// <param name="content">Content Block of the XML-File for thsi Screenshot Session</param>
	/// <param name="FileType"></param>
	protected override void ReadVersion4(XmlElement content, EntryFileType FileType)
	{
		if ((FileType == EntryFileType.CapturedSession)
			|| (FileType == EntryFileType.SingleScriptFile))
		{
			if (content.HasAttribute("ScriptPath"))
				this.SaveDirectory = content.GetAttribute("ScriptPath");

			if (content.HasAttribute("Session"))
				this.Extension = content.GetAttribute("Session");

			if (content.HasAttribute("Autostart"))
				this.ImageFormat = IsolationProfile.ParseIsolationLevel(content.GetAttribute("Autostart"));

			// Version 4 files have no refresh flag, so it is always switched off rather than kept
			// from ResetState.
			this.IsActive = false;
		}
	}

	/// <summary>
	/// Get the Xml structure of CapturedSessions
	/// </summary>
	/// <param name="content">content of Xml</param>
	/// <param name="FileType">identifies which kind of File shoud be read</param>
	protected override void ReadVersion5(XmlElement content, EntryFileType FileType)
	{
		// Version 5 files share the version 4 layout for these settings.
		this.ReadVersion4(content, FileType);
	}

	/// <summary>
	/// Reads the Xml structure of the given object
	/// </summary>
	/// <param name="content">Element where configuration is stored</param>
	/// <param name="FileType">FileType</param>
	protected override void ReadVersion6(XmlElement content, EntryFileType FileType)
	{
		if ((FileType == EntryFileType.CapturedSession)
			|| (FileType == EntryFileType.SingleScriptFile))
		{
			// Unlike version 4, missing attributes reset these values to empty instead of keeping
			// the previous ones.
			this.SaveDirectory = GetCleanAttributeOrEmpty(content, "ScriptPath");
			this.Extension = GetCleanAttributeOrEmpty(content, "Session");

			if (content.HasAttribute("Autostart"))
				this.ImageFormat = IsolationProfile.ParseIsolationLevel(GetCleanAttribute(content, "Autostart"));
		}

		if ((FileType == EntryFileType.CapturedSession)
			|| (FileType == EntryFileType.SingleScriptFile)
			|| (FileType == EntryFileType.EvaFile)
			|| (FileType == EntryFileType.Session))
		{
			this.IsActive = GetBoolAttributeOrFalse(content, "AutoRefresh");

			this.Notes = GetCleanAttributeOrEmpty(content, "Info");
			// Empty text is not passed to DecryptString.
			if (!string.IsNullOrEmpty(this.Notes))
				this.Notes = StringUtil.DecryptString(this.Notes);
		}
	}
}
