using System.Drawing;
using System.Windows.Forms;
using JalroRio.EvaLang;

/// <summary>
/// A wizard page of three texts, top, centre and bottom, read from the localizer whenever the
/// settings change.
/// </summary>
internal class WizardTextPage : BaseControl
{
	private readonly LangKeys.Wizard topKey;

	private readonly LangKeys.Wizard centerKey;

	private readonly LangKeys.Wizard bottomKey;

	private Label textTop;

	private Label textCenter;

	private Label textBottom;

	protected TableLayoutPanel tableLayoutPanel;

	protected WizardTextPage(LangKeys.Wizard top, LangKeys.Wizard center, LangKeys.Wizard bottom)
	{
		topKey = top;
		centerKey = center;
		bottomKey = bottom;
		InitializeComponent();
	}

	protected override void OnSettingsChanged()
	{
		textTop.Text = Program.Localizer.GetString(topKey);
		textCenter.Text = Program.Localizer.GetString(centerKey);
		textBottom.Text = Program.Localizer.GetString(bottomKey);
	}

	private static Label NewText()
	{
		Label label = new Label();
		label.AutoSize = true;
		label.Dock = DockStyle.Fill;
		label.Padding = new Padding(15);
		return label;
	}

	/// <summary>
	/// Row 0 is a fixed 50-pixel gap; the texts follow at their own size, and row 4 is left for
	/// a page's own control.
	/// </summary>
	private void InitializeComponent()
	{
		textTop = NewText();
		textTop.Font = new Font(Font, FontStyle.Bold);
		textCenter = NewText();
		textBottom = NewText();
		tableLayoutPanel = new TableLayoutPanel();
		tableLayoutPanel.SuspendLayout();
		base.SuspendLayout();
		tableLayoutPanel.ColumnCount = 1;
		tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
		tableLayoutPanel.RowCount = 5;
		tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 50f));
		tableLayoutPanel.RowStyles.Add(new RowStyle());
		tableLayoutPanel.RowStyles.Add(new RowStyle());
		tableLayoutPanel.RowStyles.Add(new RowStyle());
		tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
		tableLayoutPanel.Controls.Add(textTop, 0, 1);
		tableLayoutPanel.Controls.Add(textCenter, 0, 2);
		tableLayoutPanel.Controls.Add(textBottom, 0, 3);
		tableLayoutPanel.Dock = DockStyle.Fill;
		tableLayoutPanel.Margin = new Padding(0);
		base.AutoScaleMode = AutoScaleMode.Inherit;
		base.Controls.Add(tableLayoutPanel);
		base.Size = new Size(383, 210);
		tableLayoutPanel.ResumeLayout(false);
		tableLayoutPanel.PerformLayout();
		base.ResumeLayout(false);
	}
}
