using JalroRio.EvaLang;

internal class PrePostscanPage : WizardTextPage
{
	public PrePostscanPage()
		: base(LangKeys.Wizard.lbl_PrePostscan_TextTop, LangKeys.Wizard.lbl_PrePostscan_TextCenter, LangKeys.Wizard.lbl_PrePostscan_TextBottom)
	{
	}
}
