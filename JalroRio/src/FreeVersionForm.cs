using System.Drawing;
using System.Windows.Forms;
using FreeVersionKeys = JalroRio.EvaLang.LangKeys.Form_FreeVersion;

/// <summary>
/// Shown where a feature is not licensed: hosts the free-version panel with its texts and links.
/// </summary>
internal class FreeVersionForm : DocumentForm
{
    private FreeVersionPanel freeVersionPanel;
    private Button btnOk;

    public FreeVersionForm()
    {
        InitializeComponent();
        OnSessionChanged();
    }

    protected override void OnSessionChanged()
    {
        Text = Program.Localizer.Translate(FreeVersionKeys.FreeVersion);
        btnOk.Text = Program.Localizer.Translate(FreeVersionKeys.btn_ok);
    }

    private void InitializeComponent()
    {
        freeVersionPanel = new FreeVersionPanel();
        btnOk = new Button();
        FlowLayoutPanel buttonPanel = new FlowLayoutPanel();
        SuspendLayout();

        freeVersionPanel.Dock = DockStyle.Fill;

        buttonPanel.Dock = DockStyle.Bottom;
        buttonPanel.FlowDirection = FlowDirection.RightToLeft;
        buttonPanel.AutoSize = true;
        buttonPanel.Padding = new Padding(5);
        btnOk.AutoSize = true;
        btnOk.DialogResult = DialogResult.OK;
        buttonPanel.Controls.Add(btnOk);

        Controls.Add(freeVersionPanel);
        Controls.Add(buttonPanel);
        AcceptButton = btnOk;
        CancelButton = btnOk;
        ClientSize = new Size(509, 440);
        FormBorderStyle = FormBorderStyle.FixedDialog;
        MinimizeBox = false;
        MaximizeBox = false;
        StartPosition = FormStartPosition.CenterParent;
        ResumeLayout(false);
        PerformLayout();
    }
}
