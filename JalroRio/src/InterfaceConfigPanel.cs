using System;
using System.Drawing;
using System.Windows.Forms;

using LangKeys = JalroRio.EvaLang.LangKeys;

/// <summary>
/// Interface settings of the package: start the application through the interface, and allow
/// interface connections. Each option is kept as a payload element of the profile tree, which the
/// project save writes with the rest of the profile.
/// </summary>
internal class InterfaceConfigPanel : BaseControl
{
    private System.ComponentModel.IContainer components = null;
    private FlowLayoutPanel pnl_Options;
    private CheckBox cb_InterfaceStartApp;
    private CheckBox cb_AllowInterfaceConnections;

    /// <summary>Set while the boxes are filled, so their events write nothing back.</summary>
    private bool isLoading;

    public InterfaceConfigPanel()
    {
        InitializeComponent();
    }

    protected override void OnSettingsChanged()
    {
        this.cb_InterfaceStartApp.Text = Program.Localizer.Translate(LangKeys.UC_InterfaceConfig.cb_InterfaceStartApp);
        this.cb_AllowInterfaceConnections.Text = Program.Localizer.Translate(LangKeys.UC_InterfaceConfig.cb_AllowInterfaceConnections);
    }

    public override void OnContentReloaded()
    {
        this.isLoading = true;
        this.cb_InterfaceStartApp.Checked = GetOption(LangKeys.UC_InterfaceConfig.cb_InterfaceStartApp);
        this.cb_AllowInterfaceConnections.Checked = GetOption(LangKeys.UC_InterfaceConfig.cb_AllowInterfaceConnections);
        this.isLoading = false;
    }

    private static bool GetOption(LangKeys.UC_InterfaceConfig option)
    {
        BinaryPayloadElement element = (BinaryPayloadElement)Program.Controller.Profile.FindByPath(typeof(LangKeys.UC_InterfaceConfig).Name, option.ToString(), typeof(BinaryPayloadElement));
        bool value;
        return element != null && Boolean.TryParse(element.ContentText(), out value) && value;
    }

    private static void SetOption(LangKeys.UC_InterfaceConfig option, bool value)
    {
        Program.Controller.Profile.AddItem2(typeof(LangKeys.UC_InterfaceConfig).Name).AddGroup(option.ToString()).Payload = value.ToString();
        Program.Controller.CurrentProjectState = ApplicationController.ProjectState.Modified;
    }

    private void OnOptionChanged(object sender, EventArgs e)
    {
        if (this.isLoading)
        {
            return;
        }
        if (sender == this.cb_InterfaceStartApp)
        {
            SetOption(LangKeys.UC_InterfaceConfig.cb_InterfaceStartApp, this.cb_InterfaceStartApp.Checked);
        }
        else if (sender == this.cb_AllowInterfaceConnections)
        {
            SetOption(LangKeys.UC_InterfaceConfig.cb_AllowInterfaceConnections, this.cb_AllowInterfaceConnections.Checked);
        }
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        this.pnl_Options = new FlowLayoutPanel();
        this.cb_InterfaceStartApp = new CheckBox();
        this.cb_AllowInterfaceConnections = new CheckBox();
        this.pnl_Options.SuspendLayout();
        this.SuspendLayout();
        this.cb_InterfaceStartApp.AutoSize = true;
        this.cb_InterfaceStartApp.Name = "cb_InterfaceStartApp";
        this.cb_InterfaceStartApp.CheckedChanged += new EventHandler(this.OnOptionChanged);
        this.cb_AllowInterfaceConnections.AutoSize = true;
        this.cb_AllowInterfaceConnections.Name = "cb_AllowInterfaceConnections";
        this.cb_AllowInterfaceConnections.CheckedChanged += new EventHandler(this.OnOptionChanged);
        this.pnl_Options.Controls.Add(this.cb_InterfaceStartApp);
        this.pnl_Options.Controls.Add(this.cb_AllowInterfaceConnections);
        this.pnl_Options.Dock = DockStyle.Fill;
        this.pnl_Options.FlowDirection = FlowDirection.TopDown;
        this.pnl_Options.Name = "pnl_Options";
        this.pnl_Options.Padding = new Padding(10);
        this.Controls.Add(this.pnl_Options);
        this.Name = "InterfaceConfigPanel";
        this.Size = new Size(450, 200);
        this.pnl_Options.ResumeLayout(false);
        this.pnl_Options.PerformLayout();
        this.ResumeLayout(false);
    }
}
