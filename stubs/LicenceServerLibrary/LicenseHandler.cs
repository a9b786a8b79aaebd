// Stand-in for LicenseHandler of LicenceServerLibrary, the client library of the maker's licence
// server. Neither the library nor a licence server is part of this project, so this stand-in
// always refuses: InitProgramVersion reports the failure through ShowMessage and returns false,
// no feature is available and the edition is Unlicensed. No key, setting, date or argument
// changes that.
using System;

namespace LicenceServerLibrary
{
    public abstract class LicenseHandler
    {
        public enum FeatureList
        {
            AdditionalApplications,
            Demo_Mode,
            EditApplications,
            FileAssociation,
            Install,
            OBRITON,
            ProjectCaptureViewer,
            Shortcuts,
            Software_licencing,
            Splash,
            UseSandbox,
            VirtualDrive,
            /// <summary>
            /// Written (FeatureList)16 by the program: the start in the new-project wizard.
            /// </summary>
            Wizard = 16
        }

        public enum Program_Version
        {
            /// <summary>
            /// The stand-in's own value: the edition it always reports.
            /// </summary>
            Unlicensed = 0,
            EvaDemo,
            Free,
            Trial,
            Engineering,
            Professional,
            Commercialized,
            TalneTix
        }

        public enum ShowMsgTypes
        {
            Default_ActivationSuccess,
            Default_Internal_Exception,
            Default_InvalidHash,
            Default_InvalidKey_A,
            Default_Invalid_AppVersion,
            Default_LicenseInvalidProgramVersion_A,
            Default_LicenseServerConnectionFailed_ConnectionStringA,
            Default_LicenseValidationFailed,
            Default_ServerFailedA,
            Default_UserCancel,
            Default_TrialExpires
        }

        /// <summary>
        /// The program shows the library's messages; the library itself has no user interface.
        /// </summary>
        public abstract void ShowMessage(ShowMsgTypes MsgType, string AdditionalString, Exception InternalException);

        public Program_Version ProgramVersion
        {
            get { return Program_Version.Unlicensed; }
        }

        /// <summary>
        /// No licence key is stored here, so the check reports an invalid key and refuses.
        /// </summary>
        public bool InitProgramVersion()
        {
            ShowMessage(ShowMsgTypes.Default_InvalidKey_A, string.Empty, null);
            return false;
        }

        /// <summary>
        /// A key can only be activated by the licence server, which is not here: the failed
        /// connection is reported and the key is refused, whatever it is.
        /// </summary>
        public bool ActivateLicenseKey(string licenseKey)
        {
            ShowMessage(ShowMsgTypes.Default_LicenseServerConnectionFailed_ConnectionStringA, string.Empty,
                new InvalidOperationException("There is no licence server: the licence library is a stand-in that refuses every key."));
            return false;
        }

        public bool Feature_Available(FeatureList feature)
        {
            return false;
        }

        public static string Convert_Program_Version_inString(Program_Version version)
        {
            return version.ToString();
        }
    }
}
