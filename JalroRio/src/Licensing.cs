/*
 * Keeps a one-shot request in a current-user registry key to reopen a prescan file on the next
 * start. SetAutoLoad stores a flag of 1 and the file path there, and puts the executable path,
 * under the product name, into a second key; ClearAutoLoad deletes all three values. TryAutoLoad
 * reads the request, clears it at once, and asks the user before it calls
 * ProjectFileWorker.OpenPrescanLoad.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using static JalroRio.EvaLang.LangKeys;

class Licensing
{
    public static Boolean TryAutoLoad()
    {
        RegistryKey aKey = Registry.CurrentUser.OpenSubKey(StringTable.een(38083), true);

        if (aKey == null)
            return false;

        String aFileName = null;
        // A missing flag value comes back as null, which Convert.ToInt32 turns into 0, so it
        // counts as no request.
        Int32 aAutoLoad = Convert.ToInt32(aKey.GetValue(StringTable.een(38113)));

        if (aAutoLoad == 1)
            aFileName = Convert.ToString(aKey.GetValue(StringTable.een(38032)));

        aKey.Close();

        // The request is cleared before the checks below, so a stale path or a No answer is not
        // offered again on the next start.
        ClearAutoLoad();

        if (aAutoLoad != 1)
            return false;

        if (String.IsNullOrEmpty(aFileName) || !File.Exists(aFileName))
            return false;

        if (MessageDialog.ShowQuestion(Program.Localizer.Translate(EvaSession.msg_Dialog_TitleText_autoloadPrescan),
                                       Program.Localizer.Translate(EvaSession.msg_load_prescan)) == DialogResult.Yes)
        {
            ProjectFileWorker.OpenPrescanLoad(aFileName);
            return true;
        }

        return false;
    }

    public static void SetAutoLoad(String strFileName)
    {
        String aKeyPath = StringTable.een(38083);

        RegistryKey aKey = Registry.CurrentUser.OpenSubKey(aKeyPath, true);

        if (aKey == null)
            aKey = Registry.CurrentUser.CreateSubKey(aKeyPath);

        aKey.SetValue(StringTable.een(38113), 1, RegistryValueKind.DWord);
        aKey.SetValue(StringTable.een(38032), strFileName, RegistryValueKind.String);
        aKey.Close();

        RegistryKey aRunKey = Registry.CurrentUser.OpenSubKey(StringTable.een(38016), true);

        // The second key is written only if it already exists; it is never created here.
        if (aRunKey != null)
        {
            aRunKey.SetValue(Application.ProductName, Application.ExecutablePath, RegistryValueKind.String);
            aRunKey.Close();
        }
    }

    public static void ClearAutoLoad()
    {
        RegistryKey aKey = Registry.CurrentUser.OpenSubKey(StringTable.een(38083), true);

        if (aKey != null)
        {
            // DeleteValue with false ignores absent values, so clearing when nothing is set does
            // not throw.
            aKey.DeleteValue(StringTable.een(38032), false);
            aKey.DeleteValue(StringTable.een(38113), false);
            aKey.Close();
        }

        RegistryKey aRunKey = Registry.CurrentUser.OpenSubKey(StringTable.een(38016), true);

        if (aRunKey != null)
        {
            aRunKey.DeleteValue(Application.ProductName, false);
            aRunKey.Close();
        }
    }
}
