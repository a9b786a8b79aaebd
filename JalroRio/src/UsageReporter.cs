/*
 * Gathers application, operating system, configuration and timing data into a new EvaDataSet and
 * submits it with LicenceUploader. The data set gets one TalneTixUpload row plus one AppList row
 * for each row of the controller's Applications table. Nothing is built or sent unless
 * UploadEnabled is true, and it is read from settings only when the object is constructed. Callers
 * set the three durations before calling UploadUsageData, and ResetDurations zeroes them. Any
 * exception during gathering or sending is reported and not rethrown.
 */
using JalroRio;
using static JalroRio.EvaLang.LangKeys;
using static LicenceServerLibrary.LicenseHandler;
using System;

internal class UsageReporter
{
    /// <summary>
    /// This is copied once from Program.Settings.UploadBuildData. A later change to the settings
    /// does not affect an existing instance unless this property is set.
    /// </summary>
    private bool _UploadEnabled;
    /// <summary>
    /// These map to App_Time, ProjectLoad_Time and Build_Time in whole seconds.
    /// </summary>
    private TimeSpan _ConnectDuration;
    private TimeSpan _ReadDuration;
    private TimeSpan _SendDuration;
    /// <summary>
    /// The scan durations are kept here but are not part of the upload.
    /// </summary>
    private TimeSpan _TimeScanPrescan;
    private TimeSpan _TimeScanPostscan;

    public UsageReporter()
    {
        UploadEnabled = Program.Settings.UploadBuildData;
    }

    public TimeSpan ConnectDuration
    {
        get
        {
            return _ConnectDuration;
        }

        set
        {
            _ConnectDuration = value;
        }
    }

    public TimeSpan ReadDuration
    {
        get
        {
            return _ReadDuration;
        }

        set
        {
            _ReadDuration = value;
        }
    }

    public TimeSpan SendDuration
    {
        get
        {
            return _SendDuration;
        }

        set
        {
            _SendDuration = value;
        }
    }

    /// <summary>
    /// Durations of the last prescan and postscan, set by the scan worker.
    /// </summary>
    public TimeSpan Time_ScanPrescan
    {
        get
        {
            return _TimeScanPrescan;
        }

        set
        {
            _TimeScanPrescan = value;
        }
    }

    public TimeSpan Time_ScanPostscan
    {
        get
        {
            return _TimeScanPostscan;
        }

        set
        {
            _TimeScanPostscan = value;
        }
    }

    public bool UploadEnabled
    {
        get
        {
            return _UploadEnabled;
        }

        set
        {
            _UploadEnabled = value;
        }
    }     

    /// <summary>
    /// Only the three upload durations are zeroed; the scan times are left unchanged.
    /// </summary>
    public void ResetDurations()
    {
        ConnectDuration = new TimeSpan(0);
        ReadDuration = new TimeSpan(0);
        SendDuration = new TimeSpan(0);
    }

    public void UploadUsageData()
    {
        try
        {
            // The check sits inside the try, and returning here skips building the data set
            // entirely.
            if (!UploadEnabled)
                return;

            EvaDataSet Dset = new EvaDataSet();

            EvaDataSet.TalneTixUploadRow App_Row = Dset.TalneTixUpload.NewTalneTixUploadRow();

            // Add common info 
            string dll_version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
            {
                App_Row.App_Version = dll_version;
                App_Row.App_Mode = (int)Program.Controller.LicenseChecker.ProgramVersion;
                App_Row.OS_Type = Get_OS_Description();
                App_Row.OS_Version = Environment.OSVersion.Version.ToString();
                App_Row.OS_ServicePack = Environment.OSVersion.ServicePack;

                // OS_Arch is left unset when the environment variable is missing or empty.
                var proc_id = Environment.GetEnvironmentVariable("PROCESSOR_IDENTIFIER");
                if (!string.IsNullOrEmpty(proc_id))
                    App_Row.OS_Arch = proc_id;

                App_Row.CPU_Count = Program.Controller.Configuration.SystemInfo.CPU_Count;
                App_Row.HDD_Total = Program.Controller.Configuration.Capture.SaveDirectory;
                App_Row.RAM_Total = Program.Controller.Configuration.SystemInfo.RAM_Total;
                App_Row.CPU_Load = Program.Controller.Configuration.Scan.CPU_Load;
                App_Row.RAM_Load = Program.Controller.Configuration.Scan.ShowPrescanSummary;
                App_Row.HDD_C_Load = Program.Controller.Configuration.Scan.HDD_Load;
                // The non-empty path checks make these flags true. ProjectCreatePath is checked
                // only for null, so an empty string still counts as set.
                App_Row.Use_FromCMD = !string.IsNullOrEmpty(Program.Controller.Configuration.Info.ScriptPath);
                App_Row.Use_LoadProject = !string.IsNullOrEmpty(Program.Controller.Configuration.Info.ProjectPath);
                App_Row.Use_BuildProjectPath = Program.Controller.Configuration.Info.ProjectCreatePath != null;
                App_Row.Use_Messages = !Program.Controller.Configuration.Info.SwitchOff_Messages;
                App_Row.Use_ThisTempUserDir = (Program.Controller.ViewMode == ApplicationController.ViewMode2.Specefically);
                App_Row.Lang_Version = (int)Program.Localizer.Lang_Version;
                // Casting TotalSeconds to int truncates; for example, 90.9 seconds is sent as 90.
                App_Row.App_Time = (int)ConnectDuration.TotalSeconds;
                App_Row.ProjectLoad_Time = (int)ReadDuration.TotalSeconds;
                App_Row.Build_Time = (int)SendDuration.TotalSeconds;
            }
            Dset.TalneTixUpload.Rows.Add(App_Row); // Записали строку в таблицу

            // Each application row is copied field by field into a new AppList row of the outgoing
            // data set.
            foreach (EvaDataSet.ApplicationsRow V in Program.Controller.DataSet.Applications.Rows)
            {
                EvaDataSet.AppListRow Err_Row = Dset.AppList.NewAppListRow();

                Err_Row.Code = V.Code;
                Err_Row.Message = V.Msg;
                Err_Row.Module = V.Name;
                Err_Row.Time = V.Time;
                Err_Row.Details = V.Details;

                Dset.AppList.Rows.Add(Err_Row);
            }
            
            // If the submission throws, the exception falls to the catch below like any gathering
            // error.
            LicenceUploader uploader = new LicenceUploader();
            uploader.SubmitDataSet(Dset);
        }
        catch (Exception ex)
        {
            // The failure is reported with the localized upload-error message and the exception
            // itself.
            BackgroundWorkerBase.ReportError(Program.Localizer.Lang(EvaSession.msg_error_DataUpload), ex, false, false);
        }
    }

    /// <summary>
    /// Maps the platform and version to a name. On Win32NT, only majors 3 to 6 are named, and only
    /// minors 5.0–5.2 and 6.0–6.1. Any other combination, such as major 6 with minor 2, falls back
    /// to the OSVersion string.
    /// </summary>
    private string Get_OS_Description()
    {
        string os_commnet = "";
        try
        {
            switch (System.Environment.OSVersion.Platform)
            {
                case System.PlatformID.MacOSX:
                    {
                        os_commnet = "MacOSX";
                        break;
                    }
                case System.PlatformID.Unix:
                    {
                        os_commnet = "Unix";
                        break;
                    }
                case System.PlatformID.Win32S:
                    {
                        os_commnet = "Win32S";
                        break;
                    }
                case System.PlatformID.Win32NT:
                    {
                        switch (System.Environment.OSVersion.Version.Major)
                        {
                            case 3:
                                {
                                    os_commnet = "Windows NT 3.51";
                                    break;
                                }
                            case 4:
                                {
                                    os_commnet = "Windows NT 4.0";
                                    break;
                                }
                            case 5:
                                {
                                    switch (System.Environment.OSVersion.Version.Minor)
                                    {
                                        case 0:
                                            {
                                                os_commnet = "Windows 2000";
                                                break;
                                            }
                                        case 1:
                                            {
                                                os_commnet = "Windows XP";
                                                break;
                                            }
                                        case 2:
                                            {
                                                os_commnet = "Windows Server 2003";
                                                break;
                                            }
                                    }

                                    break;
                                }
                            case 6:
                                {
                                    switch (System.Environment.OSVersion.Version.Minor)
                                    {
                                        case 0:
                                            {
                                                os_commnet = "Windows Vista";
                                                break;
                                            }
                                        case 1:
                                            {
                                                os_commnet = "Windows 7";
                                                break;
                                            }
                                    }

                                    break;
                                }
                        }
                        break;
                    }
                case System.PlatformID.Win32Windows:
                    {
                        // For Win32Windows with major 4 or higher, minor 0 gives 95, minors 1 to
                        // 89 give 98, and 90 or more gives Me. For example, minor 10 gives
                        // "Windows 98".
                        if (System.Environment.OSVersion.Version.Major >= 4)
                        {
                            if (System.Environment.OSVersion.Version.Minor == 0)
                            {
                                os_commnet = "Windows 95";
                            }
                            else if (System.Environment.OSVersion.Version.Minor < 90)
                            {
                                os_commnet = "Windows 98";
                            }
                            else
                            {
                                os_commnet = "Windows Me";
                            }
                        }

                        break;
                    }
                case System.PlatformID.WinCE:
                    {
                        os_commnet = "WinCE";
                        break;
                    }
                case System.PlatformID.Xbox:
                    {
                        os_commnet = "Xbox";
                        break;
                    }
            }

            // Any case left unnamed, including Win32Windows below major 4, uses
            // Environment.OSVersion's own text.
            if (string.IsNullOrEmpty(os_commnet))
                os_commnet = Environment.OSVersion.ToString();
        }
        catch (Exception)
        {
        }

        // If an exception was swallowed, this returns whatever was set before it, possibly the
        // empty string.
        return os_commnet;
    }
}
