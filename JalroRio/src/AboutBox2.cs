using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using LicenceServerLibrary;
using AboutKeys = JalroRio.EvaLang.LangKeys.AboutBox;

/// <summary>
/// The about box: the versions of the program and of the parts it builds into a package (starter
/// and injected library carry the program's product version, as ApplicationInfo records them), and
/// the licensed edition.
/// </summary>
internal class AboutBox2 : DocumentForm
{
    private Label lblProgramVersion;
    private Label lblStarterVersion;
    private Label lblInjectedVersion;
    private Label lblEdition;
    private Button btnOk;

    public AboutBox2()
    {
        InitializeComponent();
        OnSessionChanged();
    }

    protected override void OnSessionChanged()
    {
        lblProgramVersion.Text = Program.Localizer.Translate(AboutKeys.TalneTix_Version) + " " + Assembly.GetExecutingAssembly().GetName().Version;
        lblStarterVersion.Text = Program.Localizer.Translate(AboutKeys.EvaStarter_Version) + " " + Application.ProductVersion;
        lblInjectedVersion.Text = Program.Localizer.Translate(AboutKeys.InjEva_Version) + " " + Application.ProductVersion;
        lblEdition.Text = Program.Localizer.Translate(EditionKey(Program.Controller.LicensedVersion));
        btnOk.Text = Program.Localizer.Translate(JalroRio.EvaLang.LangKeys.ExtMessageBox.btn_ok);
    }

    /// <summary>
    /// The same choice as the welcome screen's version text: an edition without its own text gets
    /// the normal one.
    /// </summary>
    private static AboutKeys EditionKey(LicenseHandler.Program_Version version)
    {
        switch (version)
        {
            case LicenseHandler.Program_Version.Engineering:
                return AboutKeys.VerText_Debug;
            case LicenseHandler.Program_Version.Trial:
                return AboutKeys.VerText_Trial;
            case LicenseHandler.Program_Version.Free:
                return AboutKeys.VerText_Free;
            case LicenseHandler.Program_Version.Professional:
                return AboutKeys.VerText_Pro;
            case LicenseHandler.Program_Version.Commercialized:
                return AboutKeys.VerText_Com;
            default:
                return AboutKeys.VerText_Normal;
        }
    }

    private void InitializeComponent()
    {
        lblProgramVersion = new Label();
        lblStarterVersion = new Label();
        lblInjectedVersion = new Label();
        lblEdition = new Label();
        btnOk = new Button();
        FlowLayoutPanel labelPanel = new FlowLayoutPanel();
        FlowLayoutPanel buttonPanel = new FlowLayoutPanel();
        SuspendLayout();

        labelPanel.Dock = DockStyle.Fill;
        labelPanel.FlowDirection = FlowDirection.TopDown;
        labelPanel.Padding = new Padding(10);
        foreach (Label label in new Label[] { lblProgramVersion, lblStarterVersion, lblInjectedVersion, lblEdition })
        {
            label.AutoSize = true;
            label.Margin = new Padding(3, 3, 3, 8);
            labelPanel.Controls.Add(label);
        }
        buttonPanel.Dock = DockStyle.Bottom;
        buttonPanel.FlowDirection = FlowDirection.RightToLeft;
        buttonPanel.AutoSize = true;
        buttonPanel.Padding = new Padding(5);
        btnOk.AutoSize = true;
        btnOk.DialogResult = DialogResult.OK;
        buttonPanel.Controls.Add(btnOk);

        Controls.Add(labelPanel);
        Controls.Add(buttonPanel);
        AcceptButton = btnOk;
        CancelButton = btnOk;
        ClientSize = new Size(380, 180);
        FormBorderStyle = FormBorderStyle.FixedDialog;
        MinimizeBox = false;
        MaximizeBox = false;
        ShowInTaskbar = false;
        StartPosition = FormStartPosition.CenterParent;
        ResumeLayout(false);
        PerformLayout();
    }
}
