using System;
using System.Collections.Generic;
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

    /// <summary>
    /// Puts the wizard on the step, clicks Next and returns the texts of the message dialogs it
    /// shows, each closed by a timer.
    /// </summary>
    private static List<string> ClickNextOn(WizardForm wizard, string step)
    {
        StepField.SetValue(wizard, Enum.Parse(StepField.FieldType, step));
        List<string> messages = new List<string>();
        List<Type> shown = TestSupport.DialogsShownBy(TestSupport.Field<Button>(wizard, "btn_next").PerformClick, form =>
        {
            if (form is MessageDialog)
            {
                messages.Add(TestSupport.Field<Label>(form, "lblMessage").Text);
            }
        });
        Assert.All(shown, type => Assert.Equal(typeof(MessageDialog), type));
        return messages;
    }

    [Fact]
    public void NextLeavesTheApplicationListOnlyWithAnApplication()
    {
        TestSupport.StartBehindTheCheck();
        using (WizardForm wizard = new WizardForm())
        {
            wizard.Show();
            Assert.Equal(new List<string> { Program.Localizer.Translate(LangKeys.Wizard.msg_error_MissingApplication) }, ClickNextOn(wizard, "AppList"));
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
        TestSupport.StartBehindTheCheck();
        using (WizardForm wizard = new WizardForm())
        {
            wizard.Show();
            Program.Controller.Configuration.BuildSettings.OutputPath = string.Empty;
            Assert.Equal(new List<string> { Program.Localizer.Translate(LangKeys.Wizard.msg_error_MisingOutputPath) }, ClickNextOn(wizard, "PreBuildApp"));
            Assert.Equal("PreBuildApp", StepField.GetValue(wizard).ToString());
        }
    }
}
