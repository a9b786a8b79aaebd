using System.Drawing;
using System.Windows.Forms;
using static EvaControls.StatusManager;
using JalroRio.EvaLang;

/// <summary>
/// A wizard page shown while a scan runs: its label and, below it, the status display embedded
/// in the page, as BuildWaitForm does for the build.
/// </summary>
internal class WizardWorkingPage : BaseControl
{
	private readonly LangKeys.Wizard labelKey;

	private Label workingLabel;

	private TableLayoutPanel tableLayoutPanel;

	private Panel statusPanel;

	protected WizardWorkingPage(LangKeys.Wizard key)
	{
		labelKey = key;
		InitializeComponent();
		StatusFormManager.GetInstance().Set_StatusFormMode(StatusFormMode.Embedded, statusPanel);
	}

	public override void OnContentReloaded()
	{
		StatusFormManager.GetInstance().CloseStatusForm();
	}

	protected override void OnSettingsChanged()
	{
		workingLabel.Text = Program.Localizer.GetString(labelKey);
	}

	private void InitializeComponent()
	{
		workingLabel = new Label();
		tableLayoutPanel = new TableLayoutPanel();
		statusPanel = new Panel();
		tableLayoutPanel.SuspendLayout();
		base.SuspendLayout();
		workingLabel.AutoSize = true;
		workingLabel.Font = new Font(Font, FontStyle.Bold);
		workingLabel.Margin = new Padding(0);
		workingLabel.Padding = new Padding(15);
		tableLayoutPanel.ColumnCount = 1;
		tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
		tableLayoutPanel.Controls.Add(statusPanel, 0, 2);
		tableLayoutPanel.Controls.Add(workingLabel, 0, 1);
		tableLayoutPanel.Dock = DockStyle.Fill;
		tableLayoutPanel.Margin = new Padding(0);
		tableLayoutPanel.RowCount = 3;
		tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 50f));
		tableLayoutPanel.RowStyles.Add(new RowStyle());
		tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
		statusPanel.Dock = DockStyle.Fill;
		statusPanel.Margin = new Padding(0);
		base.AutoScaleMode = AutoScaleMode.Inherit;
		base.Controls.Add(tableLayoutPanel);
		base.Margin = new Padding(0);
		base.Size = new Size(383, 210);
		tableLayoutPanel.ResumeLayout(false);
		tableLayoutPanel.PerformLayout();
		base.ResumeLayout(false);
	}
}
