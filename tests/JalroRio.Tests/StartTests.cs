using System;
using System.Linq;
using System.Windows.Forms;
using JalroRio.EvaLang;
using Xunit;

public class StartTests
{
    [Fact]
    public void StringPoolTranslatesEveryKeyForRibbonAndMessageCallers()
    {
        Program.Initialize();

        // A ribbon text and a licence message, read the way their callers read them.
        Assert.Equal("rib_btn_about", Program.Localizer.Translate(LangKeys.RibbonBar.rib_btn_about));
        Assert.Equal("log_license_accepted", Program.Localizer.Translate(LangKeys.MainForm.log_license_accepted));
        Assert.Equal("msg_Descr_PrescanDifferent", Program.Localizer2.Translate(LangKeys.Config_CaptureEnvironment.msg_Descr_PrescanDifferent));

        // The store throws for a key it lacks, so the pool must hold every member of LangKeys.
        foreach (Type group in typeof(LangKeys).GetNestedTypes())
        {
            foreach (object key in Enum.GetValues(group))
            {
                Assert.Equal(key.ToString(), Program.Localizer.GetText(key));
            }
        }
    }

    [Fact]
    public void MainRibbonFormShowsItsRibbonAndViewBehindTheLicenceCheck()
    {
        TestSupport.StartBehindTheCheck();
        using (MainRibbonForm form = new MainRibbonForm())
        {
            form.Show();
            Application.DoEvents();

            Ribbon ribbon = TestSupport.Field<Ribbon>(form, "ribbon");
            Panel content = TestSupport.Field<Panel>(form, "contentPanel");
            Assert.True(ribbon.Visible);
            Assert.NotEmpty(ribbon.Tabs);
            Assert.True(content.Visible);
            Assert.IsType<EditorHostForm>(Assert.Single(content.Controls.Cast<Control>()));

            form.Close();
            Assert.False(form.Visible);
        }
    }
}
