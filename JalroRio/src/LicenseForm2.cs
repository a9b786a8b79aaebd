using System.Drawing;
using System.Windows.Forms;
using TechPreviewKeys = JalroRio.EvaLang.LangKeys.License_TechPreview;

/// <summary>
/// The second licence agreement, shown on every start of the edition that needs it: accept (OK)
/// or decline (Cancel).
/// </summary>
internal class LicenseForm2 : DocumentForm
{
    private Label lblLicense;
    private Button btnAccept;
    private Button btnDecline;

    public LicenseForm2()
    {
        InitializeComponent();
        OnSessionChanged();
    }

    protected override void OnSessionChanged()
    {
        Text = Program.Localizer.Translate(TechPreviewKeys.License_Form);
        lblLicense.Text = Program.Localizer.Translate(TechPreviewKeys.lbl_license);
        btnAccept.Text = Program.Localizer.Translate(TechPreviewKeys.btn_accept);
        btnDecline.Text = Program.Localizer.Translate(TechPreviewKeys.btn_decline);
    }

    private void InitializeComponent()
    {
        lblLicense = new Label();
        btnAccept = new Button();
        btnDecline = new Button();
        FlowLayoutPanel buttonPanel = new FlowLayoutPanel();
        SuspendLayout();

        lblLicense.Dock = DockStyle.Fill;
        lblLicense.Padding = new Padding(10);

        buttonPanel.Dock = DockStyle.Bottom;
        buttonPanel.FlowDirection = FlowDirection.RightToLeft;
        buttonPanel.AutoSize = true;
        buttonPanel.Padding = new Padding(5);

        btnAccept.AutoSize = true;
        btnAccept.DialogResult = DialogResult.OK;
        btnDecline.AutoSize = true;
        btnDecline.DialogResult = DialogResult.Cancel;
        buttonPanel.Controls.Add(btnDecline);
        buttonPanel.Controls.Add(btnAccept);

        Controls.Add(lblLicense);
        Controls.Add(buttonPanel);
        AcceptButton = btnAccept;
        CancelButton = btnDecline;
        ClientSize = new Size(500, 300);
        FormBorderStyle = FormBorderStyle.FixedDialog;
        MinimizeBox = false;
        MaximizeBox = false;
        StartPosition = FormStartPosition.CenterScreen;
        ResumeLayout(false);
        PerformLayout();
    }
}
