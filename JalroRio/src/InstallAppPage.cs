using System;
using System.Windows.Forms;
using JalroRio.EvaLang;

/// <summary>
/// The step between the scans: its button starts the application's setup program.
/// </summary>
internal class InstallAppPage : WizardTextPage
{
	private Button setupButton;

	public InstallAppPage()
		: base(LangKeys.Wizard.lbl_InstallApp_TextTop, LangKeys.Wizard.lbl_InstallApp_TextCenter, LangKeys.Wizard.lbl_InstallApp_TextBottom)
	{
		setupButton = new Button();
		setupButton.AutoSize = true;
		setupButton.Margin = new Padding(15);
		setupButton.Click += new EventHandler(OnSetupClick);
		tableLayoutPanel.Controls.Add(setupButton, 0, 4);
	}

	protected override void OnSettingsChanged()
	{
		base.OnSettingsChanged();
		setupButton.Text = Program.Localizer.GetString(LangKeys.Wizard.btn_UC_Wiz_Setup_start);
	}

	private void OnSetupClick(object sender, EventArgs e)
	{
		Program.Controller.BrowseAndRunSetup();
	}
}
