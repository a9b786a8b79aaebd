using System;
using System.Drawing;
using System.Windows.Forms;
using JalroRio;

using LangKeys = JalroRio.EvaLang.LangKeys;

/// <summary>
/// Capture settings: the application's name (Configuration.Header), the capture folder
/// (Configuration.Thumbnails), the drives and registry roots to scan (the file store's drive list
/// and the registry store's root list) and a pointer to the virtualization service.
/// </summary>
internal class CaptureSettingsPanel : BaseControl
{
    private System.ComponentModel.IContainer components = null;
    private TableLayoutPanel pnl_Main;
    private GroupBox grp_AppName;
    private Label lbl_AppName;
    private TextBox txt_AppName;
    private GroupBox grp_CapturePath;
    private Label lbl_CapturePath;
    private TextBox txt_CapturePath;
    private Button btn_CapturePath;
    private GroupBox grp_ScanArea;
    private Label lbl_ScanArea;
    private Button btn_ScanArea;
    private Label lbl_Drives;
    private CheckedListBox clb_Drives;
    private Label lbl_RegistryRoots;
    private CheckedListBox clb_RegistryRoots;
    private GroupBox grp_VirtService;
    private Label lbl_VirtService;
    private LinkLabel llbl_VirtService;

    /// <summary>Set while the lists are filled, so their check events write nothing back.</summary>
    private bool isLoading;
    private bool showDetails;

    public CaptureSettingsPanel()
    {
        InitializeComponent();
    }

    /// <summary>
    /// With details, the drive and registry root lists are shown; without, only the scan area
    /// button, which shows them.
    /// </summary>
    public bool ShowDetails
    {
        get { return this.showDetails; }
        set
        {
            this.showDetails = value;
            this.lbl_Drives.Visible = value;
            this.clb_Drives.Visible = value;
            this.lbl_RegistryRoots.Visible = value;
            this.clb_RegistryRoots.Visible = value;
            this.btn_ScanArea.Visible = !value;
        }
    }

    protected override void OnSettingsChanged()
    {
        this.grp_AppName.Text = Program.Localizer.Translate(LangKeys.CaptureSettings.grp_appName);
        this.lbl_AppName.Text = Program.Localizer.Translate(LangKeys.CaptureSettings.lbl_appName_ext);
        this.grp_CapturePath.Text = Program.Localizer.Translate(LangKeys.CaptureSettings.grp_captPath);
        this.lbl_CapturePath.Text = Program.Localizer.Translate(LangKeys.CaptureSettings.lbl_captPath_ext);
        this.grp_ScanArea.Text = Program.Localizer.Translate(LangKeys.CaptureSettings.grp_scanArea);
        this.lbl_ScanArea.Text = Program.Localizer.Translate(LangKeys.CaptureSettings.lbl_scanArea_ext);
        this.btn_ScanArea.Text = Program.Localizer.Translate(LangKeys.CaptureSettings.btn_scanArea);
        this.lbl_Drives.Text = Program.Localizer.Translate(LangKeys.ScanArea.grp_filesystem);
        this.lbl_RegistryRoots.Text = Program.Localizer.Translate(LangKeys.ScanArea.grp_registry);
        this.grp_VirtService.Text = Program.Localizer.Translate(LangKeys.CaptureSettings.grp_virtService);
        this.lbl_VirtService.Text = Program.Localizer.Translate(LangKeys.CaptureSettings.lbl_virtService);
        this.llbl_VirtService.Text = Program.Localizer.Translate(LangKeys.CaptureSettings.llbl_virtService);
    }

    public override void OnContentReloaded()
    {
        this.isLoading = true;
        this.txt_AppName.Text = Program.Controller.Configuration.Header.AppName;
        this.txt_CapturePath.Text = Program.Controller.Configuration.Thumbnails.SaveDirectory;
        FillList(this.clb_Drives, Program.Controller.ReportBuilder.DriveList);
        FillList(this.clb_RegistryRoots, Program.Controller.ReportPrinter.Store);
        this.isLoading = false;
    }

    private static void FillList(CheckedListBox list, FlaggedElement roots)
    {
        list.Items.Clear();
        if (roots == null)
        {
            return;
        }
        foreach (FlaggedElement root in roots.ChildList)
        {
            list.Items.Add(root.Name, root.Selected);
        }
    }

    private static void CheckRoot(FlaggedElement roots, object name, CheckState state)
    {
        if (roots == null)
        {
            return;
        }
        FlaggedElement root = roots.FindChildNamed(Convert.ToString(name));
        if (root != null)
        {
            root.Selected = (state == CheckState.Checked);
        }
    }

    private void clb_Drives_ItemCheck(object sender, ItemCheckEventArgs e)
    {
        if (!this.isLoading)
        {
            CheckRoot(Program.Controller.ReportBuilder.DriveList, this.clb_Drives.Items[e.Index], e.NewValue);
        }
    }

    private void clb_RegistryRoots_ItemCheck(object sender, ItemCheckEventArgs e)
    {
        if (!this.isLoading)
        {
            CheckRoot(Program.Controller.ReportPrinter.Store, this.clb_RegistryRoots.Items[e.Index], e.NewValue);
        }
    }

    private void txt_AppName_TextChanged(object sender, EventArgs e)
    {
        if (!this.isLoading)
        {
            Program.Controller.Configuration.Header.AppName = this.txt_AppName.Text;
        }
    }

    /// <summary>
    /// The folder is taken when the box is left; it is created if missing and probed for write
    /// access, and a failure is shown.
    /// </summary>
    private void ApplyCapturePath()
    {
        if (this.isLoading)
        {
            return;
        }
        Program.Controller.Configuration.Thumbnails.SaveDirectory = this.txt_CapturePath.Text;
        try
        {
            Program.Controller.Configuration.Thumbnails.EnsureOutputDirectory();
        }
        catch (ApplicationController.SessionException ex)
        {
            MessageDialog.ShowError(Program.Localizer.Translate(LangKeys.ExtMessageBox.title_error), Program.Localizer.Translate(LangKeys.CaptureSettings.msg_OpenCapturePath_Error), ex);
        }
    }

    private void txt_CapturePath_Leave(object sender, EventArgs e)
    {
        ApplyCapturePath();
    }

    private void btn_CapturePath_Click(object sender, EventArgs e)
    {
        FolderBrowserDialog folderDialog = new FolderBrowserDialog();
        folderDialog.SelectedPath = this.txt_CapturePath.Text;
        if (folderDialog.ShowDialog() != DialogResult.OK)
        {
            return;
        }
        this.txt_CapturePath.Text = folderDialog.SelectedPath;
        ApplyCapturePath();
    }

    private void btn_ScanArea_Click(object sender, EventArgs e)
    {
        this.ShowDetails = true;
    }

    private void llbl_VirtService_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        VirtServiceWizard wizard = new VirtServiceWizard();
        wizard.ShowDialog();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private static Label NewLabel(string name)
    {
        Label label = new Label();
        label.AutoSize = true;
        label.Dock = DockStyle.Top;
        label.Name = name;
        label.Padding = new Padding(0, 0, 0, 3);
        return label;
    }

    private static GroupBox NewGroup(string name)
    {
        GroupBox group = new GroupBox();
        group.AutoSize = true;
        group.Dock = DockStyle.Top;
        group.Name = name;
        group.Padding = new Padding(6);
        return group;
    }

    private void InitializeComponent()
    {
        this.pnl_Main = new TableLayoutPanel();
        this.grp_AppName = NewGroup("grp_AppName");
        this.lbl_AppName = NewLabel("lbl_AppName");
        this.txt_AppName = new TextBox();
        this.grp_CapturePath = NewGroup("grp_CapturePath");
        this.lbl_CapturePath = NewLabel("lbl_CapturePath");
        this.txt_CapturePath = new TextBox();
        this.btn_CapturePath = new Button();
        this.grp_ScanArea = NewGroup("grp_ScanArea");
        this.lbl_ScanArea = NewLabel("lbl_ScanArea");
        this.btn_ScanArea = new Button();
        this.lbl_Drives = NewLabel("lbl_Drives");
        this.clb_Drives = new CheckedListBox();
        this.lbl_RegistryRoots = NewLabel("lbl_RegistryRoots");
        this.clb_RegistryRoots = new CheckedListBox();
        this.grp_VirtService = NewGroup("grp_VirtService");
        this.lbl_VirtService = NewLabel("lbl_VirtService");
        this.llbl_VirtService = new LinkLabel();
        this.pnl_Main.SuspendLayout();
        this.SuspendLayout();
        // 
        // grp_AppName
        // 
        this.txt_AppName.Dock = DockStyle.Top;
        this.txt_AppName.Name = "txt_AppName";
        this.txt_AppName.TextChanged += new EventHandler(this.txt_AppName_TextChanged);
        this.grp_AppName.Controls.Add(this.txt_AppName);
        this.grp_AppName.Controls.Add(this.lbl_AppName);
        // 
        // grp_CapturePath
        // 
        this.txt_CapturePath.Dock = DockStyle.Fill;
        this.txt_CapturePath.Name = "txt_CapturePath";
        this.txt_CapturePath.Leave += new EventHandler(this.txt_CapturePath_Leave);
        this.btn_CapturePath.Dock = DockStyle.Right;
        this.btn_CapturePath.Name = "btn_CapturePath";
        this.btn_CapturePath.Size = new Size(30, 23);
        this.btn_CapturePath.Text = "...";
        this.btn_CapturePath.Click += new EventHandler(this.btn_CapturePath_Click);
        Panel pathRow = new Panel();
        pathRow.Dock = DockStyle.Top;
        pathRow.Height = 24;
        pathRow.Controls.Add(this.txt_CapturePath);
        pathRow.Controls.Add(this.btn_CapturePath);
        this.grp_CapturePath.Controls.Add(pathRow);
        this.grp_CapturePath.Controls.Add(this.lbl_CapturePath);
        // 
        // grp_ScanArea
        // 
        this.btn_ScanArea.AutoSize = true;
        this.btn_ScanArea.Dock = DockStyle.Top;
        this.btn_ScanArea.Name = "btn_ScanArea";
        this.btn_ScanArea.Click += new EventHandler(this.btn_ScanArea_Click);
        this.clb_Drives.CheckOnClick = true;
        this.clb_Drives.Dock = DockStyle.Top;
        this.clb_Drives.Height = 70;
        this.clb_Drives.Name = "clb_Drives";
        this.clb_Drives.ItemCheck += new ItemCheckEventHandler(this.clb_Drives_ItemCheck);
        this.clb_RegistryRoots.CheckOnClick = true;
        this.clb_RegistryRoots.Dock = DockStyle.Top;
        this.clb_RegistryRoots.Height = 70;
        this.clb_RegistryRoots.Name = "clb_RegistryRoots";
        this.clb_RegistryRoots.ItemCheck += new ItemCheckEventHandler(this.clb_RegistryRoots_ItemCheck);
        this.grp_ScanArea.Controls.Add(this.clb_RegistryRoots);
        this.grp_ScanArea.Controls.Add(this.lbl_RegistryRoots);
        this.grp_ScanArea.Controls.Add(this.clb_Drives);
        this.grp_ScanArea.Controls.Add(this.lbl_Drives);
        this.grp_ScanArea.Controls.Add(this.btn_ScanArea);
        this.grp_ScanArea.Controls.Add(this.lbl_ScanArea);
        // 
        // grp_VirtService
        // 
        this.llbl_VirtService.AutoSize = true;
        this.llbl_VirtService.Dock = DockStyle.Top;
        this.llbl_VirtService.Name = "llbl_VirtService";
        this.llbl_VirtService.LinkClicked += new LinkLabelLinkClickedEventHandler(this.llbl_VirtService_LinkClicked);
        this.grp_VirtService.Controls.Add(this.llbl_VirtService);
        this.grp_VirtService.Controls.Add(this.lbl_VirtService);
        // 
        // pnl_Main
        // 
        this.pnl_Main.AutoScroll = true;
        this.pnl_Main.ColumnCount = 1;
        this.pnl_Main.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        this.pnl_Main.Controls.Add(this.grp_AppName, 0, 0);
        this.pnl_Main.Controls.Add(this.grp_CapturePath, 0, 1);
        this.pnl_Main.Controls.Add(this.grp_ScanArea, 0, 2);
        this.pnl_Main.Controls.Add(this.grp_VirtService, 0, 3);
        this.pnl_Main.Dock = DockStyle.Fill;
        this.pnl_Main.Name = "pnl_Main";
        this.pnl_Main.RowCount = 5;
        for (int i = 0; i < 4; i++)
        {
            this.pnl_Main.RowStyles.Add(new RowStyle(SizeType.AutoSize));
        }
        this.pnl_Main.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
        // 
        // CaptureSettingsPanel
        // 
        this.Controls.Add(this.pnl_Main);
        this.Name = "CaptureSettingsPanel";
        this.Size = new Size(444, 350);
        this.ShowDetails = false;
        this.pnl_Main.ResumeLayout(false);
        this.ResumeLayout(false);
    }
}
