using JalroRio.EvaLang;

internal class PostscanPage : WizardWorkingPage
{
	public PostscanPage()
		: base(LangKeys.Wizard.lbl_PostscanWorking)
	{
	}
}
