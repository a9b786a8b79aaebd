using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using LangKeys = JalroRio.EvaLang.LangKeys;

/// <summary>
/// Asks for a new file extension and adds it to DataSet.FileAssociations without an application.
/// An empty entry or an extension already in the table closes nothing and adds nothing.
/// </summary>
internal class FileAssociationForm : DocumentForm
{
    private System.ComponentModel.IContainer components = null;
    private Label lbl_NewFileAssociation;
    private TextBox txt_NewAssociation;
    private FlowLayoutPanel pnl_Buttons;
    private Button btn_Ok;
    private Button btn_Cancel;

    public FileAssociationForm()
    {
        InitializeComponent();
    }

    protected override void OnSessionChanged()
    {
        this.Text = Program.Localizer.Translate(LangKeys.NewFileAssociation.lbl_newfileassociation);
        this.lbl_NewFileAssociation.Text = Program.Localizer.Translate(LangKeys.NewFileAssociation.lbl_newfileassociation);
        // The preset entry is selected, so typing replaces it.
        this.txt_NewAssociation.Text = Program.Localizer.Translate(LangKeys.NewFileAssociation.txt_NewAssociation);
        this.txt_NewAssociation.SelectAll();
        this.btn_Ok.Text = Program.Localizer.Translate(LangKeys.NewFileAssociation.btn_ok);
        this.btn_Cancel.Text = Program.Localizer.Translate(LangKeys.NewFileAssociation.btn_cancel);
    }

    /// <summary>
    /// The extension is stored with a leading dot, as the captured registry names them.
    /// </summary>
    private void btn_Ok_Click(object sender, EventArgs e)
    {
        string extension = this.txt_NewAssociation.Text.Trim();
        if (String.IsNullOrEmpty(extension.TrimStart('.')))
        {
            return;
        }
        if (!extension.StartsWith("."))
        {
            extension = "." + extension;
        }
        bool exists = false;
        foreach (JalroRio.EvaDataSet.AssociationRow row in Program.Controller.DataSet.FileAssociations.Rows)
        {
            exists |= row.RowState != DataRowState.Deleted && row.Extension == extension;
        }
        if (!exists)
        {
            Program.Controller.DataSet.FileAssociations.AddAssociationRow(extension, null);
            Program.Controller.CurrentProjectState = ApplicationController.ProjectState.Modified;
        }
        this.DialogResult = DialogResult.OK;
        this.Close();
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
        this.lbl_NewFileAssociation = new Label();
        this.txt_NewAssociation = new TextBox();
        this.pnl_Buttons = new FlowLayoutPanel();
        this.btn_Ok = new Button();
        this.btn_Cancel = new Button();
        this.pnl_Buttons.SuspendLayout();
        this.SuspendLayout();
        this.lbl_NewFileAssociation.AutoSize = true;
        this.lbl_NewFileAssociation.Dock = DockStyle.Top;
        this.lbl_NewFileAssociation.Name = "lbl_NewFileAssociation";
        this.lbl_NewFileAssociation.Padding = new Padding(0, 0, 0, 5);
        this.txt_NewAssociation.Dock = DockStyle.Top;
        this.txt_NewAssociation.Name = "txt_NewAssociation";
        this.pnl_Buttons.AutoSize = true;
        this.pnl_Buttons.Controls.Add(this.btn_Cancel);
        this.pnl_Buttons.Controls.Add(this.btn_Ok);
        this.pnl_Buttons.Dock = DockStyle.Bottom;
        this.pnl_Buttons.FlowDirection = FlowDirection.RightToLeft;
        this.pnl_Buttons.Name = "pnl_Buttons";
        this.btn_Ok.Name = "btn_Ok";
        this.btn_Ok.Size = new Size(75, 23);
        this.btn_Ok.Click += new EventHandler(this.btn_Ok_Click);
        this.btn_Cancel.DialogResult = DialogResult.Cancel;
        this.btn_Cancel.Name = "btn_Cancel";
        this.btn_Cancel.Size = new Size(75, 23);
        this.AcceptButton = this.btn_Ok;
        this.CancelButton = this.btn_Cancel;
        this.ClientSize = new Size(300, 90);
        this.Controls.Add(this.txt_NewAssociation);
        this.Controls.Add(this.lbl_NewFileAssociation);
        this.Controls.Add(this.pnl_Buttons);
        this.FormBorderStyle = FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "FileAssociationForm";
        this.Padding = new Padding(5);
        this.StartPosition = FormStartPosition.CenterParent;
        this.pnl_Buttons.ResumeLayout(false);
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
