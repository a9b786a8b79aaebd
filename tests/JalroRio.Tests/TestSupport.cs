using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

/// <summary>
/// The setup the tests share: the program's members behind the licence check, modal dialogs
/// closed while an action runs, and controls and private fields found by name or type.
/// </summary>
internal static class TestSupport
{
    /// <summary>
    /// Sets up Program's members as Main does, behind the licence check: the stand-in licence
    /// library is the controller's checker without running the check (which ends the program), as
    /// ConfirmLicense leaves it; it grants no feature.
    /// </summary>
    internal static void StartBehindTheCheck()
    {
        Program.Initialize();
        SetLicenceChecker();
    }

    /// <summary>
    /// A fresh controller, as after a restart of the program behind the licence check, that runs
    /// headless and shows no status form.
    /// </summary>
    internal static void NewSession()
    {
        Program.Controller = new ApplicationController();
        Program.AppRuntime = Program.Controller;
        SetLicenceChecker();
        Program.Controller.Preferences.IsHeadless = true;
        StatusFormManager.GetInstance().StatusFormEnabled = false;
        BackgroundWorkerBase.SetStatusFormVisible(false);
    }

    private static void SetLicenceChecker()
    {
        typeof(ApplicationController).GetField("licenseChecker", BindingFlags.Instance | BindingFlags.NonPublic)
            .SetValue(Program.Controller, new LicenseMessageHandler());
    }

    /// <summary>
    /// Runs the action while a timer hands every modal dialog it opens to the handler (once per
    /// showing); dialogs the handler leaves open are closed. Returns the types of all dialogs seen.
    /// </summary>
    internal static List<Type> DialogsShownBy(Action action, Action<Form> handle = null)
    {
        List<Type> shown = new List<Type>();
        HashSet<Form> handled = new HashSet<Form>();
        using (Timer timer = new Timer())
        {
            timer.Interval = 100;
            timer.Tick += (sender, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(form => form.Modal && form.Visible && !handled.Contains(form)).ToArray())
                {
                    handled.Add(form);
                    shown.Add(form.GetType());
                    if (handle != null)
                    {
                        handle(form);
                    }
                    if (form.Visible && form.DialogResult == DialogResult.None)
                    {
                        form.Close();
                    }
                }
                handled.RemoveWhere(form => !form.Visible);
            };
            timer.Start();
            action();
        }
        return shown;
    }

    /// <summary>The parent's controls and all controls below them, parents first.</summary>
    internal static IEnumerable<Control> AllControls(Control parent)
    {
        foreach (Control child in parent.Controls)
        {
            yield return child;
            foreach (Control grandChild in AllControls(child))
            {
                yield return grandChild;
            }
        }
    }

    /// <summary>The first control of the type below the parent, or null.</summary>
    internal static T Find<T>(Control parent) where T : Control
    {
        return AllControls(parent).OfType<T>().FirstOrDefault();
    }

    /// <summary>The control of the name below the parent.</summary>
    internal static T Find<T>(Control parent, string name) where T : Control
    {
        return (T)parent.Controls.Find(name, true)[0];
    }

    /// <summary>A private field of the owner, such as a form's designer control.</summary>
    internal static T Field<T>(object owner, string name)
    {
        return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
    }
}
