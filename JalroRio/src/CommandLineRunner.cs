/*
 * Turns the program's command-line arguments into a project path, a build path and an optional
 * export path, then runs the whole job without the usual interface. ParseArguments must return
 * true before RunCommandLine is called, because the paths it stores are only set there.
 * RunCommandLine loads the project, runs the build, and then saves a log if an export path was
 * given. If the load or the build fails, it reports the error and exits before any later step.
 * Every path through RunCommandLine ends with Application.Exit.
 */
using static JalroRio.EvaLang.LangKeys;
using System.Windows.Forms;

internal class CommandLineRunner
{
    /// <summary>
    /// These three paths are filled only by a successful ParseArguments and stay null otherwise.
    /// </summary>
    private string _ProjectPath;
    private string _BuildPath;
    private string _ExportPath;
    /// <summary>
    /// This stays true after a rejected argument list, so a caller can tell "no arguments" apart
    /// from "wrong arguments".
    /// </summary>
    private bool _HasArguments;
    private bool _IsHeadless;

    public CommandLineRunner()
    {
    }

    public bool IsHeadless
    {
        get
        {
            return _IsHeadless;
        }

        set
        {
            _IsHeadless = value;
        }
    }

    public bool HasArguments
    {
        get
        {
            return _HasArguments;
        }
    }

    /// <summary>
    /// The arguments are, in the order RunCommandLine uses them, the project file, the build path
    /// and an optional export path. Any other form shows the parameter help and starts no
    /// command-line run.
    /// </summary>
    public bool ParseArguments(string[] ArgsPackList)
    {
        // Each parse starts non-headless, so a failed parse never leaves headless mode set from an
        // earlier call.
        IsHeadless = false;
        _HasArguments = ArgsPackList != null && ArgsPackList.Length > 0;
        if (!_HasArguments)
        {
            return false;
        }

        // Two or three arguments are accepted only if the first is an existing file. For example,
        // a single argument, or four arguments, shows the help form.
        if (ArgsPackList.Length < 2 || ArgsPackList.Length > 3 || !System.IO.File.Exists(ArgsPackList[0]))
        {
            new CmdParamsForm().ShowDialog();
            return false;
        }

        _ProjectPath = ArgsPackList[0];
        _BuildPath = ArgsPackList[1];
        // With two arguments there is no export path, and RunCommandLine then skips the save step.
        _ExportPath = ArgsPackList.Length == 3 ? ArgsPackList[2] : null;
        IsHeadless = true;
        return true;
    }

    public void RunCommandLine()
    {
        // The project path is also stored in the capture configuration before the loader runs.
        Program.Controller.Configuration.Capture.ConfigFilePath = _ProjectPath;

        // Load project
        StatusFormManager.GetInstance().StatusFormEnabled = false;

        BackgroundWorkerBase.SetStatusFormVisible(false);

        ProjectFileWorker loader = new ProjectFileWorker();

        // Background work is switched off because ResultStatus is read straight after the call.
        loader.WorkInBackground = false;

        // Both the dialog's return value and an OK result status are needed; either failing stops
        // the run here.
        if (!loader.ShowLoadProjectDialog(_ProjectPath) || loader.ResultStatus != EvaControls.BackgroundWorkerEx.ResultStatusType.OK)
        {
            BackgroundWorkerBase.ReportError(Program.Localizer.Lang(EvaSession.msg_error_FromCmd_openProjectFile), null, true, false);

            Application.Exit();

            // Returning after Exit keeps the build from running on a project that did not load.
            return;
        }

        BuildRunner builder = new BuildRunner();
        builder.WorkInBackground = false;

        if (!builder.RunBuild(_BuildPath) || builder.ResultStatus != EvaControls.BackgroundWorkerEx.ResultStatusType.OK)
        {
            BackgroundWorkerBase.ReportError(Program.Localizer.Lang(EvaSession.msg_error_FromCmd_RunBuild), null, true, false);
            Application.Exit();
            return;
        }

        // export project
        if (!string.IsNullOrEmpty(_ExportPath))
        {
            var export_task = new ProjectFileWorker();

            export_task.WorkInBackground = false;
            export_task.ShowSaveLogDialog(_ExportPath);
        }

        Application.Exit();
    }
}
