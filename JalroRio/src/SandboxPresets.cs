/*
 * Builds, in the static constructor, four read-only CreateRequest presets for the sandbox location
 * choice: build path, AppData, Temp and a static location. Each gets a language key, a name and
 * location token, and example text from Program.Localizer, or built-in text when no localizer
 * exists yet. GetPresets returns them in that fixed order.
 */
using System.Collections.Generic;


using System.Windows.Forms;

using System.Security.AccessControl;
using System.Security.Principal;

using Vestris.ResourceLib;

using JalroRio;
using EvaLang = JalroRio.EvaLang;


static class SandboxPresets
{
    public static readonly CreateRequest BuildPathPreset;
    public static readonly CreateRequest AppDataPreset;
    public static readonly CreateRequest TempPreset;
    public static readonly CreateRequest StaticPreset;

    static SandboxPresets()
    {
        CreateRequest BuildPath = new CreateRequest();
        BuildPath.Settings = EvaLang.LangKeys.CreateSettings.cmb_SandboxPath_BuilPath;
        BuildPath.Name = "%BUILDPATH%";
        BuildPath.Location = "%BUILDPATH%";
        // The localizer is read when the type is first used, so the example text reflects
        // whichever localizer is set at that moment and is not refreshed later.
        BuildPath.Target = Program.Localizer == null ? @"@Project.evax@ neben\ndem bestehendem\nBuild-Ordner" : Program.Localizer.getTextByKey(EvaLang.LangKeys.CreateSettings.cmb_SandboxPath_BuilPath_Example);

        CreateRequest AppData = new CreateRequest();
        AppData.Settings = EvaLang.LangKeys.CreateSettings.cmb_SandboxPath_AppData;
        AppData.Name = "%APPDATA%";
        AppData.Location = "%APPDATA%";
        AppData.Target = Program.Localizer == null ? @"C:\Users\[Username]\AppData\Roaming\" : Program.Localizer.getTextByKey(EvaLang.LangKeys.CreateSettings.cmb_SandboxPath_AppData_Example);

        CreateRequest TempPath = new CreateRequest();
        TempPath.Settings = EvaLang.LangKeys.CreateSettings.cmb_SandboxPath_Temp;
        TempPath.Name = "%TEMP%";
        TempPath.Location = "%TEMP%";
        TempPath.Target = Program.Localizer == null ? @"C:\Users\[Username]\AppData\Local\Temp\" : Program.Localizer.getTextByKey(EvaLang.LangKeys.CreateSettings.cmb_SandboxPath_Temp_Example);

        CreateRequest Static = new CreateRequest();
        Static.Settings = EvaLang.LangKeys.CreateSettings.cmb_SandboxPath_Static;
        // The static preset carries no placeholder token: its name is empty and its location is
        // the "-" marker.
        Static.Name = "";
        Static.Location = "-";
        Static.Target = Program.Localizer == null ? @"T:\" : Program.Localizer.getTextByKey(EvaLang.LangKeys.CreateSettings.cmb_SandboxPath_Static_Example);		

        BuildPathPreset = BuildPath;
        AppDataPreset = AppData;
        TempPreset = TempPath;
        StaticPreset = Static;
    }

    public static List<CreateRequest> GetPresets()
    {
        // A new list is built on every call, so callers can add or remove entries without changing
        // the static fields.
        List<CreateRequest> presets = new List<CreateRequest>();
        presets.Add(BuildPathPreset);
        presets.Add(AppDataPreset);
        presets.Add(TempPreset);
        presets.Add(StaticPreset);
        return presets;
    }
}
