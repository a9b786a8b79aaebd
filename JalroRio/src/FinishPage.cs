using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using JalroRio.EvaLang;

/// <summary>
/// The last wizard step: the success text, the button that opens the build's output folder and
/// the note on the virtualization service, whose link opens VirtServiceWizard.
/// </summary>
internal class FinishPage : BaseControl
{
	private GroupBox finishGroup;

	private Label successText;

	private Button openOutputButton;

	private GroupBox virtServiceGroup;

	private Label virtServiceText;

	private LinkLabel virtServiceLink;

	public FinishPage()
	{
		InitializeComponent();
	}

	protected override void OnSettingsChanged()
	{
		finishGroup.Text = Program.Localizer.GetString(LangKeys.Wizard.grp_finish);
		successText.Text = Program.Localizer.GetString(LangKeys.Wizard.lbl_Finish_Success);
		openOutputButton.Text = Program.Localizer.GetString(LangKeys.Wizard.btn_Finish_openOutputFolder);
		virtServiceGroup.Text = Program.Localizer.GetString(LangKeys.Wizard.grp_virtService);
		virtServiceText.Text = Program.Localizer.GetString(LangKeys.Wizard.lbl_virtService);
		virtServiceLink.Text = Program.Localizer.GetString(LangKeys.Wizard.llbl_virtService);
	}

	private void OnOpenOutputClick(object sender, EventArgs e)
	{
		try
		{
			Process.Start(Program.Controller.Configuration.BuildSettings.OutputPath);
		}
		catch (Exception ex)
		{
			BackgroundWorkerBase.ReportError(ex.Message, ex, true, true);
		}
	}

	private void OnVirtServiceClick(object sender, LinkLabelLinkClickedEventArgs e)
	{
		using (VirtServiceWizard dialog = new VirtServiceWizard())
		{
			dialog.ShowDialog(this);
		}
	}

	private void InitializeComponent()
	{
		finishGroup = new GroupBox();
		successText = new Label();
		openOutputButton = new Button();
		virtServiceGroup = new GroupBox();
		virtServiceText = new Label();
		virtServiceLink = new LinkLabel();
		base.SuspendLayout();
		openOutputButton.AutoSize = true;
		openOutputButton.Dock = DockStyle.Top;
		openOutputButton.Click += new EventHandler(OnOpenOutputClick);
		successText.AutoSize = true;
		successText.Dock = DockStyle.Top;
		successText.Padding = new Padding(0, 0, 0, 10);
		finishGroup.Controls.Add(openOutputButton);
		finishGroup.Controls.Add(successText);
		finishGroup.Dock = DockStyle.Top;
		finishGroup.Height = 110;
		virtServiceLink.AutoSize = true;
		virtServiceLink.Dock = DockStyle.Top;
		virtServiceLink.LinkClicked += new LinkLabelLinkClickedEventHandler(OnVirtServiceClick);
		virtServiceText.AutoSize = true;
		virtServiceText.Dock = DockStyle.Top;
		virtServiceGroup.Controls.Add(virtServiceLink);
		virtServiceGroup.Controls.Add(virtServiceText);
		virtServiceGroup.Dock = DockStyle.Top;
		virtServiceGroup.Height = 90;
		base.AutoScaleMode = AutoScaleMode.Inherit;
		base.Controls.Add(virtServiceGroup);
		base.Controls.Add(finishGroup);
		base.Padding = new Padding(15);
		base.Size = new Size(500, 300);
		base.ResumeLayout(false);
	}
}
