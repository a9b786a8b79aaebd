using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

public class LicenceTests
{
    /// <summary>
    /// Sets up Program's members as Main does, behind the licence check: the stand-in licence
    /// library is the controller's checker without running the check (which ends the program).
    /// </summary>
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
    /// Runs the action and closes every modal dialog it opens, returning their types.
    /// </summary>
    internal static List<Type> DialogsShownBy(Action action)
    {
        List<Type> shown = new List<Type>();
        using (Timer timer = new Timer())
        {
            timer.Interval = 100;
            timer.Tick += (sender, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(form => form.Modal).ToArray())
                {
                    shown.Add(form.GetType());
                    form.Close();
                }
            };
            timer.Start();
            action();
        }
        return shown;
    }

    [Fact]
    public void EditingAnApplicationEntryWithoutTheLicensedFeatureShowsTheFreeVersionFormAndKeepsTheData()
    {
        StartBehindTheCheck();
        AppSettingsPanel panel = new AppSettingsPanel();
        string before = Program.Controller.DataSet.GetXml();

        List<Type> shown = DialogsShownBy(() => typeof(AppSettingsPanel)
            .GetMethod("EditSelectedEntry", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(panel, null));

        Assert.Equal(new List<Type> { typeof(FreeVersionForm) }, shown);
        Assert.Equal(before, Program.Controller.DataSet.GetXml());
    }
}
