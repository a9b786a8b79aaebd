using JalroRio.EvaLang;

internal class PrescanWorkingPage : WizardWorkingPage
{
	public PrescanWorkingPage()
		: base(LangKeys.Wizard.lbl_PrescanWorking)
	{
	}
}
