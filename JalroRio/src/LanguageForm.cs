using System;
using System.Drawing;
using System.Windows.Forms;
using OptionsKeys = JalroRio.EvaLang.LangKeys.Options;

/// <summary>
/// The language choice at the first start. The string pool has one text per language region; each
/// region is listed under its name, and OK stores the chosen one in Program.Localizer.Region.
/// </summary>
internal class LanguageForm : DocumentForm
{
    private Label lblLanguage;
    private ComboBox cbxLanguage;
    private Button btnOk;

    public LanguageForm()
    {
        InitializeComponent();
        cbxLanguage.Items.Add(LocalizationStore.RegionKind.Primary);
        cbxLanguage.Items.Add(LocalizationStore.RegionKind.Alternate);
        // Until a language is chosen, the localizer reads the default region.
        LocalizationStore.RegionKind current = Program.Localizer.Region;
        cbxLanguage.SelectedItem = current == LocalizationStore.RegionKind.Unspecified ? LocalizationStore.RegionKind.Primary : current;
        OnSessionChanged();
    }

    protected override void OnSessionChanged()
    {
        Text = Program.Localizer.Translate(OptionsKeys.lbl_language);
        lblLanguage.Text = Program.Localizer.Translate(OptionsKeys.lbl_language);
        btnOk.Text = Program.Localizer.Translate(OptionsKeys.btn_ok);
    }

    private void BtnOk_Click(object sender, EventArgs e)
    {
        Program.Localizer.Region = (LocalizationStore.RegionKind)cbxLanguage.SelectedItem;
    }

    private void InitializeComponent()
    {
        lblLanguage = new Label();
        cbxLanguage = new ComboBox();
        btnOk = new Button();
        SuspendLayout();

        lblLanguage.AutoSize = true;
        lblLanguage.Location = new Point(12, 15);
        cbxLanguage.DropDownStyle = ComboBoxStyle.DropDownList;
        cbxLanguage.Location = new Point(12, 40);
        cbxLanguage.Size = new Size(260, 21);
        btnOk.AutoSize = true;
        btnOk.Location = new Point(197, 75);
        btnOk.DialogResult = DialogResult.OK;
        btnOk.Click += BtnOk_Click;

        Controls.Add(lblLanguage);
        Controls.Add(cbxLanguage);
        Controls.Add(btnOk);
        AcceptButton = btnOk;
        ClientSize = new Size(284, 110);
        // The dialog closes only through OK, so a language is always chosen.
        ControlBox = false;
        FormBorderStyle = FormBorderStyle.FixedDialog;
        StartPosition = FormStartPosition.CenterScreen;
        ResumeLayout(false);
        PerformLayout();
    }
}
