using JalroRio.EvaLang;

internal class PrePrescanPage : WizardTextPage
{
	public PrePrescanPage()
		: base(LangKeys.Wizard.lbl_PrePrescan_TextTop, LangKeys.Wizard.lbl_PrePrescan_TextCenter, LangKeys.Wizard.lbl_PrePrescan_TextBottom)
	{
	}
}
