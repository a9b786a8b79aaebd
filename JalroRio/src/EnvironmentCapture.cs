using System;
using System.Xml;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using EvaControls;

/// <summary>
/// Snapshot of the scanning process's OS version, build, pointer width and machine name. It is
/// stored in the document and compared with the current process when the document is used again.
/// </summary>
class EnvironmentCapture : XmlSettingsBase
{
    private Version m_AppVersion;
    private Version m_OsVersion;
    private bool m_Is64Bit;
    private string m_MachineName;

    #region Properties
    public Version AppVersion
    {
        get { return m_AppVersion; }
        set { m_AppVersion = value; }
    }

    public Version OsVersion
    {
        get { return m_OsVersion; }
        set { m_OsVersion = value; }
    }

    public bool Is64Bit
    {
        get { return m_Is64Bit; }
        set { m_Is64Bit = value; }
    }

    public string MachineName
    {
        get { return m_MachineName; }
        set { m_MachineName = value; }
    }
    #endregion

    /// <summary>
    /// Fills every field from the current process. HasCapturedVersion is true afterwards, so
    /// CreateXml writes the section.
    /// </summary>
    public void Capture()
    {
        // OS Version
        Version v = Environment.OSVersion.Version;
        OsVersion = v;
        // Syrobex version
        AppVersion = Assembly.GetExecutingAssembly().GetName().Version;
        // OS Architecture
        Is64Bit = (Marshal.SizeOf(typeof(IntPtr)) == (8));
        // system name
        MachineName = Environment.MachineName;
    }

    /// <summary>
    /// in case of mismatch warning will be displayed "Scanned on <OS type>. This computer is <OS type>"
    /// in case of acceptance operation continue
    /// in case of rejection BackgroundWorkerEx.CancelException is thrown. This will not display a message.
    /// </summary>
    internal void WarnPrescanDifferent()
    {
        WarnEnvironment_Impl(JalroRio.EvaLang.LangKeys.Config_CaptureEnvironment.msg_Descr_PrescanDifferent, JalroRio.EvaLang.LangKeys.Config_CaptureEnvironment.msg_Title_PrescanDifferent);
    }

    /// <summary>
    /// in case of mismatch warning will be displayed "Scanned on <OS type>. This computer is <OS type> reinstall needed/advised"
    /// in case of acceptance operation continue
    /// in case of rejection BackgroundWorkerEx.CancelException is thrown. This will not display a message.
    /// </summary>
    internal void WarnReinstallDifference()
    {
        WarnEnvironment_Impl(JalroRio.EvaLang.LangKeys.Config_CaptureEnvironment.msg_Descr_CapEnvironmentDiff_ForReInstall, JalroRio.EvaLang.LangKeys.Config_CaptureEnvironment.msg_Title_CapEnvironmentDiff_ForReInstall);
    }



    internal bool HasCapturedVersion()
    {
        //0.0.0.0
        if (this.OsVersion.Equals(new Version(0, 0, 0, 0)))
        {
            return false;
        }

        return true;
    }

    private void WarnEnvironment_Impl(JalroRio.EvaLang.LangKeys.Config_CaptureEnvironment descript, JalroRio.EvaLang.LangKeys.Config_CaptureEnvironment title)
    {

        // After ResetState, a document without an environment section keeps OsVersion 0.0.0.0. No
        // comparison is made and no dialog appears.
        if (!HasCapturedVersion())
        {
            return;
        }

        // This is the pointer size of the running process, so a 32-bit process on 64-bit Windows
        // also yields false here.
        bool is64Bit = (Marshal.SizeOf(typeof(IntPtr)) == (8));
        // Any one difference triggers the prompt. The branches below name only the first that
        // applies, checking architecture, then OS version, then machine name.
        if ((this.Is64Bit != is64Bit)
                || (this.OsVersion != Environment.OSVersion.Version)
                || !string.Equals(this.MachineName, Environment.MachineName))
        {
            //operation mismatch
            string sb = "";
            
            if (this.Is64Bit != is64Bit)
            {
                sb = Program.Localizer.Translate(JalroRio.EvaLang.LangKeys.Config_CaptureEnvironment.msg_sysArchitectureDifferent);
            } 
            else if (this.OsVersion != Environment.OSVersion.Version)
            {
                sb = Program.Localizer.Translate(JalroRio.EvaLang.LangKeys.Config_CaptureEnvironment.msg_OSVersionDiff);
            }
            else if (!string.Equals(this.MachineName, Environment.MachineName))
            {
                sb = Program.Localizer.Translate(JalroRio.EvaLang.LangKeys.Config_CaptureEnvironment.msg_systemNameDiff);
            }
            sb += StringTable.een(38683);
            sb += Program.Localizer.Translate(descript);
            // Continue
            DialogResult res = MessageDialog.ShowQuestion(Program.Localizer.Translate(title), sb);
            // Only an explicit No cancels; any other answer continues the operation.
            if (res == DialogResult.No)
            {
                // Thrown as a silent cancel; no message is shown for it.
                throw new EvaControls.BackgroundWorkerEx.CancelException();
            }        
        }
    }

    #region Sessions
    override public void ResetState()
    {
        this.OsVersion = new Version(0, 0, 0, 0);
        this.AppVersion = new Version(0, 0, 0, 0);
        this.Is64Bit = false;
        this.MachineName = string.Empty;
    }

    override public void OnInitialized()
    {
    }

    override public void CreateXml(XmlElement parent, EntryFileType FileType, JalroRio.EvaDataSet.ApplicationsRow EntryPointRow)
    {
        switch (FileType)
        {
            case EntryFileType.Project:
            case EntryFileType.ReProjectEmbedded:
            case EntryFileType.Scan:
                if (!HasCapturedVersion()) return;

                XmlElement uc = parent.OwnerDocument.CreateElement(StringTable.een(37890));

                parent.AppendChild(uc);

                SetCleanAttribute(uc, StringTable.een(37937), this.AppVersion.ToString());
                SetCleanAttribute(uc, StringTable.een(38362), this.OsVersion.ToString());
                SetBoolAttribute(uc, StringTable.een(38349), this.Is64Bit);
                // The machine name is written only for ReProjectEmbedded. The other types store
                // versions and architecture only.
                switch (FileType)
                {
                    case EntryFileType.ReProjectEmbedded:
                        SetCleanAttribute(uc, StringTable.een(38390), this.MachineName);
                        break;
                }
                break;
            default:
                break;
        }
    }

    #region LoadingXml

    /// <summary>
    /// Version 4 documents are not read for an environment section.
    /// </summary>
    protected override void ReadVersion4(XmlElement e, EntryFileType x)
    {
    }

    protected override void ReadVersion5(XmlElement parent, EntryFileType FileType)
    {
        switch (FileType)
        {
            case EntryFileType.Project:
            case EntryFileType.ReProjectEmbedded:
            case EntryFileType.Scan:
                RetrieveValues(parent, FileType);
                break;
        }
    }

    protected override void ReadVersion6(XmlElement parent, EntryFileType FileType)
    {
        switch (FileType)
        {
            case EntryFileType.Project:
            case EntryFileType.ReProjectEmbedded:
            case EntryFileType.Scan:
                RetrieveValues(parent, FileType);
                break;
        }
    }

    private void RetrieveValues(XmlElement e, EntryFileType x)
    {
        XmlElement ucNode = e[StringTable.een(37890)];
        if (ucNode == null) return;
        // Version parsing throws if the attribute text is not a valid version string.
        this.AppVersion = new Version(GetCleanAttribute(ucNode, StringTable.een(37937)));
        this.OsVersion = new Version(GetCleanAttribute(ucNode, StringTable.een(38362)));
        this.Is64Bit = GetBoolAttributeOrFalse(ucNode, StringTable.een(38349));
        switch (x)
        {
            case EntryFileType.ReProjectEmbedded:
                // This mirrors CreateXml. For Project and Scan, MachineName keeps its previous
                // value, which is empty after ResetState. The name comparison in the warning then
                // differs from Environment.MachineName.
                this.MachineName = GetCleanAttribute(ucNode, StringTable.een(38390));
                break;
        }
    }
    #endregion 
    #endregion
}
