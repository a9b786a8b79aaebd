using System;
using System.Drawing;
using System.Windows.Forms;
using JalroRio;

using LangKeys = JalroRio.EvaLang.LangKeys;

/// <summary>
/// Adds one environment variable of the package or changes an existing one. The key must not be
/// empty and must not be used by another variable of the same application (or another global one);
/// the row is written only on OK.
/// </summary>
internal class EnvironmentVariableForm : DocumentForm
{
    private System.ComponentModel.IContainer components = null;
    private TableLayoutPanel pnl_Fields;
    private Label lbl_Key;
    private TextBox txt_Key;
    private Label lbl_Value;
    private TextBox txt_Value;
    private FlowLayoutPanel pnl_Buttons;
    private Button btn_Ok;
    private Button btn_Cancel;

    /// <summary>The row being changed, or null when a new variable is added.</summary>
    private EvaDataSet.EnvironmentVariablesRow editRow;

    public EnvironmentVariableForm(EvaDataSet.EnvironmentVariablesRow row)
    {
        InitializeComponent();
        this.editRow = row;
        if (row != null)
        {
            this.txt_Key.Text = row.VariableName;
            this.txt_Value.Text = row.VariableValue;
        }
    }

    protected override void OnSessionChanged()
    {
        this.Text = Program.Localizer.Translate(this.editRow == null ? LangKeys.EnvirVariable_Form.EnvirVariable_Form_Title_Add : LangKeys.EnvirVariable_Form.EnvirVariable_Form_Title_Change);
        this.lbl_Key.Text = Program.Localizer.Translate(LangKeys.EnvirVariable_Form.lbl_key);
        this.lbl_Value.Text = Program.Localizer.Translate(LangKeys.EnvirVariable_Form.lbl_value);
        this.btn_Ok.Text = Program.Localizer.Translate(LangKeys.EnvirVariable_Form.btn_ok);
        this.btn_Cancel.Text = Program.Localizer.Translate(LangKeys.EnvirVariable_Form.btn_cancel);
    }

    /// <summary>
    /// An empty or doubled key keeps the dialog open with a message; otherwise the row is added or
    /// changed and the project is marked modified.
    /// </summary>
    private void btn_Ok_Click(object sender, EventArgs e)
    {
        string key = this.txt_Key.Text.Trim();
        if (String.IsNullOrEmpty(key))
        {
            MessageDialog.ShowWarning(Program.Localizer.Translate(LangKeys.ExtMessageBox.title_info), Program.Localizer.Translate(LangKeys.EnvirVariable_Form.msg_emptyKey));
            return;
        }
        // A changed row keeps its application; a new one is global.
        EvaDataSet.ApplicationsRow application = (this.editRow == null) ? null : this.editRow.ApplicationsRow;
        if (!SettingsStore.IsRowUnique(application, key, this.editRow))
        {
            MessageDialog.ShowWarning(Program.Localizer.Translate(LangKeys.ExtMessageBox.title_info), Program.Localizer.Translate(LangKeys.EnvirVariable_Form.msg_doubleKey));
            return;
        }
        if (this.editRow == null)
        {
            Program.Controller.DataSet.EnvironmentVariables.AddEnvironmentVariablesRow(key, this.txt_Value.Text, null);
        }
        else
        {
            this.editRow.VariableName = key;
            this.editRow.VariableValue = this.txt_Value.Text;
        }
        Program.Controller.CurrentProjectState = ApplicationController.ProjectState.Modified;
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
        this.pnl_Fields = new TableLayoutPanel();
        this.lbl_Key = new Label();
        this.txt_Key = new TextBox();
        this.lbl_Value = new Label();
        this.txt_Value = new TextBox();
        this.pnl_Buttons = new FlowLayoutPanel();
        this.btn_Ok = new Button();
        this.btn_Cancel = new Button();
        this.pnl_Fields.SuspendLayout();
        this.pnl_Buttons.SuspendLayout();
        this.SuspendLayout();
        // 
        // pnl_Fields
        // 
        this.pnl_Fields.ColumnCount = 2;
        this.pnl_Fields.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
        this.pnl_Fields.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        this.pnl_Fields.Controls.Add(this.lbl_Key, 0, 0);
        this.pnl_Fields.Controls.Add(this.txt_Key, 1, 0);
        this.pnl_Fields.Controls.Add(this.lbl_Value, 0, 1);
        this.pnl_Fields.Controls.Add(this.txt_Value, 1, 1);
        this.pnl_Fields.Dock = DockStyle.Fill;
        this.pnl_Fields.Name = "pnl_Fields";
        this.pnl_Fields.RowCount = 2;
        this.pnl_Fields.RowStyles.Add(new RowStyle(SizeType.AutoSize));
        this.pnl_Fields.RowStyles.Add(new RowStyle(SizeType.AutoSize));
        this.lbl_Key.Anchor = AnchorStyles.Left;
        this.lbl_Key.AutoSize = true;
        this.lbl_Key.Name = "lbl_Key";
        this.txt_Key.Dock = DockStyle.Fill;
        this.txt_Key.Name = "txt_Key";
        this.lbl_Value.Anchor = AnchorStyles.Left;
        this.lbl_Value.AutoSize = true;
        this.lbl_Value.Name = "lbl_Value";
        this.txt_Value.Dock = DockStyle.Fill;
        this.txt_Value.Name = "txt_Value";
        // 
        // pnl_Buttons
        // 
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
        // 
        // EnvironmentVariableForm
        // 
        this.AcceptButton = this.btn_Ok;
        this.CancelButton = this.btn_Cancel;
        this.ClientSize = new Size(380, 100);
        this.Controls.Add(this.pnl_Fields);
        this.Controls.Add(this.pnl_Buttons);
        this.FormBorderStyle = FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "EnvironmentVariableForm";
        this.Padding = new Padding(5);
        this.StartPosition = FormStartPosition.CenterParent;
        this.pnl_Fields.ResumeLayout(false);
        this.pnl_Fields.PerformLayout();
        this.pnl_Buttons.ResumeLayout(false);
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
