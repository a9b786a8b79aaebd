using JalroRio.EvaLang;

internal class WelcomePage : WizardTextPage
{
	public WelcomePage()
		: base(LangKeys.Wizard.lbl_Welcome_TextTop, LangKeys.Wizard.lbl_Welcome_TextCenter, LangKeys.Wizard.lbl_Welcome_TextBottom)
	{
	}
}
