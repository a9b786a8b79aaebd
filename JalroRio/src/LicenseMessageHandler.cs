using System;
using LicenceServerLibrary;
using System.Windows.Forms;
using JalroRio;
using EvaLang = JalroRio.EvaLang;

internal class LicenseMessageHandler : LicenceServerLibrary.LicenseHandler
{
    private LicenseStartupTask licenseTask;

    public override void ShowMessage(LicenseHandler.ShowMsgTypes MsgType, string AdditionalString, Exception InternalException)
    {
        switch (MsgType)
        {
            case LicenseHandler.ShowMsgTypes.Default_ActivationSuccess:
                // Activation success is shown with a warning dialog, not an info dialog.
                MessageDialog.ShowWarning(Program.Localizer.Translate(EvaLang.LangKeys.LicenseKey.Msg_Title_ActivationSuccess), Program.Localizer.Translate(EvaLang.LangKeys.LicenseKey.Msg_ActivationSuccess));
                break;

            case LicenseHandler.ShowMsgTypes.Default_Internal_Exception:
                MessageDialog.ShowError(Program.Localizer.Translate(EvaLang.LangKeys.LicenseKey.Msg_Title_internalException), Program.Localizer.Translate(EvaLang.LangKeys.LicenseKey.Msg_internalException), InternalException);
                break;

            case LicenseHandler.ShowMsgTypes.Default_InvalidHash:
                MessageDialog.ShowInfo(Program.Localizer.Translate(EvaLang.LangKeys.LicenseKey.Msg_Title_InvalidHash), Program.Localizer.Translate(EvaLang.LangKeys.LicenseKey.Msg_InvalidHash));
                break;

            case LicenseHandler.ShowMsgTypes.Default_InvalidKey_A:
                MessageDialog.ShowInfo(Program.Localizer.Translate(EvaLang.LangKeys.LicenseKey.Msg_Title_InvalidKey), Program.Localizer.Translate(EvaLang.LangKeys.LicenseKey.Msg_InvalidKey));
                // A valid key is asked for; the licence library decides on it.
                LicenseKeyForm licenseKeyForm = new LicenseKeyForm();
                if (licenseKeyForm.ShowDialog() == DialogResult.OK)
                    ActivateLicenseKey(licenseKeyForm.LicenseKey);
                break;

            case LicenseHandler.ShowMsgTypes.Default_Invalid_AppVersion:
                MessageDialog.ShowInfo(Program.Localizer.Translate(EvaLang.LangKeys.LicenseKey.Msg_Title_Invalid_AppVersion),
                    Program.Localizer.Translate(EvaLang.LangKeys.LicenseKey.Msg_Error_Invalid_AppVersion));
                break;

            case LicenseHandler.ShowMsgTypes.Default_LicenseInvalidProgramVersion_A:
                MessageDialog.ShowInfo(Program.Localizer.Translate(EvaLang.LangKeys.LicenseKey.Msg_Title_LicenceInvalidProgramVersion_Client),
                    Program.Localizer.Translate(EvaLang.LangKeys.LicenseKey.Msg_LicenceInvalidProgramVersion_Client));
                break;

            case LicenseHandler.ShowMsgTypes.Default_LicenseServerConnectionFailed_ConnectionStringA:
                MessageDialog.ShowError(Program.Localizer.Translate(EvaLang.LangKeys.LicenseKey.Msg_Title_LicenceServerConnectionFailed),
                    Program.Localizer.Translate(EvaLang.LangKeys.LicenseKey.Msg_LicenceServerConnectionFailed) + System.Environment.NewLine + AdditionalString,
                    InternalException);
                break;
            case LicenseHandler.ShowMsgTypes.Default_LicenseValidationFailed:
                // Validation failure goes through the background worker's error reporting instead
                // of a message dialog.
                BackgroundWorkerBase.ReportError(Program.Localizer.Translate(EvaLang.LangKeys.LicenseKey.Msg_LicenceValidationFailed),
                    InternalException, true, false);
                break;

            case LicenseHandler.ShowMsgTypes.Default_ServerFailedA:
                // The server message is shown as it stands, so InternalException must not be null
                // for this type.
                MessageDialog.ShowInfo(Program.Localizer.Translate(EvaLang.LangKeys.LicenseKey.Msg_Title_ServerFailed), InternalException.Message);
                break;

            case LicenseHandler.ShowMsgTypes.Default_UserCancel:
                MessageDialog.ShowWarning(Program.Localizer.Translate(EvaLang.LangKeys.LicenseKey.Msg_Title_UserCancel), Program.Localizer.Translate(EvaLang.LangKeys.LicenseKey.Msg_UserCancel));
                break;

            case LicenseHandler.ShowMsgTypes.Default_TrialExpires:
                MessageDialog.ShowWarning(Program.Localizer.Translate(EvaLang.LangKeys.LicenseKey.Msg_Title_TrialExpired), Program.Localizer.Translate(EvaLang.LangKeys.LicenseKey.Msg_TrialExpired));
                break;
        }
    }

    public void RunLicenseCheck()
    {
        // The task is kept in a field only while it runs and cleared afterwards.
        this.licenseTask = new LicenseStartupTask();

        // The status form is hidden during the check and shown again afterwards; an exception from
        // RunWorker would leave it hidden.
        BackgroundWorkerBase.SetStatusFormVisible(false);
        // Reaching the next line assumes RunWorker blocks until the check is done.
        this.licenseTask.RunWorker(null);
        BackgroundWorkerBase.SetStatusFormVisible(true);

        this.licenseTask = null;
    }
}
