/*
 * Dialog that adds a new application row or edits an existing one. The row constructor copies the
 * row's fields and up to three stored link entries into the controls. On closing with OK, the
 * FormClosing handler writes the text back into a new or existing row, tries to extract the
 * executable's icons, and stores or removes each link entry according to its checkbox. The close
 * is blocked unless every step succeeds, and an existing row is wrapped in BeginEdit/EndEdit, with
 * CancelEdit on failure. The checkbox handlers enable the matching link text boxes, and each text
 * handler shows an invalid-character tip.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using JalroRio;
using AppEntryKeys = JalroRio.EvaLang.LangKeys.AppEntry_Form;

internal partial class AppEntryForm : DocumentForm
{
    /// <summary>
    /// Null means the dialog adds a new row; only the row constructor sets it, and the closing
    /// handler branches on it.
    /// </summary>
    private EvaDataSet.ApplicationsRow currentRow;

    public AppEntryForm()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Each text assignment below raises that box's TextChanged handler, so the invalid-character
    /// tip can already appear while loading.
    /// </summary>
    public AppEntryForm(EvaDataSet.ApplicationsRow Row)
    {
        InitializeComponent();
        updateText(false);
        txt_appName.Text = Row.AppName;
        txt_appPath.Text = Row.AppPath;
        txt_AppCmdLine.Text = Row.AppCmdLine;
        txt_appWorkingDirPath.Text = Row.AppWorkingDir;
        currentRow = Row;
        string link_name;
        string link_path;
        // link_name and link_path are reused for all three lookups, and each Try call overwrites
        // them; an empty name or path leaves the matching box as it was.
        if (RowInfoStore.TryGetPrimaryInfo(currentRow, out link_name, out link_path))
        {
            // Setting Checked raises the checkbox handler, which enables the two link boxes of
            // that row before they are filled.
            chk_startMenuLink.Checked = true;
            if (!String.IsNullOrEmpty(link_name))
                txt_startMenuLinkName.Text = link_name;
            if (!String.IsNullOrEmpty(link_path))
                txt_startMenuLinkPath.Text = link_path;
        }
        if (RowInfoStore.TryGetSecondaryInfo(currentRow, out link_name, out link_path))
        {
            chk_desktopLink.Checked = true;
            if (!String.IsNullOrEmpty(link_name))
                txt_DesktopLinkName.Text = link_name;
            if (!String.IsNullOrEmpty(link_path))
                txt_DesktopLinkFolder.Text = link_path;
        }
        if (RowInfoStore.TryGetTertiaryInfo(currentRow, out link_name, out link_path))
        {
            chk_QuickLaunchLink.Checked = true;
            if (!String.IsNullOrEmpty(link_name))
                txt_quickLinkName.Text = link_name;
            if (!String.IsNullOrEmpty(link_path))
                txt_quickLinkPath.Text = link_path;
        }
    }

    /// <summary>
    /// The Shortcuts feature decides both whether the links group is shown and the form height:
    /// 553x395 when available, otherwise 553x190. MinimumSize equals that size, so the user cannot
    /// shrink the form below it.
    /// </summary>
    public override void OnViewUpdated()
    {
        grp_Links.Visible = Program.Controller.LicenseChecker.Feature_Available(LicenceServerLibrary.LicenseHandler.FeatureList.Shortcuts);
        Size = Program.Controller.LicenseChecker.Feature_Available(LicenceServerLibrary.LicenseHandler.FeatureList.Shortcuts) ? new Size(553, 395) : new Size(553, 190);
        MinimumSize = Size;
    }

    protected override void OnSessionChanged()
    {
        // Relabels with the "change" title, unlike the row constructor, which passes false.
        updateText(true);
    }

    private void updateText(bool edit)
    {
        Text = Program.Localizer.Translate(edit ? AppEntryKeys.AppEntry_Form_Title_Change : AppEntryKeys.AppEntry_Form_Title_Add);
        label1.Text = Program.Localizer.Translate(AppEntryKeys.lbl_appName);
        lbl_appPath.Text = Program.Localizer.Translate(AppEntryKeys.lbl_appPath);
        label2.Text = Program.Localizer.Translate(AppEntryKeys.lbl_CmdLine);
        label3.Text = Program.Localizer.Translate(AppEntryKeys.lbl_workingDir);
        btn_ok.Text = Program.Localizer.Translate(AppEntryKeys.btn_ok);
        btn_cancel.Text = Program.Localizer.Translate(AppEntryKeys.btn_cancel);
        grp_Links.Text = Program.Localizer.Translate(AppEntryKeys.grp_softLinks);
        chk_startMenuLink.Text = Program.Localizer.Translate(AppEntryKeys.chk_startMenuLink);
        chk_desktopLink.Text = Program.Localizer.Translate(AppEntryKeys.chk_desktpopLink);
        chk_QuickLaunchLink.Text = Program.Localizer.Translate(AppEntryKeys.chk_quickLaunch);
        lbl_X_StartMenuDescription.Text = Program.Localizer.Translate(AppEntryKeys.lbl_X_Description);
        lbl_X_StartMenuFolder.Text = Program.Localizer.Translate(AppEntryKeys.lbl_X_Folder);
        lbl_x_dkName.Text = Program.Localizer.Translate(AppEntryKeys.lbl_X_Description);
        lbl_x_dkPath.Text = Program.Localizer.Translate(AppEntryKeys.lbl_X_Folder);
        lbl_X_QLName.Text = Program.Localizer.Translate(AppEntryKeys.lbl_X_Description);
        lbl_X_QLPath.Text = Program.Localizer.Translate(AppEntryKeys.lbl_X_Folder);
    }

    /// <summary>
    /// Only an OK result triggers saving; any other result closes without touching data.
    /// </summary>
    private void AppEntry_Form_FormClosing(object sender, FormClosingEventArgs e)
    {
        if (DialogResult == DialogResult.OK)
        {
            // Closing is cancelled up front, so any exception below keeps the dialog open; the
            // flag is cleared only after the last step succeeds.
            e.Cancel = true;
            EvaDataSet.ApplicationsRow row;
            try
            {
                // A new row is created from the table but added to Rows only after its fields are
                // set.
                row = currentRow == null ? Program.Controller.DataSet.Applications.NewApplicationsRow() : currentRow;
                if (currentRow != null)
                    currentRow.BeginEdit();
                // The row being edited, or null when adding, is passed along with the typed name.
                row.AppName = Program.Controller.ToolsCatalog.GenerateUniqueName(txt_appName.Text, currentRow);
                row.AppPath = txt_appPath.Text;
                // AppPath keeps the raw text, while FullPath holds the cleaned copy that is split
                // into parts; for example, C:\Tools\app.exe gives file name app.exe and folder
                // C:\Tools.
                string fullPath = row.AppPath;
                PathHelper.CleanSlashes(ref fullPath);
                row.FullPath = fullPath;
                row.AppFileName = System.IO.Path.GetFileName(fullPath);
                row.AppFolderPath = System.IO.Path.GetDirectoryName(fullPath);
                // AppWorkingDir keeps the raw text; FullWorkingDir gets the cleaned copy, and
                // cleaning is skipped for an empty value.
                string workingFolder = txt_appWorkingDirPath.Text;
                row.AppWorkingDir = workingFolder;
                if (!String.IsNullOrEmpty(workingFolder))
                    PathHelper.CleanSlashes(ref workingFolder);
                row.FullWorkingDir = workingFolder;
                row.AppCmdLine = txt_AppCmdLine.Text;
                row.IsSwitchLocked = false;
                if (currentRow == null)
                {
                    row.IsNew = true;           // This app has not been saved yet
                    // Only new rows get a fresh id; an edited row keeps its existing AppId.
                    row.AppId = Guid.NewGuid();
                    Program.Controller.DataSet.Applications.Rows.Add(row);
                }
                // Try to get the icons
                try
                {
                    // One-slot handle arrays are zeroed first so that a slot left unfilled can be
                    // detected. One icon is requested at index 0 of the file at AppPath.
                    IntPtr[] largeIcons = new IntPtr[1];
                    largeIcons[0] = IntPtr.Zero;
                    IntPtr[] smallIcons = new IntPtr[1];
                    smallIcons[0] = IntPtr.Zero;
                    int NoIcon = NativeFileApi.ExtractIconsFromFile(row.AppPath, 0, largeIcons, smallIcons, 1);
                    if (NoIcon > 0)
                    {
                        if (largeIcons[0] != IntPtr.Zero)
                        {
                            row.AppIcon32 = System.Drawing.Icon.FromHandle(largeIcons[0]);
                        }
                        if (smallIcons[0] != IntPtr.Zero)
                        {
                            row.AppIcon16 = System.Drawing.Icon.FromHandle(smallIcons[0]);
                        }
                    }
                    else
                    {
                        // When no icon is found, blank 16x16 and 32x32 bitmaps are stored instead.
                        row.AppIcon16 = new Bitmap(16, 16);
                        row.AppIcon32 = new Bitmap(32, 32);
                    }
                }
                catch (Exception)
                {
                }
                // Each link kind is stored when its box is checked; otherwise any previously
                // stored entry for the row is removed.
                if (chk_startMenuLink.Checked)
                {
                    RowInfoStore.SetPrimaryInfo(row, txt_startMenuLinkName.Text, txt_startMenuLinkPath.Text);
                }
                else
                {
                    RowInfoStore.RemovePrimaryInfo(row);
                }
                if (chk_desktopLink.Checked)
                {
                    RowInfoStore.SetSecondaryInfo(row, txt_DesktopLinkName.Text, txt_DesktopLinkFolder.Text);
                }
                else
                {
                    RowInfoStore.RemoveSecondaryInfo(row);
                }
                if (chk_QuickLaunchLink.Checked)
                {
                    RowInfoStore.SetTertiaryInfo(row, txt_quickLinkName.Text, txt_quickLinkPath.Text);
                }
                else
                {
                    RowInfoStore.RemoveTertiaryInfo(row);
                }
                // EndEdit is called only after every step above has succeeded.
                if (currentRow != null)
                    currentRow.EndEdit();
                // Clearing the flag lets the dialog close with the OK result.
                e.Cancel = false;
            }
            catch (FileSystemEntry.PathNotRootedException)
            {
                // Known exceptions map to translated messages; any other exception reports its own
                // message.
                BackgroundWorkerBase.ReportError(Program.Localizer.Translate(AppEntryKeys.msg_absolutePath), null, true, false);
            }
            catch (ApplicationScanner.EmptyNameException)
            {
                BackgroundWorkerBase.ReportError(Program.Localizer.Translate(AppEntryKeys.msg_emptyAppName), null, true, false);
            }
            catch (Exception ex)
            {
                BackgroundWorkerBase.ReportError(ex.Message, ex, true, false);
            }
            finally
            {
                // After a failure, an edited row is rolled back to its values from before
                // BeginEdit.
                if (e.Cancel && currentRow != null)
                    currentRow.CancelEdit();
            }
        }
    }

    /// <summary>
    /// Keeps both start-menu link boxes enabled exactly while the box is checked.
    /// </summary>
    private void checkBox1_CheckedChanged(object sender, EventArgs e)
    {
        txt_startMenuLinkName.Enabled = chk_startMenuLink.Checked;
        txt_startMenuLinkPath.Enabled = chk_startMenuLink.Checked;
    }

    /// <summary>
    /// Uses CheckStateChanged rather than CheckedChanged; for a two-state checkbox, both fire on
    /// every toggle.
    /// </summary>
    private void chk_desktopLink_CheckStateChanged(object sender, EventArgs e)
    {
        txt_DesktopLinkName.Enabled = chk_desktopLink.Checked;
        txt_DesktopLinkFolder.Enabled = chk_desktopLink.Checked;
    }

    private void checkBox3_CheckedChanged(object sender, EventArgs e)
    {
        txt_quickLinkName.Enabled = chk_QuickLaunchLink.Checked;
        txt_quickLinkPath.Enabled = chk_QuickLaunchLink.Checked;
    }

    /// <summary>
    /// Name fields pass true and path fields pass false to the shared tip helper.
    /// </summary>
    private void textBox1_TextChanged(object sender, EventArgs e)
    {
        ApplicationController.ShowInvalidCharTip(txt_appName, true);
    }

    private void textBox2_TextChanged(object sender, EventArgs e)
    {
        ApplicationController.ShowInvalidCharTip(txt_appPath, false);
    }

    private void txt_appWorkingDirPath_TextChanged(object sender, EventArgs e)
    {
        ApplicationController.ShowInvalidCharTip(txt_appWorkingDirPath, false);
    }

    private void txt_startMenuLinkName_TextChanged(object sender, EventArgs e)
    {
        ApplicationController.ShowInvalidCharTip(txt_startMenuLinkName, true);
    }

    private void txt_startMenuLinkPath_TextChanged(object sender, EventArgs e)
    {
        ApplicationController.ShowInvalidCharTip(txt_startMenuLinkPath, false);
    }

    private void txt_DesktopLinkName_TextChanged(object sender, EventArgs e)
    {
        ApplicationController.ShowInvalidCharTip(txt_DesktopLinkName, true);
    }

    private void txt_DesktopLinkFolder_TextChanged(object sender, EventArgs e)
    {
        ApplicationController.ShowInvalidCharTip(txt_DesktopLinkFolder, false);
    }

    private void textBox7_TextChanged(object sender, EventArgs e)
    {
        ApplicationController.ShowInvalidCharTip(txt_quickLinkName, true);
    }

    private void textBox8_TextChanged(object sender, EventArgs e)
    {
        ApplicationController.ShowInvalidCharTip(txt_quickLinkPath, false);
    }
}
