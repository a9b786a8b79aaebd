/*
 * Exposes the persisted user settings as typed properties that read and write the shared
 * JalroRio.Properties.Settings.Instance, so every AppSettings object sees the same values. The
 * constructor subscribes to that instance's PropertyChanged event; each change marks the object
 * dirty and raises SettingsChanged, and the finalizer saves only when such a change was seen. Some
 * properties are aliases or inversions of others, and the proxy password is stored encrypted.
 */
using System;
using System.Collections.Specialized;

internal class AppSettings {
    /// <summary>
    /// Dirty flag set by any PropertyChanged notification from the settings instance; it only
    /// decides whether the finalizer calls Save, and nothing here resets it.
    /// </summary>
    private bool sh_Setting = false;

    public event EventHandler NewVersionCheckChanged;

    public event EventHandler SettingsChanged;

    public AppSettings() {
        // Because the subscription is on the shared instance, a change made through any path, not
        // only this wrapper, marks this object dirty.
        JalroRio.Properties.Settings.Instance.PropertyChanged += app_Setting_OnPropertyChanged;
    }

    /// <summary>
    /// Saving is deferred to finalization, so values set during a run are written only when this
    /// object is finalized with sh_Setting true.
    /// </summary>
    ~AppSettings() {
        if (sh_Setting) {
            JalroRio.Properties.Settings.Instance.Save();
        }
    }

    private void app_Setting_OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e) {
        sh_Setting = true;
        if (SettingsChanged != null) {
            SettingsChanged(this, new EventArgs());
        }
    }

    #region properties

    public string ThemeColor {
        get { return JalroRio.Properties.Settings.Instance.ThemeColor; }
        set { JalroRio.Properties.Settings.Instance.ThemeColor = value; }
    }

    public string Language {
        get { return JalroRio.Properties.Settings.Instance.Language; }
        set { JalroRio.Properties.Settings.Instance.Language = value; }
    }

    public bool UploadBuildData {
        get { return JalroRio.Properties.Settings.Instance.UploadBuildData; }
        set { JalroRio.Properties.Settings.Instance.UploadBuildData = value; }
    }

    public bool CheckNewVersion {
        get { return JalroRio.Properties.Settings.Instance.CheckNewVersion; }
        // NewVersionCheckChanged is raised after every assignment, including one that stores the
        // value already held.
        set {
            JalroRio.Properties.Settings.Instance.CheckNewVersion = value;
            if (NewVersionCheckChanged != null) {
                NewVersionCheckChanged(this, new EventArgs());
            }
        }
    }

    /// <summary>
    /// Alias for CheckNewVersion, so setting it also raises NewVersionCheckChanged.
    /// </summary>
    public bool SearchForUpdates {
        get { return CheckNewVersion; }
        set { CheckNewVersion = value; }
    }

    public bool LicenceAgreementAccepted {
        get { return JalroRio.Properties.Settings.Instance.LicenceAgreementAccepted; }
        set { JalroRio.Properties.Settings.Instance.LicenceAgreementAccepted = value; }
    }

    public bool CheckAutoSavePrescan {
        get { return JalroRio.Properties.Settings.Instance.CheckAutoSavePrescan; }
        set { JalroRio.Properties.Settings.Instance.CheckAutoSavePrescan = value; }
    }

    public bool CheckAutoSaveProject {
        get { return JalroRio.Properties.Settings.Instance.CheckAutoSaveProject; }
        set { JalroRio.Properties.Settings.Instance.CheckAutoSaveProject = value; }
    }

    public StringCollection ProjectHistory {
        get { return JalroRio.Properties.Settings.Instance.ProjectHistory; }
        set { JalroRio.Properties.Settings.Instance.ProjectHistory = value; }
    }

    /// <summary>
    /// Returns the same collection object as ProjectHistory and has no setter; storing a replaced
    /// collection goes through ProjectHistory.
    /// </summary>
    public StringCollection RecentProjects {
        get { return ProjectHistory; }
    }

    public bool CheckWelcomeScreen {
        get { return JalroRio.Properties.Settings.Instance.CheckWelcome_screen; }
        set { JalroRio.Properties.Settings.Instance.CheckWelcome_screen = value; }
    }

    public int ProxyConfigurationType {
        get { return JalroRio.Properties.Settings.Instance.ProxyConfigurationType; }
        set { JalroRio.Properties.Settings.Instance.ProxyConfigurationType = value; }
    }

    public string ProxyHostname {
        get { return JalroRio.Properties.Settings.Instance.ProxyHostname; }
        set { JalroRio.Properties.Settings.Instance.ProxyHostname = value; }
    }

    public int ProxyPort {
        get { return JalroRio.Properties.Settings.Instance.ProxyPort; }
        set { JalroRio.Properties.Settings.Instance.ProxyPort = value; }
    }

    public string ProxyUsername {
        get { return JalroRio.Properties.Settings.Instance.ProxyUsername; }
        set { JalroRio.Properties.Settings.Instance.ProxyUsername = value; }
    }

    /// <summary>
    /// ProxyPasswort holds the encrypted form; the getter decrypts on every read and the setter
    /// encrypts before storing, so callers handle plain text.
    /// </summary>
    public string ProxyPassword {
        get { return StringUtil.DecryptString(JalroRio.Properties.Settings.Instance.ProxyPasswort); }
        set { JalroRio.Properties.Settings.Instance.ProxyPasswort = StringUtil.EncryptString(value); }
    }

    /// <summary>
    /// Inverse of CheckWelcomeScreen: setting NoWelcomeScreen to true stores false in
    /// CheckWelcome_screen.
    /// </summary>
    public bool NoWelcomeScreen {
        get { return !CheckWelcomeScreen; }
        set { CheckWelcomeScreen = !value; }
    }

    public string ProxyDomain {
        get { return JalroRio.Properties.Settings.Instance.ProxyDomain; }
        set { JalroRio.Properties.Settings.Instance.ProxyDomain = value; }
    }

    #endregion
}
