using System;
using System.Linq;
using System.Reflection;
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
        Assert.Equal("log_license_accepted", Program.Localizer.cyq(LangKeys.MainForm.log_license_accepted));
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
    public void UploadConsentFromWelcomeScreenIsReadByUsageUpload()
    {
        Program.Initialize();
        // Behind the licence check: the checker exists without running the check.
        typeof(ApplicationController).GetField("licenseChecker", BindingFlags.NonPublic | BindingFlags.Instance)
            .SetValue(Program.Controller, new LicenseMessageHandler());
        bool before = Program.Settings.UploadBuildData;
        try
        {
            using (WelcomeScreen welcomeScreen = new WelcomeScreen())
            {
                CheckBox consent = (CheckBox)welcomeScreen.Controls.Find("chkRateAppOnStart", true)[0];
                consent.Checked = !before;
            }

            Assert.Equal(!before, new UsageReporter().UploadEnabled);
        }
        finally
        {
            Program.Settings.UploadBuildData = before;
        }
    }

    [Fact]
    public void MainRibbonFormShowsItsRibbonAndViewBehindTheLicenceCheck()
    {
        Program.Initialize();
        // ConfirmLicense leaves the checker behind; the stand-in grants no feature.
        typeof(ApplicationController).GetField("licenseChecker", BindingFlags.NonPublic | BindingFlags.Instance)
            .SetValue(Program.Controller, new LicenseMessageHandler());
        using (MainRibbonForm form = new MainRibbonForm())
        {
            form.Show();
            Application.DoEvents();

            Ribbon ribbon = (Ribbon)typeof(MainRibbonForm).GetField("ribbon", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
            Panel content = (Panel)typeof(MainRibbonForm).GetField("contentPanel", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
            Assert.True(ribbon.Visible);
            Assert.NotEmpty(ribbon.Tabs);
            Assert.True(content.Visible);
            Assert.IsType<EditorHostForm>(Assert.Single(content.Controls.Cast<Control>()));

            form.Close();
            Assert.False(form.Visible);
        }
    }
}
