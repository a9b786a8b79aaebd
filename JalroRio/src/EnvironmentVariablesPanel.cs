using System;
using System.Drawing;
using System.Windows.Forms;
using JalroRio;

using LangKeys = JalroRio.EvaLang.LangKeys;

/// <summary>
/// Lists the package's environment variables (DataSet.EnvironmentVariables) and adds, changes and
/// deletes them. The save code writes the table into the profile tree (SettingsStore.SyncRowSettings).
/// </summary>
internal class EnvironmentVariablesPanel : BaseControl
{
    private System.ComponentModel.IContainer components = null;
    private ListView lv_Variables;
    private ColumnHeader col_Key;
    private ColumnHeader col_Value;
    private FlowLayoutPanel pnl_Buttons;
    private Button btn_Add;
    private Button btn_Edit;
    private Button btn_Delete;

    public EnvironmentVariablesPanel()
    {
        InitializeComponent();
    }

    protected override void OnSettingsChanged()
    {
        this.col_Key.Text = Program.Localizer.Translate(LangKeys.UC_EnvironmentVariables.col_env_key);
        this.col_Value.Text = Program.Localizer.Translate(LangKeys.UC_EnvironmentVariables.col_env_value);
        this.btn_Add.Text = Program.Localizer.Translate(LangKeys.UC_EnvironmentVariables.btn_add);
        this.btn_Edit.Text = Program.Localizer.Translate(LangKeys.UC_EnvironmentVariables.btn_edit);
        this.btn_Delete.Text = Program.Localizer.Translate(LangKeys.UC_EnvironmentVariables.btn_delete);
    }

    public override void OnContentReloaded()
    {
        RefreshList();
    }

    /// <summary>
    /// One list item per row; the item's Tag holds the row.
    /// </summary>
    private void RefreshList()
    {
        this.lv_Variables.BeginUpdate();
        this.lv_Variables.Items.Clear();
        foreach (EvaDataSet.EnvironmentVariablesRow row in Program.Controller.DataSet.EnvironmentVariables.Rows)
        {
            if (row.RowState == System.Data.DataRowState.Deleted)
            {
                continue;
            }
            ListViewItem item = new ListViewItem(row.VariableName);
            item.SubItems.Add(row.VariableValue);
            item.Tag = row;
            this.lv_Variables.Items.Add(item);
        }
        this.lv_Variables.EndUpdate();
        UpdateButtons();
    }

    private void UpdateButtons()
    {
        bool selected = this.lv_Variables.SelectedItems.Count > 0;
        this.btn_Edit.Enabled = selected;
        this.btn_Delete.Enabled = selected;
    }

    private void EditVariable(EvaDataSet.EnvironmentVariablesRow row)
    {
        EnvironmentVariableForm form = new EnvironmentVariableForm(row);
        if (form.ShowDialog() == DialogResult.OK)
        {
            RefreshList();
        }
    }

    private void btn_Add_Click(object sender, EventArgs e)
    {
        EditVariable(null);
    }

    private void btn_Edit_Click(object sender, EventArgs e)
    {
        if (this.lv_Variables.SelectedItems.Count == 0)
        {
            return;
        }
        EditVariable((EvaDataSet.EnvironmentVariablesRow)this.lv_Variables.SelectedItems[0].Tag);
    }

    private void btn_Delete_Click(object sender, EventArgs e)
    {
        if (this.lv_Variables.SelectedItems.Count == 0)
        {
            return;
        }
        foreach (ListViewItem item in this.lv_Variables.SelectedItems)
        {
            Program.Controller.DataSet.EnvironmentVariables.Rows.Remove((EvaDataSet.EnvironmentVariablesRow)item.Tag);
        }
        Program.Controller.CurrentProjectState = ApplicationController.ProjectState.Modified;
        RefreshList();
    }

    private void lv_Variables_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Delete)
        {
            e.Handled = true;
            btn_Delete_Click(sender, e);
        }
    }

    private void lv_Variables_SelectedIndexChanged(object sender, EventArgs e)
    {
        UpdateButtons();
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
        this.lv_Variables = new ListView();
        this.col_Key = new ColumnHeader();
        this.col_Value = new ColumnHeader();
        this.pnl_Buttons = new FlowLayoutPanel();
        this.btn_Add = new Button();
        this.btn_Edit = new Button();
        this.btn_Delete = new Button();
        this.pnl_Buttons.SuspendLayout();
        this.SuspendLayout();
        // 
        // lv_Variables
        // 
        this.col_Key.Width = 200;
        this.col_Value.Width = 350;
        this.lv_Variables.Columns.AddRange(new ColumnHeader[] { this.col_Key, this.col_Value });
        this.lv_Variables.Dock = DockStyle.Fill;
        this.lv_Variables.FullRowSelect = true;
        this.lv_Variables.HideSelection = false;
        this.lv_Variables.Name = "lv_Variables";
        this.lv_Variables.View = View.Details;
        this.lv_Variables.DoubleClick += new EventHandler(this.btn_Edit_Click);
        this.lv_Variables.KeyDown += new KeyEventHandler(this.lv_Variables_KeyDown);
        this.lv_Variables.SelectedIndexChanged += new EventHandler(this.lv_Variables_SelectedIndexChanged);
        // 
        // pnl_Buttons
        // 
        this.pnl_Buttons.AutoSize = true;
        this.pnl_Buttons.Controls.Add(this.btn_Delete);
        this.pnl_Buttons.Controls.Add(this.btn_Edit);
        this.pnl_Buttons.Controls.Add(this.btn_Add);
        this.pnl_Buttons.Dock = DockStyle.Bottom;
        this.pnl_Buttons.FlowDirection = FlowDirection.RightToLeft;
        this.pnl_Buttons.Name = "pnl_Buttons";
        this.btn_Add.AutoSize = true;
        this.btn_Add.Name = "btn_Add";
        this.btn_Add.Click += new EventHandler(this.btn_Add_Click);
        this.btn_Edit.AutoSize = true;
        this.btn_Edit.Name = "btn_Edit";
        this.btn_Edit.Click += new EventHandler(this.btn_Edit_Click);
        this.btn_Delete.AutoSize = true;
        this.btn_Delete.Name = "btn_Delete";
        this.btn_Delete.Click += new EventHandler(this.btn_Delete_Click);
        // 
        // EnvironmentVariablesPanel
        // 
        this.Controls.Add(this.lv_Variables);
        this.Controls.Add(this.pnl_Buttons);
        this.Name = "EnvironmentVariablesPanel";
        this.Size = new Size(600, 400);
        this.pnl_Buttons.ResumeLayout(false);
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
