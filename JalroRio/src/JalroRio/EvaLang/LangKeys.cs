/*
 * Declares the nested enums of LangKeys, one per dialog, user control, ribbon, worker or message
 * group. None has explicit values, so each member's integer is its position within its own enum.
 * Member names such as btn_ok, btn_cancel, Title_Text and TalneTix_Version repeat across enums
 * with different numbers, so a key is only identified by its enum type together with its member.
 * There is no shared state, logic or call order here: the file only supplies the enum types.
 */
namespace JalroRio.EvaLang
{
    /// <summary>
    /// LangKeys declares no fields or methods and only scopes the nested enums, so a key is written
    /// as LangKeys.Options.btn_ok. It is not static, so it can be instantiated, but an instance
    /// holds nothing.
    /// </summary>
    public class LangKeys
    {
        /// <summary>
        /// No member has an explicit value, so the compiler numbers them 0, 1, 2... in declaration
        /// order. Here TalneTix_Version is 0 and VerText_Normal is 3. Inserting or reordering
        /// members shifts every later number, so any lookup or stored setting that uses the numeric
        /// value rather than the name would then resolve to a different text.
        /// </summary>
        public enum AboutBox
        {
            TalneTix_Version,
            EvaStarter_Version,
            InjEva_Version,
            VerText_Normal,
            VerText_Trial,
            VerText_Debug,
            VerText_Free,
            VerText_Pro,
            VerText_Com
        }


        /// <summary>
        /// The six members run from 0 to 5 in _1/_2 pairs, for example
        /// virtReg_node_scan_RegSubkeys_1 is 4 and its _2 partner is 5. The prefixes are kept
        /// exactly as spelled, so any text keyed by name must match them letter for letter.
        /// </summary>
        public enum AllReportstatus_Errorstatus
        {
            virtFS_opj_scan_directory_1,
            virtFS_opj_scan_directory_2,
            virtFs_obj_SaveChildrenInFolder_1,
            virtFs_obj_SaveChildrenInFolder_2,
            virtReg_node_scan_RegSubkeys_1,
            virtReg_node_scan_RegSubkeys_2
        }


        /// <summary>
        /// Sixteen members, numbered 0 to 15. The two titles come first: AppEntry_Form_Title_Add is
        /// 0 and AppEntry_Form_Title_Change is 1. grp_softLinks is last at 15, so appending a
        /// member gives it 16 without moving any existing value.
        /// </summary>
        public enum AppEntry_Form
        {
            AppEntry_Form_Title_Add,
            AppEntry_Form_Title_Change,
            lbl_appName,
            lbl_appPath,
            lbl_CmdLine,
            lbl_workingDir,
            btn_ok,
            btn_cancel,
            msg_absolutePath,
            msg_emptyAppName,
            chk_startMenuLink,
            chk_desktpopLink,
            chk_quickLaunch,
            lbl_X_Description,
            lbl_X_Folder,
            grp_softLinks
        }


        /// <summary>
        /// Thirteen members, 0 to 12. The last two link-label keys, llbl_virtService at 11 and
        /// llbl_virtService_Link at 12, are separate values. The same four virtService names also
        /// appear in Wizard, where they have different numbers (57 to 60 would be wrong there;
        /// Wizard has them at 52 to 56, with btn_ok in between).
        /// </summary>
        public enum CaptureSettings
        {
            grp_appName,
            lbl_appName_ext,
            grp_captPath,
            lbl_captPath_ext,
            grp_scanArea,
            lbl_scanArea_ext,
            btn_scanArea,
            msg_OpenCapturePath_Error,
            pnl_logo_Link,
            grp_virtService,
            lbl_virtService,
            llbl_virtService,
            llbl_virtService_Link
        }

        /// <summary>
        /// Three members ending in a trailing comma, which C# allows and which adds no member:
        /// txb_cmdParams is 2 and the enum has no value 3.
        /// </summary>
        public enum CmdParameters
        {
            CmdParams_Form,
            btn_ok,
            txb_cmdParams,
        }

        /// <summary>
        /// Two members, 0 and 1. As in CmdParameters, the trailing comma creates no extra member.
        /// </summary>
        public enum CommonText
        {
            Available_In_Com,
            Available_In_ComAndPro,
        }
        public enum Config_CaptureEnvironment
        {
            /// <summary>
            /// The trailing comma leaves the last member,
            /// msg_Descr_CapEnvironmentDiff_ForReInstall, at 8.
            /// </summary>
            msg_Title_PrescanDifferent,
            msg_sysArchitectureDifferent,
            msg_OSVersionDiff,
            msg_systemNameDiff,
            msg_Question_LoadPrescan,
            msg_Question_Continue_ReInstall,
            msg_Title_CapEnvironmentDiff_ForReInstall,
            msg_Descr_PrescanDifferent,
            msg_Descr_CapEnvironmentDiff_ForReInstall,
        }

        /// <summary>
        /// Thirteen members in three runs: error texts 0 to 3, ConflictAction_ texts 4 to 8 and
        /// GroupName_ texts 9 to 12. ConflictAction_Unknown is 4, not 0, so default(ConflictForm)
        /// or an uninitialised field of this type holds Error_CreateParentDir_Failed, not
        /// ConflictAction_Unknown.
        /// </summary>
        public enum ConflictForm
        {
            Error_CreateParentDir_Failed,
            Error_CreateParentKey_Failed,
            Error_FileExist,
            Error_ValueExist,
            ConflictAction_Unknown,
            ConflictAction_Ignore,
            ConflictAction_TryAgain,
            ConflictAction_Overwrite,
            ConflictAction_Error,
            GroupName_Directory,
            GroupName_File,
            GroupName_RegKey,
            GroupName_RegValue
        }

        /// <summary>
        /// Twenty-eight members, 0 to 27. Each cmb_SandboxPath_ key has an _Example partner exactly
        /// five places later: Static is 9 and Static_Example is 14, Temp is 13 and Temp_Example is
        /// 18. Any arithmetic that relies on that offset of 5 breaks if a member is inserted
        /// between the two runs.
        /// </summary>
        public enum CreateSettings
        {
            grp_chooseApp,
            lbl_chooseApp_ext,
            btn_selectAll,
            grp_additionalApps,
            lbl_additionalApps_ext,
            cb_add_cmd,
            cb_add_registry,
            cb_add_VelreVex,
            btn_standIsoMod,
            cmb_SandboxPath_Static,
            cmb_SandboxPath_BuilPath,
            cmb_SandboxPath_HomePath,
            cmb_SandboxPath_AppData,
            cmb_SandboxPath_Temp,
            cmb_SandboxPath_Static_Example,
            cmb_SandboxPath_BuilPath_Example,
            cmb_SandboxPath_HomePath_Example,
            cmb_SandboxPath_AppData_Example,
            cmb_SandboxPath_Temp_Example,
            btn_addEntry,
            btn_editEntry,
            col_AppName,
            col_AppPath,
            col_AppCmd,
            col_WorkDir,
            tsm_editItem,
            tsm_delete,
            tsm_addNew
        }

        /// <summary>
        /// Twenty-two members. The first fourteen alternate a plain title and its Edit partner:
        /// EditDialog_Value is 0 and EditDialog_EditValue is 1, through EditDialog_Server at 12 and
        /// EditDialog_EditServer at 13. So every plain title is even and its Edit form is the next
        /// odd value. The button and label keys follow from 14 to 21.
        /// </summary>
        public enum EditDialog
        {
            EditDialog_Value,
            EditDialog_EditValue,
            EditDialog_Key,
            EditDialog_EditKey,
            EditDialog_File,
            EditDialog_EditFile,
            EditDialog_Folder,
            EditDialog_EditFolder,
            EditDialog_Drive,
            EditDialog_EditDrive,
            EditDialog_Macro,
            EditDialog_EditMacro,
            EditDialog_Server,
            EditDialog_EditServer,
            Error_NameInsert,
            btn_cancel,
            btn_ok,
            lbl_name,
            lbl_value,
            lbl_isomode,
            lbl_type,
            mb_unknown_typ
        }

        /// <summary>
        /// Eight members, 0 to 7. The two validation messages come last: msg_emptyKey is 6 and
        /// msg_doubleKey is 7.
        /// </summary>
        public enum EnvirVariable_Form
        {
            EnvirVariable_Form_Title_Add,
            EnvirVariable_Form_Title_Change,
            btn_ok,
            btn_cancel,
            lbl_key,
            lbl_value,
            msg_emptyKey,
            msg_doubleKey
        }

        /// <summary>
        /// The largest message set here, with 97 members numbered 0 to 96 and msg_error_SaveLog
        /// last. Log and message keys are interleaved rather than grouped, so there is no numeric
        /// range that holds only log_ keys. For example, log_Prescan_success is 42 and
        /// log_LogFileHeader_Title is 65, and msg_error_CopyIcons, at 68, sits just after the log
        /// header keys.
        /// </summary>
        public enum EvaSession
        {
            msg_tooltip_Invalid_Char,
            msg_error_ProjectNotFound,
            msg_error_FileExists,
            msg_error_DataUpload,
            log_DataUpload_cancel,
            log_DataUpload_success,
            msg_error_Handshake,
            log_Handshake_cancel,
            log_Handshake_success,
            msg_error_Handshake_processingData,
            msg_error_FromCmd_openProjectFile,
            msg_error_FromCmd_RunBuild,
            msg_error_NoAppName,
            msg_error_NoCapturePath,
            msg_error_NoPathWritePermission,
            msg_error_NoPathAviable,
            msg_error_CommonError,
            msg_title_readonly,
            msg_readonly_files,
            msg_title_error_delete_Readonly,
            msg_error_deleteReadonly,
            msg_StatusForm_TitleText_RunPrescan,
            msg_error_RunPrescan,
            msg_StatusForm_TitleText_RunPostscan,
            msg_error_RunPostscan,
            msg_Dialog_TitleText_SavePrescan,
            msg_StatusForm_TitleText_SavePrescan,
            msg_error_SavePrescan,
            msg_Dialog_TitleText_LoadPrescan,
            msg_StatusForm_TitleText_LoadPrescan,
            msg_error_LoadPrescan,
            msg_Dialog_TitleText_SavePostscan,
            msg_StatusForm_TitleText_SavePostscan,
            msg_error_SavePostscan,
            msg_Dialog_TitleText_LoadPostscan,
            msg_StatusForm_TitleText_LoadPostscan,
            msg_error_LoadPostscan,
            msg_error_RunBuild_NoAppSelected,
            msg_Dialog_TitleText_RunBuild,
            msg_error_RunBuild,
            msg_error_StowWorker,
            msg_error_WorkerStopped,
            log_Prescan_success,
            log_Postscan_success,
            log_SavePrescan_success,
            log_LoadPrescan_success,
            log_SavePostscan_success,
            log_LoadPostscan_success,
            log_SaveProject_success,
            log_LoadProject_success,
            log_SaveLog_success,
            log_Common_success,
            log_PrescanFilesystem,
            log_PrescanRegistry,
            log_PrescanFinished,
            log_PrescanTime,
            log_Postscan_ValidateCapturePath,
            log_PostscanFilesystem,
            log_Postscan_ProcessingFilesystem,
            log_Postscan_CopyFiles,
            log_Postscan_SearchExe,
            log_PostscanRegistry,
            log_Postscan_ProcessingRegistry,
            log_PostscanFinished,
            log_PostscanTime,
            log_LogFileHeader_Title,
            log_LogFileHeader_Version,
            log_LogFileHeader_OS,
            msg_error_CopyIcons,
            msg_error_CopyResources,
            msg_error_Build_SandboxPathMissing,
            msg_error_Build_ContainerFileNameMissing,
            msg_Build_AddConfigOffset,
            log_BuildTime,
            log_Build_Handshake,
            log_Build_UploadData,
            log_LogCutOff,
            msg_error_Build_too_low_hdd_space,
            msg_container_size_limit,
            log_LoadScan,
            msg_error_LoadScan_wrongType,
            msg_error_LoadScan_wrongVersion,
            msg_error_InvalidFileStructure,
            msg_error_LoadScan,
            msg_error_LoadScan_ConfigError,
            msg_load_prescan,
            msg_Dialog_TitleText_autoloadPrescan,
            msg_error_LoadProject,
            msg_Dialog_TitleText_SaveProject,
            msg_StatusForm_TitleText_SaveProject,
            msg_error_SaveProject,
            msg_Dialog_TitleText_LoadProject,
            msg_StatusForm_TitleText_LoadProject,
            Error_CaptureFolderNotEmpty,
            msg_Dialog_TitleText_SaveLog,
            msg_StatusForm_TitleText_SaveLog,
            msg_error_SaveLog
        }

        /// <summary>
        /// Sixteen members, 0 to 15. The show/hide detail pair is 0 and 1, the four button keys
        /// btn_ok to btn_cancel are 2 to 5, and StandardErrorNews is 15.
        /// </summary>
        public enum ExtMessageBox
        {
            btn_detail_show,
            btn_detail_hide,
            btn_ok,
            btn_yes,
            btn_no,
            btn_cancel,
            title_info,
            title_error,
            isReadOnly,
            NotFoundFile,
            ReadOnlyFile,
            NotFoundDirectory,
            ReadOnlyDirectory,
            Decision_Save,
            OnlyMessageText,
            StandardErrorNews
        }

        /// <summary>
        /// Five lowercase members: all is 0, eve 1, evp 2, evo 3, exe 4. Enum.ToString returns the
        /// member name exactly as written, so FileTypes.evp.ToString() gives "evp" in lower case.
        /// </summary>
        public enum FileTypes
        {
            all,
            eve,
            evp,
            evo,
            exe
        }
        /// <summary>
        /// Seven members. The five label and link keys, lbl_MainText through llbl_Link2_Url, are 1
        /// to 5 here. They have the same names and the same numbers in UC_FreeVersion, but the two
        /// are distinct enum types, so neither converts to the other without an explicit cast.
        /// </summary>
        public enum Form_FreeVersion
        {
            FreeVersion,
            lbl_MainText,
            llbl_Link1_Text,
            llbl_Link1_Url,
            llbl_Link2_Text,
            llbl_Link2_Url,
            btn_ok
        }
        /// <summary>
        /// Six members, 0 to 5. btn_accept is 2 and btn_decline is 4, whereas in
        /// License_TechPreview the same names are 2 and 3, so the numbers cannot be shared between
        /// the two enums.
        /// </summary>
        public enum License
        {
            License_Form2,
            txb_licenceAgreement,
            btn_accept,
            btn_accept_ok,
            btn_decline,
            btn_print
        }

        /// <summary>
        /// Thirty-four members, 0 to 33. From Msg_Title_InvalidHash at 16 onward, each Msg_Title_
        /// key is even and its message text is the next odd value: Msg_Title_TrialExpired is 32 and
        /// Msg_TrialExpired is 33. Before 16 the pattern does not hold. Msg_Title_KeyInvalid at 6
        /// is followed by several message keys, and Msg_Title_ServerFailed at 15 has no text
        /// partner after it.
        /// </summary>
        public enum LicenseKey
        {
            LicenseKey_Form,
            lbl_licenceKey,
            chk_UseTrialVersion,
            btn_ok,
            btn_exit,
            btn_Proxy_Settings,
            Msg_Title_KeyInvalid,
            Msg_KeyEmpty,
            Msg_KeyTooShort,
            Msg_LicenceValidationFailed,
            Msg_LicenceValidationServerFailed,
            Msg_LicenceInvalidProgramVersion,
            Msg_LicenceInvalidApplicationVersion,
            Msg_Title_UserCancel,
            Msg_UserCancel,
            Msg_Title_ServerFailed,
            Msg_Title_InvalidHash,
            Msg_InvalidHash,
            Msg_Title_InvalidKey,
            Msg_InvalidKey,
            Msg_Title_Invalid_AppVersion,
            Msg_Error_Invalid_AppVersion,
            Msg_Title_LicenceInvalidProgramVersion_Client,
            Msg_LicenceInvalidProgramVersion_Client,
            Msg_Title_LicenceServerConnectionFailed,
            Msg_LicenceServerConnectionFailed,
            Msg_Title_internalException,
            Msg_internalException,
            Msg_Title_LicenceServerWait,
            Msg_LicenceServerWait,
            Msg_Title_ActivationSuccess,
            Msg_ActivationSuccess,
            Msg_Title_TrialExpired,
            Msg_TrialExpired
        }

        /// <summary>
        /// Four members: License_Form 0, lbl_license 1, btn_accept 2, btn_decline 3.
        /// </summary>
        public enum License_TechPreview
        {
            License_Form,
            lbl_license,
            btn_accept,
            btn_decline
        }

        /// <summary>
        /// Seven members. The log-level keys start at 3, so level n maps to cb_logLevel_n with
        /// value n + 3: cb_logLevel_0 is 3 and cb_logLevel_3 is 6. Only levels 0 to 3 exist; level
        /// 4 would have no member.
        /// </summary>
        public enum Log
        {
            lbl_logLevel,
            btn_saveLog,
            cb_logAutosave,
            cb_logLevel_0,
            cb_logLevel_1,
            cb_logLevel_2,
            cb_logLevel_3
        }

        /// <summary>
        /// Seventeen members, 0 to 16. The six title keys TitelText_Normal to TitelText_Com, at 0
        /// to 5, follow the same Normal, Trial, Debug, Free, Pro, Com order as AboutBox
        /// VerText_Normal to VerText_Com, which are 3 to 8. The difference between the two enums is
        /// therefore a constant 3.
        /// </summary>
        public enum MainForm
        {
            TitelText_Normal,
            TitelText_Trial,
            TitelText_Debug,
            TitelText_Free,
            TitelText_Pro,
            TitelText_Com,
            msg_newProject_text,
            msg_otherProject_text,
            msg_newProject_title,
            msg_Wizard_newProject_text,
            msg_Wizard_newProject_title,
            msg_initial_statusText,
            log_license_accepted,
            log_license_decline,
            msg_error_VersionCheck,
            log_VersionCheck,
            msg_dialog_RunSetup_Title
        }
        /// <summary>
        /// Four members, 0 to 3, with the text key first and the two buttons last.
        /// </summary>
        public enum NewFileAssociation
        {
            txt_NewAssociation,
            lbl_newfileassociation,
            btn_ok,
            btn_cancel
        }

        /// <summary>
        /// Twelve members, 0 to 11. btn_Proxy_Settings is 9 here but 5 in LicenseKey, even though
        /// the name is identical.
        /// </summary>
        public enum Options
        {
            Options_Form,
            lbl_language,
            lbl_colorTheme,
            lbl_versionCheck,
            lbl_uploadBuildData,
            lbl_uploadBuildData_ToolTip,
            lbl_autoSaveProject,
            lbl_welcome_screen,
            lbl_autoSavePrescan,
            btn_Proxy_Settings,
            btn_ok,
            btn_cancel
        }

        /// <summary>
        /// Four members. Title_Text is 0, the same number it has in ProxySettings,
        /// QuestionMessageBox and Rename_Form, but each of those is a separate enum type.
        /// </summary>
        public enum PasswordQueryForm
        {
            Title_Text,
            btn_ok,
            btn_cancel,
            lbl_InfoText
        }

        /// <summary>
        /// Ten members, 0 to 9. The two radio-button keys, FromSystem and Manual, are 1 and 2. The
        /// five field labels, Hostname to Domain, are 3 to 7.
        /// </summary>
        public enum ProxySettings
        {
            Title_Text,
            rb_ProxySettings_FromSystem,
            rb_ProxySettings_Manual,
            lbl_Hostname,
            lbl_Port,
            lbl_Username,
            lbl_Password,
            lbl_Domain,
            btn_ok,
            btn_cancel
        }

        /// <summary>
        /// Six members, 0 to 5. Title_Text is 0 and Title_Text1 is 1, and the four button texts
        /// follow at 2 to 5.
        /// </summary>
        public enum QuestionMessageBox
        {
            Title_Text,
            Title_Text1,
            ButtonText_Yes,
            ButtonText_No,
            ButtonText_fromSystem,
            ButtonText_from_the_List
        }

        /// <summary>
        /// The first member shares the enum's own name, which C# permits. It is written
        /// LangKeys.RegDialog.RegDialog and has the value 0. The eight members run from 0 to 7.
        /// </summary>
        public enum RegDialog
        {
            RegDialog,
            grp_registry,
            btn_cancel,
            btn_ok,
            l_isomode,
            checkb_WithSubnodes,
            msg_selectValue,
            msg_dontselectIsomode
        }

        /// <summary>
        /// Three members: Title_Text 0, btn_ok 1, btn_cancel 2.
        /// </summary>
        public enum Rename_Form
        {
            Title_Text,
            btn_ok,
            btn_cancel
        }

        /// <summary>
        /// One hundred twenty-three members, 0 to 122. Many buttons are followed directly by a
        /// _ToolTip key; for example, rib_btn_prescan is 10 and rib_btn_prescan_ToolTip is 11. The
        /// global isolation keys FileglobalIsoFull, WriteCopy and Merge are 99 to 101. The matching
        /// RegglobalIso keys are 116 to 118.
        /// </summary>
        public enum RibbonBar
        {
            rib_tab_main,
            rib_tab_filesystem,
            rib_tab_registry,
            rib_tab_expert,
            rib_tab_specialTasks,
            rib_pnl_wizard,
            rib_btn_wizard,
            rib_pnl_scan,
            rib_btn_captureSettings,
            rib_btn_captureSettings_ToolTip,
            rib_btn_prescan,
            rib_btn_prescan_ToolTip,
            rib_btn_prescan_run1,
            rib_btn_prescan_run1_ToolTip,
            rib_btn_prescan_run2,
            rib_btn_prescan_run2_ToolTip,
            rib_btn_prescan_save,
            rib_btn_prescan_save_ToolTip,
            rib_btn_prescan_load,
            rib_btn_prescan_load_ToolTip,
            rib_btn_runSetup,
            rib_btn_runSetup_ToolTip,
            rib_btn_postscan,
            rib_btn_postscan_ToolTip,
            msg_postscan_no_prescan_title,
            msg_postscan_no_prescan,
            msg_postscan_PostscanAlreadyDone_title,
            msg_postscan_PostscanAlreadyDone,
            msg_postscan_ManualMode_title,
            msg_postscan_ManualMode,
            msg_Prescan_PrescanAlreadyDone_title,
            msg_Prescan_PrescanAlreadyDone,
            msg_Prescan_PostscanAlreadyDone_title,
            msg_Prescan_PostscanAlreadyDone,
            msg_Prescan_ManualMode_title,
            msg_Prescan_ManualMode,
            rib_pnl_buildExe,
            rib_btn_createConfig,
            rib_btn_createConfig_ToolTip,
            rib_btn_entry_point,
            rib_btn_entry_point_ToolTip,
            rib_btn_sandboxSettings,
            rib_btn_sandboxSettings_ToolTip,
            rib_btn_iso_profiles,
            rib_btn_iso_profiles_ToolTip,
            rib_btn_BuildSettings,
            rib_btn_BuildSettings_ToolTip,
            rib_btn_FileAssociations,
            rib_btn_FileAssociations_ToolTip,
            rib_btn_StratMenuEntries,
            rib_btn_StratMenuEntries_ToolTip,
            rib_btn_createExe,
            rib_btn_createExe_ToolTip,
            rib_btn_dropdown_createConfig,
            rib_btn_dropdown_fileassociation,
            rib_btn_dropdown_StartMenuEntries,
            rib_btn_splashscreen,
            rib_pnl_extSettings,
            rib_pnl_log,
            rib_pnl_ConvertTask,
            rib_btn_Convert_AppToProj,
            rib_btn_environmentVariables,
            rib_btn_Interface,
            rib_btn_LogVersion,
            rib_btn_AppProtection,
            rib_mi_newProject,
            rib_mi_newProject_ToolTip,
            rib_mi_open,
            rib_mi_open_ToolTip,
            rib_mi_save,
            rib_mi_save_ToolTip,
            rib_mi_save_to,
            rib_mi_save_to_ToolTip,
            rib_OrbBtn_options,
            rib_OrbBtn_options_ToolTip,
            rib_OrbBtn_close,
            rib_OrbBtn_close_ToolTip,
            rib_btn_about,
            rib_btn_about_ToolTip,
            rib_btn_faq,
            rib_btn_faq_ToolTip,
            rib_btn_licenceAgreement,
            rib_btn_licenceAgreement_ToolTip,
            rib_btn_faq_URL,
            rib_lbl_MyComputer,
            rib_btn_FileDropDown,
            rib_btn_AddRealFileLocal,
            rib_btn_AddRealFile,
            rib_btn_AddVirtFile,
            rib_btn_FolderDropDown,
            rib_btn_AddVirtFolder,
            rib_btn_AddRealFolderLocal,
            rib_btn_AddRealFolder,
            rib_btn_SpecialDropdown,
            rib_btn_AddVirtualVolume,
            rib_btn_AddVirtualServer,
            rib_btn_AddVirtualUniFolder,
            rib_pan_FilesystemAdd,
            rib_pan_FSIsolationmode,
            FileglobalIsoFull,
            FileglobalIsoWriteCopy,
            FileglobalIsoMerge,
            rib_btn_OnlyElementIsoFull,
            rib_btn_OnlyElementIsoWriteCopy,
            rib_btn_OnlyElementIsoMerge,
            rib_pan_OnlyElementIso,
            rib_btn_ValueDropDown,
            rib_btn_AddRealValue,
            rib_btn_AddRealValueLocal,
            rib_btn_AddVirtValue,
            rib_btn_KeyDropDown,
            rib_btn_AddRealKey,
            rib_btn_AddRealKeyLocal,
            rib_btn_AddVirtKey,
            rib_pan_RegistryAdd,
            rib_pan_RegIsolationmode,
            RegglobalIsoFull,
            RegglobalIsoWriteCopy,
            RegglobalIsoMerge,
            rib_pan_OneElementIsolation,
            rib_btn_OneElementIsolation_Full,
            rib_btn_OneElementIsolation_WriteCopy,
            rib_btn_OneElementIsolation_Merge
       }

        /// <summary>
        /// Five members, 0 to 4, with the form title first.
        /// </summary>
        public enum ScanArea
        {
            Form_ScanArea,
            grp_filesystem,
            grp_registry,
            btn_ok,
            btn_cancel
        }

        /// <summary>
        /// Twenty-three members, 0 to 22. The image-type keys mt_Bitmap to mt_AllImageFiles form a
        /// run from 14 to 19, with mt_Png at 18.
        /// </summary>
        public enum SplashConfiguration
        {
            grp_splashscreen,
            lbl_splash_ext,
            lbl_text1,
            lbl_text2,
            lbl_logo,
            btn_import_picture,
            btn_removeSplashScreenLogo,
            msg_RemoveImageQuestion,
            cb_activateSplashScreen,
            cb_Show_ApplicationText,
            cb_Show_ApplicationVersion,
            cb_Show_SyrobexVersion,
            cb_Show_ProcessList,
            cb_Show_AppIcon,
            mt_Bitmap,
            mt_Jpeg,
            mt_Gif,
            mt_Tiff,
            mt_Png,
            mt_AllImageFiles,
            msg_OpenFileDialog_Titel,
            msg_LoadLogo_Success,
            msg_LoadLogo_Error
        }

        /// <summary>
        /// Two members. Status_ScanRegistryKey is 0 here but 4 in Worker_ScanOperator, so a value
        /// of one type cast to the other gives a different key.
        /// </summary>
        public enum StatusForm
        {
            Status_ScanRegistryKey,
            btn_cancel
        }

        /// <summary>
        /// Five members, 0 to 4. The group, the two checkboxes and the password label come first,
        /// and tt_ShowPasswordSwitch is last at 4.
        /// </summary>
        public enum UC_AppProtection
        {
            grp_AppReadable,
            chk_AppIsReadable,
            chk_PromtPassword,
            lbl_ReadPassword,
            tt_ShowPasswordSwitch
        }

        /// <summary>
        /// Three members: grp_containerName 0, cb_MakeContainerEnable 1, lbl_containerName_ext 2.
        /// </summary>
        public enum UC_Containerfile
        {
            grp_containerName,
            cb_MakeContainerEnable,
            lbl_containerName_ext
        }

        /// <summary>
        /// Five members. The two column keys are 0 and 1, and the three button keys are 2 to 4.
        /// </summary>
        public enum UC_EnvironmentVariables
        {
            col_env_key,
            col_env_value,
            btn_edit,
            btn_delete,
            btn_add
        }

        /// <summary>
        /// Five members, 0 to 4. cb_createRegistryRollbackFile is 2 and its _ToolTip key is 3.
        /// </summary>
        public enum UC_FileAssociation_Form
        {
            lbl_FileAssociation,
            btn_add_assoziation,
            cb_createRegistryRollbackFile,
            cb_createRegistryRollbackFile_ToolTip,
            ContentGroupBox
        }

        /// <summary>
        /// Fifty-four members, 0 to 53. The five ListViewSubItem_subItem2_ keys are 19 to 23, from
        /// Macro to File. The isolation entries toolStrip_FSIsolation, Full, WriteCopy and Merge
        /// are 26 to 29. RegistrySystem_DeleteQuestion is 33 here but 26 in UC_Registry.
        /// </summary>
        public enum UC_FileSystem
        {
            ColumnHeader_FileName,
            ColumnHeader_FileIsolationmode,
            ColumnHeader_FileType,
            ColumnHeader_Filesize,
            ToolStrip_AddFileToolStrip,
            ToolStrip_AddRealFileLocalToolStrip,
            ToolStrip_AddRealFileToolStrip,
            ToolStrip_AddRealVirtualFileToolStrip,
            ToolStrip_AddFolderToolStrip,
            ToolStrip_AddRealFolderLocalToolStrip,
            ToolStrip_AddRealFolderToolStrip,
            ToolStrip_AddVirtualFolderToolStrip,
            ToolStrip_SpecialFSStripMenuItem,
            ToolStrip_laufwerkToolStripMenuItem,
            ToolStrip_serverToolStripMenuItem,
            ToolStrip_makroToolStripMenuItem,
            ToolStrip_DeleteFileLocalToolStrip,
            tmi_Rename,
            ToolStrip_FileAttributesToolStrip,
            ListViewSubItem_subItem2_Macro,
            ListViewSubItem_subItem2_Drive,
            ListViewSubItem_subItem2_Server,
            ListViewSubItem_subItem2_Folder,
            ListViewSubItem_subItem2_File,
            msg_FileOverwrite,
            msg_FileExists,
            toolStrip_FSIsolation,
            toolStrip_FSIsolation_Full,
            toolStrip_FSIsolation_WriteCopy,
            toolStrip_FSIsolation_Merge,
            Dialog_SubFolders,
            Dialog_IsolationMode,
            FileSystem_DeleteQuestion,
            RegistrySystem_DeleteQuestion,
            msg_dontBaseObjektonList,
            msg_error_CopyFile,
            msg_error_AttachFile,
            msg_error_AttachFolder,
            msg_error_AddVirtualFile,
            msg_error_AddVirtualDrive,
            msg_error_AddVirtualDrive_WrongName,
            msg_error_AttachDrive,
            msg_error_AddVirtualServer,
            msg_error_AttachServer,
            msg_error_AddVirtualMacro,
            msg_error_AttachMacro,
            msg_error_Open,
            msg_error_Copy,
            msg_NoDriveAsFolder,
            msg_error_Addsubfolder,
            msg_error_Folder,
            msg_error_File,
            msg_error_Subfolder,
            msg_error_FileOrDirectory_delete
        }

        /// <summary>
        /// Six members, 0 to 5. pnl_logo_Link is 0, and the other five match Form_FreeVersion's
        /// numbers, 1 to 5.
        /// </summary>
        public enum UC_FreeVersion
        {
            pnl_logo_Link,
            lbl_MainText,
            llbl_Link1_Text,
            llbl_Link1_Url,
            llbl_Link2_Text,
            llbl_Link2_Url
        }

        /// <summary>
        /// Two members, 0 and 1.
        /// </summary>
        public enum UC_InterfaceConfig
        {
            cb_InterfaceStartApp,
            cb_AllowInterfaceConnections
        }

        /// <summary>
        /// Twelve members, 0 to 11. Dialog titles and error keys are interleaved after the buttons;
        /// for example, msg_Dialog_TitleText_SelectEntryPoints is 7 and Error_SelectEntryPoints is
        /// 8.
        /// </summary>
        public enum UC_LoadBuild
        {
            lbl_LoadBuild_Description,
            grp_SelectEntryPoints,
            btn_SelectEntryPoints,
            grp_SelectOutputDir,
            grp_RunConvertOperation,
            btn_RunConvertOperation,
            btn_OpenOutputDir,
            msg_Dialog_TitleText_SelectEntryPoints,
            Error_SelectEntryPoints,
            msg_Dialog_TitleText_TargetDir,
            Error_SelectOutputDir,
            Error_OpenOutputDir
        }

        /// <summary>
        /// Four members. The two radio-button keys are 0 and 1, and their labels, in the same
        /// Performance-then-Logging order, are 2 and 3.
        /// </summary>
        public enum UC_LogVersion
        {
            rb_Performance_Version,
            rb_Logging_Version,
            lbl_Performance_Version,
            lbl_Logging_Version
        }

        /// <summary>
        /// Two members, 0 and 1.
        /// </summary>
        public enum UC_ReInstallProject
        {
            lbl_ReInstall_Description,
            btn_ReInstallProject
        }

        /// <summary>
        /// Twenty-eight members, 0 to 27. The isolation entries toolStripIsolation, Full, WriteCopy
        /// and Merge are 20 to 23. Error keys sit right after the menu item they belong to, for
        /// example Error_AddValueToBase at 7 after the local-value item at 6.
        /// </summary>
        public enum UC_Registry
        {
            ColumnHeader_KeyName,
            ColumnHeader_RegIsolationmode,
            ColumnHeader_RegType,
            ColumnHeader_RegValueType,
            ColumnHeader_RegValue,
            ToolStrip_ValueMenuItem,
            ToolStrip_AddRealValueLocalMenuItem,
            Error_AddValueToBase,
            ToolStrip_AddRealValueMenuItem,
            ToolStrip_AddVirtualValueMenuItem,
            Error_AddRegValueVirtual,
            Error_AddRegValue,
            ToolStrip_KeyMenuItem,
            ToolStrip_AddRealKeylocalMenuItem,
            Error_AddKeyToBase,
            ToolStrip_AddRealKeyMenuItem,
            ToolStrip_AddVirtualKeyMenuItem,
            Error_AddKeyVirual,
            ToolStrip_DeleteRegMenuItem,
            ToolStrip_EditRegMenuItem,
            toolStripIsolation,
            toolStripIsolationFull,
            toolStripIsolationWriteCopy,
            toolStripIsolationMerge,
            Dialog_SubKeys,
            Dialog_IsolationMode,
            RegistrySystem_DeleteQuestion,
            msg_dontBaseObjektonList
        }

        /// <summary>
        /// Ten members, 0 to 9. The tooltip keys follow their checkboxes, for example
        /// cb_MakePortable at 6 and cb_makePortable_ToolTip at 7. The two differ in letter case,
        /// and C# names are case-sensitive.
        /// </summary>
        public enum UC_Sandbox
        {
            cb_AutoClearOldSandbox,
            cb_AutoClearOldSandbox_ToolTip,
            lbl_SandboxPath,
            lbl_SandboxSubFolder,
            lbl_sandbox_ext,
            grp_sandbox,
            cb_MakePortable,
            cb_makePortable_ToolTip,
            cb_ClearSandbox,
            lbl_pathExample
        }

        /// <summary>
        /// Eight members. The four isoMod_ keys are 0 to 3 and the rb_ keys follow in the same
        /// Full, WriteCopy, Merge, Custom order at 4 to 7, so each rb_ key equals its isoMod_ key
        /// plus 4.
        /// </summary>
        public enum UC_StandardIsolation
        {
            isoMod_Full,
            isoMod_WriteCopy,
            isoMod_Merge,
            isoMod_Custom,
            rb_Fullmod,
            rb_Writecopy,
            rb_Merge,
            rb_Custom
        }

        /// <summary>
        /// Nine members, 0 to 8. The three link keys, Link, Link_pro and Link_com, are 4 to 6.
        /// </summary>
        public enum Version
        {
            cb_skipthisNewversionform,
            NewVersion_Form,
            lbl_newVersionText,
            lbl_link_newVersion_DisplayText,
            lbl_link_newVersion_Link,
            lbl_link_newVersion_Link_pro,
            lbl_link_newVersion_Link_com,
            btn_ok,
            msg_error_openLinkError
        }

        /// <summary>
        /// Thirty-two members, 0 to 31. TalneTix_Version is 1 and VerText_Normal is 2 here, against
        /// 0 and 3 in AboutBox, because EvaStarter_Version and InjEva_Version are not present. The
        /// link texts btn_link1_text to btn_link4_text are 8 to 11, and each _url is its text plus
        /// 4, so btn_link2_url is 13.
        /// </summary>
        public enum Welcome_Screen
        {
            Welcome_Screen_Title_Add,
            TalneTix_Version,
            VerText_Normal,
            VerText_Trial,
            VerText_Debug,
            VerText_Free,
            VerText_Pro,
            VerText_Com,
            btn_link1_text,
            btn_link2_text,
            btn_link3_text,
            btn_link4_text,
            btn_link1_url,
            btn_link2_url,
            btn_link3_url,
            btn_link4_url,
            groupBox_new_project,
            groupBox_new_project_mouse_over,
            groupBox_new_no_wiz_project_mouse_over,
            groupBox_load_projects,
            groupBox_news,
            groupBox_edit_syrobex,
            cbx_no_welcome_screen,
            btn_close,
            expandet_options_choose,
            lbl_ColorTheme,
            chk_search_new_version,
            chk_upload_build_data,
            chk_upload_build_data_ToolTip,
            btn_new_project_wiz_yes,
            btn_new_project_wiz_no,
            search_new_version
        }

        /// <summary>
        /// Fifty-seven members, 0 to 56. The fourteen page titles run from lbl_title_welcome at 5
        /// to lbl_title_Finish at 18, in the order their names list the pages. The two cancel keys,
        /// btn_cancel1 and btn_cancel2, are 3 and 4.
        /// </summary>
        public enum Wizard
        {
            Wizard_Form,
            btn_back,
            btn_next,
            btn_cancel1,
            btn_cancel2,
            lbl_title_welcome,
            lbl_title_CaptureSettings,
            lbl_title_PrePrescan,
            lbl_title_Prescan,
            lbl_title_InstallApp,
            lbl_title_PrePostscan,
            lbl_title_Postscan,
            lbl_title_AppList,
            lbl_title_StandardIsoMode,
            lbl_title_SandboxSettings,
            lbl_title_SplashScreen,
            lbl_title_PreBuildApp,
            lbl_title_BuildApp,
            lbl_title_Finish,
            msg_error_MisingOutputPath,
            msg_error_MisingProjectPath,
            msg_error_MissingApplication,
            msg_query_CloseWizard_text,
            msg_query_CloseWizard_title,
            lbl_Welcome_TextTop,
            lbl_Welcome_TextCenter,
            lbl_Welcome_TextBottom,
            lbl_PrePrescan_TextTop,
            lbl_PrePrescan_TextCenter,
            lbl_PrePrescan_TextBottom,
            lbl_PrescanWorking,
            lbl_InstallApp_TextTop,
            lbl_InstallApp_TextCenter,
            lbl_InstallApp_TextBottom,
            btn_UC_Wiz_Setup_start,
            lbl_PostscanWorking,
            lbl_PrePostscan_TextTop,
            lbl_PrePostscan_TextCenter,
            lbl_PrePostscan_TextBottom,
            grp_buildPath,
            lbl_buildPath_ext,
            grp_saveProject,
            lbl_saveProject_ext,
            cb_saveProject,
            lbl_buildAppNext,
            msg_error_CapturePath,
            msg_dialog_TitleText,
            msg_error_ProjectFile,
            lbl_BuildApp,
            grp_finish,
            lbl_Finish_Success,
            btn_Finish_openOutputFolder,
            grp_virtService,
            lbl_virtService,
            llbl_virtService,
            btn_ok,
            llbl_virtService_Link
        }

        /// <summary>
        /// Twenty-eight members, 0 to 27. The Status_ keys from Status_LoadBuild to
        /// Status_Finish_The_Work are 0 to 10, but Status_ExtractDirectory comes much later at 24,
        /// so Status_ keys are not one unbroken range.
        /// </summary>
        public enum Worker_BuildLoadOperator
        {
            Status_LoadBuild,
            Status_Success_LoadBuild,
            Status_VerifyAndInit,
            Status_Read_EntryPoints_Config,
            Status_Read_Container_Config,
            Status_Load_VirtualEnvironment_Config,
            Status_VerifyConfigurationData,
            Status_Extract_Data_From_Container,
            Status_UpdateEntryPointData,
            Status_Save_Current_Project,
            Status_Finish_The_Work,
            Error_Container_Data_NotFound,
            Error_Container_FileName_Empty,
            Error_EntryPoint_Config_NotFound,
            Error_No_EntryPoint_Selected,
            msg_Dialog_TitleText_SelectEntryPoints,
            msg_Dialog_TitleText_TargetDir,
            Error_BuildLoad,
            Error_BuildID_EntryPoint_NotMatch,
            Error_ConfDocVer_EntryPoint_NotMatch,
            Error_OpenOption_EntryPoint_NotMatch,
            Error_BuildID_Container_NotMatch,
            Error_ConfDocVer_Container_NotMatch,
            Error_OpenOption_Container_NotMatch,
            Status_ExtractDirectory,
            Error_LoadBuild_NotDesired,
            Error_LoadBuild_WrongVersion,
            Error_OpenPassword_NotMatch
        }

        /// <summary>
        /// Ten members, 0 to 9. Status_CopyEngineConfig is 0 and Status_ProcessingFile is 9. Their
        /// order here need not match the order of any build steps.
        /// </summary>
        public enum Worker_BuildOperator
        {
            Status_CopyEngineConfig,
            Status_RunBuild,
            Status_ValidateUserInput,
            Status_PrepareData,
            Status_FinishWork,
            Status_Success,
            Status_CreateEntryPoint,
            Status_CreateContainer,
            Status_CopyVirtEngine,
            Status_ProcessingFile
        }

        /// <summary>
        /// Twenty-one members, 0 to 20. Each Status_ task is followed by its Status_Success_ key,
        /// for example Status_LoadPrescanFile at 6 and Status_Success_LoadPrescanFile at 7.
        /// Status_ValidateUserInput and Status_FinishWork, at 1 and 2, break that pairing.
        /// </summary>
        public enum Worker_EvaFileOperator
        {
            Status_LoadProjectFile,
            Status_ValidateUserInput,
            Status_FinishWork,
            Status_Success_LoadProjectFile,
            Status_SaveProjectFile,
            Status_Success_SaveProjectFile,
            Status_LoadPrescanFile,
            Status_Success_LoadPrescanFile,
            Status_SavePrescanFile,
            Status_Success_SavePrescanFile,
            Status_SaveLogFile,
            Status_Success_SaveLogFile,
            Status_Processing_FileSystem,
            Status_Processing_Registry,
            Status_Processing_virtConfig,
            Status_Processing_ScanArea,
            Status_Processing_Config,
            Status_ProcessingLoadedData,
            Status_PrepareData,
            Status_PostproccessingSavedData,
            Status_LoadFile
        }

        /// <summary>
        /// Twenty members that strictly alternate a start key and its Status_Complete_ partner.
        /// Each start key is even and its completion key is the next odd value, from
        /// Status_Add_RealFile at 0 and its partner at 1 to Status_Delete_Item at 18 and its
        /// partner at 19.
        /// </summary>
        public enum Worker_FSEditOperator
        {
            Status_Add_RealFile,
            Status_Complete_Add_RealFile,
            Status_Add_RealFile_ToVirtItem,
            Status_Complete_Add_RealFile_ToVirtItem,
            Status_Add_VirtFile_ToVirtItem,
            Status_Complete_Add_VirtFile_ToVirtItem,
            Status_Add_RealFolder,
            Status_Complete_Add_RealFolder,
            Status_Add_RealFolder_ToVirtItem,
            Status_Complete_Add_RealFolder_ToVirtItem,
            Status_Add_VirtFolder_ToVirtItem,
            Status_Complete_Add_VirtFolder_ToVirtItem,
            Status_Add_VirtualVolume,
            Status_Complete_Add_VirtualVolume,
            Status_Add_VirtualServer,
            Status_Complete_Add_VirtualServer,
            Status_Add_UniFolder,
            Status_Complete_Add_UniFolder,
            Status_Delete_Item,
            Status_Complete_Delete_Item
        }

        /// <summary>
        /// Twenty-two members, 0 to 21. Status and error keys come first, then the dialog keys from
        /// ConflictForm_Title at 10: buttons 11 to 16, columns 17 to 19 and the cancel prompt at 20
        /// and 21.
        /// </summary>
        public enum Worker_ReInstallProjectOperator
        {
            Status_ReInstallProject,
            Status_Success_ReInstallProject,
            Status_VerifyData,
            Status_CopyFilesystemData,
            Status_CopyRegistryData,
            Status_FinishWork,
            Error_ReInstallProject,
            Error_InvalidSessionStatus,
            Error_CreateParentDir_Failed_Detailed,
            Error_CreateParentKey_Failed_Detailed,
            ConflictForm_Title,
            btn_ok,
            btn_cancel,
            btn_Ignore,
            btn_TryAgain,
            btn_Overwrite,
            btn_ShowDetails,
            col_Action,
            col_Path,
            col_Error,
            Msg_CancelOperation_Title,
            Msg_CancelOperation
        }

        /// <summary>
        /// Eleven members, 0 to 10. The prescan run keys come first, Status_RunPostscan is 7 and
        /// Status_Success_Postscan is 8. Status_SaveChildrenInFolder and Status_ScanDirectory are
        /// last, at 9 and 10.
        /// </summary>
        public enum Worker_ScanOperator
        {
            Status_RunPrescan,
            Status_ValidateUserInput,
            Status_ScanFilesystem,
            Status_ScanRegistry,
            Status_ScanRegistryKey,
            Status_PostprocessingScans,
            Status_Success_Prescan,
            Status_RunPostscan,
            Status_Success_Postscan,
            Status_SaveChildrenInFolder,
            Status_ScanDirectory
        }
    }
}
