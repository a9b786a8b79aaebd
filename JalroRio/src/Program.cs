using System;
using System.IO;
using System.Windows.Forms;
using LicenceServerLibrary;

static class Program
{
    public static AppSettings Settings;
    public static LocalizationStore Localizer;
    public static LocalizationStore Localizer2;
    public static ApplicationController Controller;
    public static ApplicationController AppRuntime;

    [STAThread]
    static void Main(string[] args)
    {
        Application.EnableVisualStyles();
        Application.SetCompatibleTextRenderingDefault(false);

        // The settings are saved however the program ends; the licence check ends it with
        // Environment.Exit.
        AppDomain.CurrentDomain.ProcessExit += delegate { JalroRio.Properties.Settings.Instance.Save(); };

        Initialize();

        bool commandLine = Controller.Preferences.ParseArguments(args);
        if (!Controller.ConfirmLicense())
        {
            return;
        }

        if (commandLine)
        {
            Controller.Preferences.RunCommandLine();
            return;
        }

        // In demo mode the option that turns the welcome screen off is not offered.
        string projectToLoad = null;
        if (Settings.CheckWelcomeScreen || Controller.LicenseChecker.Feature_Available(LicenseHandler.FeatureList.Demo_Mode))
        {
            WelcomeScreen welcomeScreen = new WelcomeScreen();
            welcomeScreen.ShowDialog();
            if (welcomeScreen.LoadRequested)
            {
                projectToLoad = welcomeScreen.ProjectToLoad;
            }
            else if (!welcomeScreen.ContinueToMain)
            {
                return;
            }
        }

        MainRibbonForm mainForm = new MainRibbonForm();
        if (projectToLoad != null)
        {
            mainForm.Shown += delegate { mainForm.OpenRecentProject(projectToLoad); };
        }
        Application.Run(mainForm);
    }

    /// <summary>
    /// Sets up the members in the order the code needs: the settings, then the localizers (before
    /// any BaseControl or SandboxPresets), then the controller, whose file store is the runtime's.
    /// </summary>
    internal static void Initialize()
    {
        Settings = new AppSettings();

        using (Stream pool = typeof(Program).Assembly.GetManifestResourceStream("JalroRio.EvaLang.StringPool.xml"))
        {
            byte[] data = new byte[pool.Length];
            pool.Read(data, 0, data.Length);
            Localizer = new LocalizationStore(data);
        }
        Localizer2 = Localizer;

        Controller = new ApplicationController();
        AppRuntime = Controller;
    }
}
