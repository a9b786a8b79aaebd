using System;
using System.ComponentModel;

using JalroRio;
using EvaLang = JalroRio.EvaLang;

/// <summary>
/// Background task that checks the program licence on start-up and ends the program when the check fails.
/// </summary>
class LicenseStartupTask : BackgroundWorkerBase
{
    public LicenseStartupTask() : base() { }
   
    protected override void Backround_DoWork_ExHandled(DoWorkEventArgs e)
    {
        // The wait message is shown before the licence check because that check can take time.
        string WaitLabel = Program.Localizer.Translate(EvaLang.LangKeys.LicenseKey.Msg_LicenceServerWait);

        ReportStatusSimple(WaitLabel, Logger.LogSeverity.Info);

        //
        // Try to Init Program Version
        //
        bool licensed = false;
        try
        {
            licensed = Program.Controller.LicenseChecker.InitProgramVersion();
        }
        catch (Exception ex)
        {
            // An exception inside the check counts as a refusal.
            Program.Controller.LicenseChecker.ShowMessage(LicenceServerLibrary.LicenseHandler.ShowMsgTypes.Default_Internal_Exception, null, ex);
        }
        finally
        {
            if (!licensed)
                Environment.Exit(0);
        }
    }   
}
