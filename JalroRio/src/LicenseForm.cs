using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using LicenseKeys = JalroRio.EvaLang.LangKeys.License;

/// <summary>
/// The licence agreement. At the first start it must be accepted (OK) or declined (Cancel); opened
/// read-only from the ribbon it only shows the text with one button that closes it. The text can be
/// printed in both modes.
/// </summary>
internal class LicenseForm : DocumentForm
{
    private readonly bool readOnly;
    private TextBox txtAgreement;
    private Button btnAccept;
    private Button btnDecline;
    private Button btnPrint;
    private int printedChars;

    public LicenseForm(bool readOnly)
    {
        this.readOnly = readOnly;
        InitializeComponent();
        OnSessionChanged();
    }

    protected override void OnSessionChanged()
    {
        Text = Program.Localizer.Translate(LicenseKeys.License_Form2);
        txtAgreement.Text = Program.Localizer.Translate(LicenseKeys.txb_licenceAgreement);
        btnAccept.Text = Program.Localizer.Translate(readOnly ? LicenseKeys.btn_accept_ok : LicenseKeys.btn_accept);
        btnDecline.Text = Program.Localizer.Translate(LicenseKeys.btn_decline);
        btnPrint.Text = Program.Localizer.Translate(LicenseKeys.btn_print);
    }

    private void BtnPrint_Click(object sender, EventArgs e)
    {
        using (PrintDocument document = new PrintDocument())
        using (PrintDialog dialog = new PrintDialog())
        {
            document.DocumentName = Text;
            document.PrintPage += PrintPage;
            dialog.Document = document;
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                printedChars = 0;
                document.Print();
            }
        }
    }

    /// <summary>
    /// Prints as much of the remaining text as fits on the page and asks for another page while
    /// text is left.
    /// </summary>
    private void PrintPage(object sender, PrintPageEventArgs e)
    {
        string rest = txtAgreement.Text.Substring(printedChars);
        int chars;
        int lines;
        e.Graphics.MeasureString(rest, txtAgreement.Font, e.MarginBounds.Size, StringFormat.GenericTypographic, out chars, out lines);
        e.Graphics.DrawString(rest.Substring(0, chars), txtAgreement.Font, Brushes.Black, e.MarginBounds, StringFormat.GenericTypographic);
        printedChars += chars;
        e.HasMorePages = chars > 0 && printedChars < txtAgreement.Text.Length;
    }

    private void InitializeComponent()
    {
        txtAgreement = new TextBox();
        btnAccept = new Button();
        btnDecline = new Button();
        btnPrint = new Button();
        FlowLayoutPanel buttonPanel = new FlowLayoutPanel();
        SuspendLayout();

        txtAgreement.Multiline = true;
        txtAgreement.ReadOnly = true;
        txtAgreement.ScrollBars = ScrollBars.Vertical;
        txtAgreement.BackColor = SystemColors.Window;
        txtAgreement.Dock = DockStyle.Fill;
        txtAgreement.TabStop = false;

        buttonPanel.Dock = DockStyle.Bottom;
        buttonPanel.FlowDirection = FlowDirection.RightToLeft;
        buttonPanel.AutoSize = true;
        buttonPanel.Padding = new Padding(5);

        btnAccept.AutoSize = true;
        btnAccept.DialogResult = DialogResult.OK;
        btnDecline.AutoSize = true;
        btnDecline.DialogResult = DialogResult.Cancel;
        // Read-only, the agreement has nothing to decline: the one button closes it.
        btnDecline.Visible = !readOnly;
        btnPrint.AutoSize = true;
        btnPrint.Click += BtnPrint_Click;

        buttonPanel.Controls.Add(btnDecline);
        buttonPanel.Controls.Add(btnAccept);
        buttonPanel.Controls.Add(btnPrint);

        Controls.Add(txtAgreement);
        Controls.Add(buttonPanel);
        AcceptButton = btnAccept;
        CancelButton = readOnly ? btnAccept : btnDecline;
        ClientSize = new Size(600, 450);
        MinimizeBox = false;
        MaximizeBox = false;
        ShowInTaskbar = !readOnly;
        StartPosition = FormStartPosition.CenterScreen;
        ResumeLayout(false);
        PerformLayout();
    }
}
