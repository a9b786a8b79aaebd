/*
 * A wait page that shows a bold build caption above a panel where the shared status display is
 * embedded. Reloading content closes that status display, and a settings change re-localizes the
 * caption.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using static EvaControls.StatusManager;
using JalroRio.EvaLang;

internal class BuildWaitForm : BaseControl
{
	private System.ComponentModel.IContainer components;

	private Label buildAppLabel;

	private TableLayoutPanel tableLayoutPanel;

	private Panel statusPanel;

	public BuildWaitForm()
	{
		InitializeComponent();
		// This needs statusPanel, so it must run after InitializeComponent has created it.
		StatusFormManager.GetInstance().Set_StatusFormMode(StatusFormMode.Embedded, statusPanel);
	}

	public override void OnContentReloaded()
	{
		StatusFormManager.GetInstance().CloseStatusForm();
	}

	protected override void OnSettingsChanged()
	{
		buildAppLabel.Text = Program.Localizer.GetString(LangKeys.Wizard.lbl_BuildApp);
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		buildAppLabel = new Label();
		tableLayoutPanel = new TableLayoutPanel();
		statusPanel = new Panel();
		tableLayoutPanel.SuspendLayout();
		base.SuspendLayout();
		buildAppLabel.AutoSize = true;
		buildAppLabel.Font = new Font(StringTable.Get(40414), 9f, FontStyle.Bold, GraphicsUnit.Point, 0);
		buildAppLabel.Location = new Point(0, 50);
		buildAppLabel.Margin = new Padding(0);
		buildAppLabel.Name = StringTable.Get(58811);
		buildAppLabel.Padding = new Padding(15);
		buildAppLabel.Size = new Size(261, 45);
		buildAppLabel.TabIndex = 0;
		buildAppLabel.Text = StringTable.Get(58804);
		tableLayoutPanel.ColumnCount = 1;
		tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
		tableLayoutPanel.Controls.Add(statusPanel, 0, 2);
		tableLayoutPanel.Controls.Add(buildAppLabel, 0, 1);
		tableLayoutPanel.Dock = DockStyle.Fill;
		tableLayoutPanel.Location = new Point(0, 0);
		tableLayoutPanel.Margin = new Padding(0);
		tableLayoutPanel.Name = StringTable.Get(58701);
		tableLayoutPanel.RowCount = 3;
		tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 50f));
		tableLayoutPanel.RowStyles.Add(new RowStyle());
		tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
		tableLayoutPanel.Size = new Size(383, 210);
		tableLayoutPanel.TabIndex = 3;
		statusPanel.Dock = DockStyle.Fill;
		statusPanel.Location = new Point(0, 95);
		statusPanel.Margin = new Padding(0);
		statusPanel.Name = StringTable.Get(58750);
		statusPanel.Size = new Size(383, 115);
		statusPanel.TabIndex = 1;
		base.AutoScaleMode = AutoScaleMode.Inherit;
		base.Controls.Add(tableLayoutPanel);
		base.Margin = new Padding(0);
		base.Name = StringTable.Get(58741);
		base.Size = new Size(383, 210);
		tableLayoutPanel.ResumeLayout(false);
		tableLayoutPanel.PerformLayout();
		base.ResumeLayout(false);
	}
}
