using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using JalroRio.EvaLang;
using Xunit;

/// <summary>
/// The new-project wizard behind the licence check: Next checks the step it leaves.
/// </summary>
public class WizardTests
{
    private static readonly FieldInfo StepField = typeof(WizardForm).GetField("_wizardPageViewIndex", BindingFlags.Instance | BindingFlags.NonPublic);

    private static void StartBehindTheCheck()
    {
        Program.Settings = new AppSettings();
        Assembly program = typeof(Program).Assembly;
        string pool = program.GetManifestResourceNames().Single(name => name.EndsWith("StringPool.xml"));
        using (Stream stream = program.GetManifestResourceStream(pool))
        using (MemoryStream bytes = new MemoryStream())
        {
            stream.CopyTo(bytes);
            Program.Localizer = new LocalizationStore(bytes.ToArray());
        }
        Program.Localizer2 = Program.Localizer;
        Program.Controller = new ApplicationController();
        typeof(ApplicationController).GetField("licenseChecker", BindingFlags.Instance | BindingFlags.NonPublic)
            .SetValue(Program.Controller, new LicenseMessageHandler());
    }

    /// <summary>
    /// Puts the wizard on the step, clicks Next and returns the texts of the message dialogs it
    /// shows, each closed by a timer.
    /// </summary>
    private static List<string> ClickNextOn(WizardForm wizard, string step)
    {
        StepField.SetValue(wizard, Enum.Parse(StepField.FieldType, step));
        FieldInfo messageLabel = typeof(MessageDialog).GetField("lblMessage", BindingFlags.Instance | BindingFlags.NonPublic);
        List<string> messages = new List<string>();
        using (Timer timer = new Timer())
        {
            timer.Interval = 100;
            timer.Tick += (sender, e) =>
            {
                foreach (MessageDialog dialog in Application.OpenForms.OfType<MessageDialog>().Where(form => form.Modal).ToArray())
                {
                    messages.Add(((Label)messageLabel.GetValue(dialog)).Text);
                    dialog.Close();
                }
            };
            timer.Start();
            ((Button)typeof(WizardForm).GetField("btn_next", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(wizard)).PerformClick();
        }
        return messages;
    }

    [Fact]
    public void NextLeavesTheApplicationListOnlyWithAnApplication()
    {
        StartBehindTheCheck();
        using (WizardForm wizard = new WizardForm())
        {
            wizard.Show();
            Assert.Equal(new List<string> { Program.Localizer.cyq(LangKeys.Wizard.msg_error_MissingApplication) }, ClickNextOn(wizard, "AppList"));
            Assert.Equal("AppList", StepField.GetValue(wizard).ToString());

            JalroRio.EvaDataSet.ApplicationsRow row = Program.Controller.DataSet.Applications.NewApplicationsRow();
            row.name = "app.exe";
            Program.Controller.DataSet.Applications.AddRow(row);
            Assert.Empty(ClickNextOn(wizard, "AppList"));
            Assert.Equal("StandardIsoMode", StepField.GetValue(wizard).ToString());
        }
    }

    [Fact]
    public void NextLeavesThePreBuildStepOnlyWithAnOutputPath()
    {
        StartBehindTheCheck();
        using (WizardForm wizard = new WizardForm())
        {
            wizard.Show();
            Program.Controller.Configuration.evm.exw = string.Empty;
            Assert.Equal(new List<string> { Program.Localizer.cyq(LangKeys.Wizard.msg_error_MisingOutputPath) }, ClickNextOn(wizard, "PreBuildApp"));
            Assert.Equal("PreBuildApp", StepField.GetValue(wizard).ToString());
        }
    }
}
