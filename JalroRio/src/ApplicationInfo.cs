using System;
using System.IO;
using System.Xml;
using System.Diagnostics;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Drawing;
using JalroRio;
using JalroRio.Properties;
using LicenceServerLibrary;

/// <summary>
/// Contains Settings for the Program associated with it inside the EVA-Session. It is not the program
/// itself
/// </summary>
class ApplicationInfo : XmlSettingsBase
{
	/// <summary>
	/// Contains true if the Program must be started to show the Syrobex File correctly
	/// </summary>
	bool isTrial;

	/// <summary>Name of the Client Program</summary>
	string title;

	/// <summary>Window Title of the Client Program</summary>
	string description;

	/// <summary>Icon for the Form to the Client Program</summary>
	Image icon;

	/// <summary>Image displayed to the Client next to the Clientprogramname</summary>
	Image logo;

	/// <summary>True if the Loop-Check should be used</summary>
	bool showHelp;

	/// <summary>True if the HotKey-Event should be used</summary>
	bool showSplash;

	/// <summary>True if the Interface-Events should be used</summary>
	bool showAbout;

	/// <summary>True if the Path-Search should be used</summary>
	bool allowExport;

	/// <summary>True if the Auto-Sensiving should be used</summary>
	bool allowPrint;

	/// <summary>
	/// Creates a new Instance of the EvaClient Class
	/// </summary>
	public ApplicationInfo()
		: base() { }

	/// <summary>
	/// Program Name used inside the creation of Eva-Files
	/// </summary>
	public string AppName
	{
		// Always read from the global configuration, never stored, so OnInitialized checks the
		// configuration and not this object.
		get { return Program.Controller.Configuration.Header.AppName; }
	}

	/// <summary>
	/// Contains true if the Program must be started to show the Syrobex File correctly
	/// </summary>
	public bool IsTrial
	{
		get { return this.isTrial; }
		set { this.isTrial = value; }
	}

	/// <summary>
	/// Name of the Client Program
	/// </summary>
	public string Title
	{
		get { return this.title; }
		set { this.title = value; }
	}

	/// <summary>
	/// Window Title of the Client Program
	/// </summary>
	public string Description
	{
		get { return this.description; }
		set { this.description = value; }
	}

	/// <summary>
	/// Icon for the Form to the Client Program
	/// </summary>
	public Image Icon
	{
		get { return this.icon; }
		set { this.icon = value; }
	}


	/// <summary>
	/// Image displayed to the Client next to the Clientprogramname
	/// </summary>
	public Image Logo
	{
		get { return this.logo; }
		set { this.logo = value; }
	}

	/// <summary>
	/// True if the Loop-Check should be used
	/// </summary>
	public bool ShowHelp
	{
		get { return this.showHelp; }
		set { this.showHelp = value; }
	}


	/// <summary>
	/// True if the HotKey-Event should be used
	/// </summary>
	public bool ShowSplash
	{
		get { return this.showSplash; }
		set { this.showSplash = value; }
	}

	/// <summary>
	/// True if the Interface-Events should be used
	/// </summary>
	public bool ShowAbout
	{
		get { return this.showAbout; }
		set { this.showAbout = value; }
	}

	/// <summary>
	/// True if the Path-Search should be used
	/// </summary>
	public bool AllowExport
	{
		get { return this.allowExport; }
		set { this.allowExport = value; }
	}

	/// <summary>
	/// True if the Auto-Sensiving should be used
	/// </summary>
	public bool AllowPrint
	{
		get { return this.allowPrint; }
		set { this.allowPrint = value; }
	}

	/// <summary>
	/// Initialises all values to create a new Client Object
	/// </summary>
	public override void ResetState()
	{
		this.title = string.Empty;
		this.description = string.Empty;
		this.icon = null;
		this.isTrial = true;
		this.logo = null;
		this.showHelp = true;
		this.showSplash = true;
		this.showAbout = true;
		this.allowExport = true;
		this.allowPrint = true;
	}

	/// <summary>
	/// Performs Checks to see if all the values are satisfied
	/// </summary>
	public override void OnInitialized()
	{
		// A session cannot be built without an application name; this throws a localized session
		// error.
		if (string.IsNullOrEmpty(this.AppName))
			throw new ApplicationController.SessionException(Program.Localizer.Translate(JalroRio.EvaLang.LangKeys.EvaSession.msg_error_NoAppName));
	}

	/// <summary>
	/// Gets the Version of the embedded Launcher
	/// </summary>
	/// <param name="trimend">True to get the Version built from its parts</param>
	/// <returns>Version of the Launcher</returns>
	private string GetLauncherVersion(bool trimend)
	{
		return GetResourceVersion(Resources.ByteArrayResource06, trimend);
	}

	/// <summary>
	/// Gets the Version of the embedded Library
	/// </summary>
	/// <param name="trimend">True to get the Version built from its parts</param>
	/// <returns>Version of the Library</returns>
	private string GetLibraryVersion(bool trimend)
	{
		return GetResourceVersion(Resources.ByteArrayResource01, trimend);
	}

	/// <summary>
	/// The embedded bytes are written to a temporary file because FileVersionInfo reads version
	/// data only from a file on disk.
	/// </summary>
	private string GetResourceVersion(byte[] resource, bool trimend)
	{
		// create
		string _FilePath = System.IO.Path.GetTempFileName();

		// FileShare.Delete lets the file be removed while it is still open elsewhere.
		FileStream _Stream = System.IO.File.Open(_FilePath, FileMode.Create, System.IO.FileAccess.Write, FileShare.Delete);
		_Stream.Write(resource, 0, resource.Length);

		// close
		_Stream.Close();


		// read
		FileVersionInfo _FileVersionInfo = FileVersionInfo.GetVersionInfo(_FilePath);

		// delete
		System.IO.File.Delete(_FilePath);

		// Return FileVersion
		string _Version;
		// With trimend the four numeric parts are joined; otherwise the version text stored in the
		// resource is used as is.
		if (trimend)
			_Version = string.Format("{0}.{1}.{2}.{3}", _FileVersionInfo.FileMajorPart, _FileVersionInfo.FileMinorPart, _FileVersionInfo.FileBuildPart, _FileVersionInfo.FilePrivatePart);
		else
			_Version = _FileVersionInfo.FileVersion;

		if (!string.IsNullOrEmpty(_Version))
			_Version = _Version.Replace(".0", "").Replace("v", "");

		return _Version;
	}

	private static void WriteImageAttribute(System.Xml.XmlElement element, string name, System.Drawing.Image image)
	{
		// A null image writes no attribute, so reading yields null again.
		if (image == null) // No Image Presented
			return;

		// Get Stream from Data
		MemoryStream _MemoryStream = new MemoryStream();
		Image _Image = image;
		// Images are always stored as PNG regardless of their source format.
		_Image.Save(_MemoryStream, ImageFormat.Png);

		// Convert Data
		string _ImageString = Convert.ToBase64String(_MemoryStream.ToArray(), Base64FormattingOptions.None);

		// Write Data
		element.SetAttribute(name, _ImageString);
	}

	private static System.Drawing.Image ReadImageAttribute(System.Xml.XmlElement element, string name)
	{
		if (element == null)
			return null;

		if (!element.HasAttribute(name))
			return null; // Stream not availiable

		// Get Stream from Data
		string _Data = element.GetAttribute(name);
		// Image.FromStream needs the stream to stay open for the life of the image, so the stream
		// is not disposed here.
		MemoryStream _MemoryStream = new MemoryStream(Convert.FromBase64String(_Data));

		// Return Stream
		return Image.FromStream(_MemoryStream);
	}

	/// <summary>
	/// Writes the Xml values of the Client
	/// </summary>
	/// <param name="parent"></param>
	/// <param name="FileType"></param>
	/// <param name="EntryPointRow"></param>
	public override void CreateXml(System.Xml.XmlElement parent, EntryFileType FileType, EvaDataSet.ApplicationsRow EntryPointRow)
	{
		// Only these three file types get a Content element; for other types nothing is written.
		if ((FileType == EntryFileType.CapturedSession) ||
			(FileType == EntryFileType.EvaFile) ||
			(FileType == EntryFileType.SingleScriptFile))
		{
			System.Xml.XmlElement _Content = parent.OwnerDocument.CreateElement("Content");
			parent.AppendChild(_Content);

			if ((FileType == EntryFileType.CapturedSession) ||
				(FileType == EntryFileType.EvaFile) ||
				(FileType == EntryFileType.SingleScriptFile))
			{
				// For EVA files the client block is written only when IsTrial is set; the other
				// types always get it.
				if ((this.IsTrial) || (FileType != EntryFileType.EvaFile))
				{
					SetCleanAttribute(_Content, "ClientPath", this.AppName);
					SetBoolAttribute(_Content, "KeepAlive", this.IsTrial);
					SetCleanAttribute(_Content, "ClientName", this.Title);
					SetCleanAttribute(_Content, "ClientWindowTitle", this.Description);

					SetBoolAttribute(_Content, "UseLoopCheck", this.ShowHelp);
					SetBoolAttribute(_Content, "UseHotKey", this.ShowSplash);
					SetBoolAttribute(_Content, "UseInterfaceEvents", this.ShowAbout);
					SetBoolAttribute(_Content, "UsePathSearch", this.AllowExport);
					SetBoolAttribute(_Content, "UseAutoSensive", this.AllowPrint);

					WriteImageAttribute(_Content, "ClientIcon", this.Icon);
					WriteImageAttribute(_Content, "ClientImage", this.Logo);
				}
			}

			// Version attributes are written only for EVA files with IsTrial set.
			if (FileType == EntryFileType.EvaFile)
			{
				if (this.IsTrial) // save the Versions of the Program
				{
					SetCleanAttribute(_Content, "VersionOfLauncher", "Syrobex(TalneTix WinApp) " + Application.ProductVersion);
					SetCleanAttribute(_Content, "VersionOfEVA", Application.ProductVersion);
					SetCleanAttribute(_Content, "VersionOfEvaLib", LicenseHandler.Convert_Program_Version_inString(Program.Controller.LicenseChecker.ProgramVersion));
				}
			}
		}
	}

	/// <summary>
	/// Read all Client values from the XML-File under the given Content Block
	/// </summary>
	/// <param name="content">Content Block of the XML-File for this Client File</param>
	/// <param name="FileType"></param>
	protected override void ReadVersion4(XmlElement content, EntryFileType FileType)
	{
		if ((FileType == EntryFileType.SingleScriptFile) ||
			(FileType == EntryFileType.CapturedSession))
		{
			if (content.HasAttribute("ClientName"))
				this.Title = content.GetAttribute("ClientName");

			if (content.HasAttribute("ClientWindowTitle"))
				this.Description = content.GetAttribute("ClientWindowTitle");

			// Unlike names and icon, a missing KeepAlive always resets IsTrial to false.
			this.IsTrial = IsBoolAttributeTrue(content, "KeepAlive");

			this.Icon = ReadImageAttribute(content, "ClientIcon");
		}
	}

	/// <summary>
	/// Reads the Client values of a Captured Session File
	/// </summary>
	/// <param name="content">Content of Xml</param>
	/// <param name="FileType">identifies which Kind of File should be read</param>
	protected override void ReadVersion5(XmlElement content, EntryFileType FileType)
	{
		// Other file types carry no Content block for the client, so they are skipped before the
		// check that would throw.
		if ((FileType != EntryFileType.SingleScriptFile) &&
			(FileType != EntryFileType.CapturedSession) &&
			(FileType != EntryFileType.EvaFile))
			return;

		System.Xml.XmlElement _Content = content["Content"];
		if (_Content == null)
			throw new XmlEntryException("Missing Data: The \"<Content>\" part isn't within the Xml-File and was neccessary for reading it.");

		// Files of these types reuse the version 4 reader on the Content element, then add the
		// newer image and option flags.
		if ((FileType == EntryFileType.SingleScriptFile) || (FileType == EntryFileType.CapturedSession))
		{
			this.ReadVersion4(_Content, FileType);
			this.Logo = ReadImageAttribute(_Content, "ClientImage");
			// A missing flag reads as false, not the true default set by ResetState.
			this.ShowHelp = IsBoolAttributeTrue(_Content, "UseLoopCheck");
			this.ShowSplash = IsBoolAttributeTrue(_Content, "UseHotKey");
			this.AllowPrint = IsBoolAttributeTrue(_Content, "UseAutoSensive");
			this.ShowAbout = IsBoolAttributeTrue(_Content, "UseInterfaceEvents");
			this.AllowExport = IsBoolAttributeTrue(_Content, "UsePathSearch");
		}

		if (FileType == EntryFileType.EvaFile)
		{
			this.IsTrial = IsBoolAttributeTrue(_Content, "KeepAlive");
			// For EVA files the title, description and icon attribute names come from the string
			// table instead of literals.
			this.Title = GetAttributeOrEmpty(_Content, StringTable.GetString(40740));
			this.Description = GetAttributeOrEmpty(_Content, StringTable.GetString(40136));
			this.ShowHelp = IsBoolAttributeTrue(_Content, "UseLoopCheck");
			this.ShowSplash = IsBoolAttributeTrue(_Content, "UseHotKey");
			this.AllowPrint = IsBoolAttributeTrue(_Content, "UseAutoSensive");
			this.ShowAbout = IsBoolAttributeTrue(_Content, "UseInterfaceEvents");
			this.AllowExport = IsBoolAttributeTrue(_Content, "UsePathSearch");
			this.Icon = ReadImageAttribute(_Content, StringTable.GetString(40179));
			this.Logo = ReadImageAttribute(_Content, "ClientImage");
		}
	}

	/// <summary>
	/// Reads the Client values of EVA-Files
	/// </summary>
	/// <param name="content">Content of Xml</param>
	/// <param name="FileType">identifies which Kind of File should be read</param>
	protected override void ReadVersion6(XmlElement content, EntryFileType FileType)
	{
		if ((FileType != EntryFileType.SingleScriptFile) &&
			(FileType != EntryFileType.CapturedSession) &&
			(FileType != EntryFileType.EvaFile))
			return;

		System.Xml.XmlElement _Content = content["Content"];
		if (_Content == null)
			throw new XmlEntryException("Missing Data: The \"<Content>\" part isn't within the Xml-File and was neccessary for reading it.");

		// Version 6 reads all three file types alike; missing values become empty, false or null
		// instead of keeping earlier values.
		if (FileType == EntryFileType.SingleScriptFile
			|| FileType == EntryFileType.CapturedSession
			|| FileType == EntryFileType.EvaFile)
		{
			this.IsTrial = GetBoolAttributeOrFalse(_Content, "KeepAlive");
			this.Title = GetCleanAttributeOrEmpty(_Content, "ClientName");
			this.Description = GetCleanAttributeOrEmpty(_Content, "ClientWindowTitle");

			this.Icon = ReadImageAttribute(_Content, "ClientIcon");
			this.Logo = ReadImageAttribute(_Content, "ClientImage");

			this.ShowHelp = GetBoolAttributeOrFalse(_Content, "UseLoopCheck");
			this.ShowSplash = GetBoolAttributeOrFalse(_Content, "UseHotKey");
			this.AllowPrint = GetBoolAttributeOrFalse(_Content, "UseAutoSensive");
			this.ShowAbout = GetBoolAttributeOrFalse(_Content, "UseInterfaceEvents");
			this.AllowExport = GetBoolAttributeOrFalse(_Content, "UsePathSearch");
		}
	}
}
