using System;
using System.Collections.Generic;
using System.Reflection;
using Xunit;

public class LicenceTests
{
    [Fact]
    public void EditingAnApplicationEntryWithoutTheLicensedFeatureShowsTheFreeVersionFormAndKeepsTheData()
    {
        TestSupport.StartBehindTheCheck();
        AppSettingsPanel panel = new AppSettingsPanel();
        string before = Program.Controller.DataSet.GetXml();

        List<Type> shown = TestSupport.DialogsShownBy(() => typeof(AppSettingsPanel)
            .GetMethod("EditSelectedEntry", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(panel, null));

        Assert.Equal(new List<Type> { typeof(FreeVersionForm) }, shown);
        Assert.Equal(before, Program.Controller.DataSet.GetXml());
    }
}
