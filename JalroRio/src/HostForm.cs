/*
 * A page filled by one app settings panel, with apps unfolded, extra apps and file associations
 * folded and status hidden, which passes content reloads on to it.
 */
using System.Drawing;
using System.Windows.Forms;

internal class HostForm : BaseControl
{
	private System.ComponentModel.IContainer components;

	private AppSettingsPanel appSettingsPanel;

	public HostForm()
	{
		InitializeComponent();
	}

	public override void OnContentReloaded()
	{
		appSettingsPanel.ReloadContent();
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
		appSettingsPanel = new AppSettingsPanel();
		base.SuspendLayout();
		appSettingsPanel.Dock = DockStyle.Fill;
		appSettingsPanel.AdditionalAppsFolded = true;
		appSettingsPanel.AppsFolded = false;
		appSettingsPanel.FileAssociationFolded = true;
		appSettingsPanel.Location = new Point(0, 0);
		appSettingsPanel.Name = StringTable.Get(58853);
		appSettingsPanel.AdditionalAppsVisible = true;
		appSettingsPanel.AppsSectionVisible = true;
		appSettingsPanel.StatusVisible = false;
		appSettingsPanel.FileAssociationVisible = true;
		appSettingsPanel.Size = new Size(544, 483);
		appSettingsPanel.TabIndex = 0;
		appSettingsPanel.DetailedView = true;
		base.AutoScaleMode = AutoScaleMode.Inherit;
		base.Controls.Add(appSettingsPanel);
		base.Name = StringTable.Get(58760);
		base.Size = new Size(544, 483);
		base.ResumeLayout(false);
	}
}
