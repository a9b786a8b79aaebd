/*
 * A page that places a capture settings panel in the auto-sized middle row of a three-row table,
 * between rows of 20% and 80%, and passes content reloads on to it.
 */
using System.Drawing;
using System.Windows.Forms;

internal class EditorHostForm : BaseControl
{
	private System.ComponentModel.IContainer components;

	private CaptureSettingsPanel captureSettingsPanel;

	private TableLayoutPanel tableLayoutPanel;

	public EditorHostForm()
	{
		InitializeComponent();
	}

	public override void OnContentReloaded()
	{
		captureSettingsPanel.ReloadContent();
	}

	protected override void OnSettingsChanged()
	{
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
		captureSettingsPanel = new CaptureSettingsPanel();
		tableLayoutPanel = new TableLayoutPanel();
		tableLayoutPanel.SuspendLayout();
		base.SuspendLayout();
		captureSettingsPanel.Dock = DockStyle.Fill;
		captureSettingsPanel.Location = new Point(3, 15);
		captureSettingsPanel.MinimumSize = new Size(350, 350);
		captureSettingsPanel.Name = StringTable.Get(58725);
		captureSettingsPanel.Size = new Size(444, 350);
		captureSettingsPanel.TabIndex = 0;
		captureSettingsPanel.ShowDetails = true;
		tableLayoutPanel.ColumnCount = 1;
		tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
		tableLayoutPanel.Controls.Add(captureSettingsPanel, 0, 1);
		tableLayoutPanel.Dock = DockStyle.Fill;
		tableLayoutPanel.Location = new Point(0, 0);
		tableLayoutPanel.Name = StringTable.Get(58633);
		tableLayoutPanel.RowCount = 3;
		tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 20f));
		tableLayoutPanel.RowStyles.Add(new RowStyle());
		tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 80f));
		tableLayoutPanel.Size = new Size(450, 418);
		tableLayoutPanel.TabIndex = 1;
		base.AutoScaleMode = AutoScaleMode.Inherit;
		base.Controls.Add(tableLayoutPanel);
		base.Name = StringTable.Get(58685);
		base.Size = new Size(450, 418);
		tableLayoutPanel.ResumeLayout(false);
		base.ResumeLayout(false);
	}
}
