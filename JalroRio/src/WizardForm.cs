/*
 * A step-by-step wizard window covering capture settings, a prescan, app installation, a postscan,
 * app selection, isolation and sandbox options, an optional splash page and a build. Next and Back
 * move an enum-valued step index, which picks both the page built into the content panel and the
 * picture shown by the image slider. On the three working steps, Next starts a background worker.
 * That worker's completion advances on success and steps back on error or cancel. Closing by the
 * user asks for confirmation unless on Finish, then restores the controller's view mode and the
 * status form.
 */
using System;

using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using static LicenceServerLibrary.LicenseHandler;
using EvaControls;
using static EvaControls.StatusManager;
using JalroRio.Properties;
using Wizard = JalroRio.EvaLang.LangKeys.Wizard;


/// <summary>
/// WizardForm
/// </summary>
internal class WizardForm : DocumentForm
{
    /// <summary>
    /// The numeric values are used directly. Steps are advanced and rewound with ++ and --,
    /// compared with &lt; and &gt;, and cast to int as the image slider index, so the order and
    /// gapless numbering must be kept when adding a step.
    /// </summary>
    enum WizardStep
    {
        Welcome = 0,
        CaptureSettings = 1,
        PrePrescan = 2,
        Prescan = 3,
        InstallApp = 4,
        PrePostscan = 5,
        Postscan = 6,
        AppList = 7,
        StandardIsoMode = 8,
        SandboxSettings = 9,
        SplashScreen = 10,
        PreBuildApp = 11,
        BuildApp = 12,
        Finish = 13
    };

    /// <summary>
    /// Page control currently hosted in the content panel.
    /// </summary>
    private BaseControl _wizardView;
    /// <summary>
    /// Current step, written by Set_WizardView, Process_Start and Process_Back.
    /// </summary>
    private WizardStep _wizardPageViewIndex;
    /// <summary>
    /// Worker of the current working step; while it is held here, its Worker_Completed event is
    /// subscribed to OperationWorker_Completed.
    /// </summary>
    private BackgroundWorkerBase _operationWorker;

    private IContainer components;
    private TableLayoutPanel tableLayoutPanel1;
    private FlowLayoutPanel flowLayoutPanel1;
    private Button btn_cancel;
    private Button btn_next;
    private Button btn_back;
    private Panel cp_pagecontainer;
    private ImageSlider imageslider1;
    private Label lbl_title;

    /// <summary>
    /// WizardForm
    /// </summary>

    public WizardForm()
    {
        InitializeComponent();
        UI_Init();

        // OperationWorker_Completed ignores completions once this mode changes, and FormClosing
        // sets it back to Default. UI_Init has already built the Welcome page before this line.
        Program.Controller.ViewMode = ApplicationController.ViewMode2.Wizard;

        // Images are added in step order, one for each of the fourteen steps, because the slider
        // is jumped to the index equal to the step's numeric value; some images repeat across
        // steps.
        imageslider1.Images.Add(Resources.BitmapResource11);
        imageslider1.Images.Add(Resources.BitmapResource09);
        imageslider1.Images.Add(Resources.BitmapResource12);
        imageslider1.Images.Add(Resources.BitmapResource05);
        imageslider1.Images.Add(Resources.BitmapResource07);
        imageslider1.Images.Add(Resources.BitmapResource12);
        imageslider1.Images.Add(Resources.BitmapResource05);
        imageslider1.Images.Add(Resources.BitmapResource08);
        imageslider1.Images.Add(Resources.BitmapResource01);
        imageslider1.Images.Add(Resources.BitmapResource09);
        imageslider1.Images.Add(Resources.BitmapResource13);
        imageslider1.Images.Add(Resources.BitmapResource06);
        imageslider1.Images.Add(Resources.BitmapResource03);
        imageslider1.Images.Add(Resources.BitmapResource04);
        imageslider1.ResizeAllImages();
    }

    /// <summary>
    /// Called once from the constructor after the designer controls exist, since Set_WizardView
    /// needs the panel and buttons.
    /// </summary>
    private void UI_Init()
    {
        //Set Start Page
        _wizardPageViewIndex = WizardStep.Welcome;

        //Setup Page View
        Set_WizardView(_wizardPageViewIndex);
      
    }


    /// <summary>
    /// Rebuilds the content panel for the given step. Buttons, cancel caption and cursor are first
    /// reset to defaults, then the step's case overrides them. A new page instance is created on
    /// every call, including when the same step is shown again.
    /// </summary>
    private void Set_WizardView(WizardStep wizardPageViewIndex)
    {
        //Remove old Controls------------------------
        cp_pagecontainer.Controls.Clear();
        _wizardView = null;
        btn_next.Enabled = true;
        btn_back.Enabled = true;
        btn_cancel.Enabled = true;
        btn_cancel.Text = Program.Localizer.Translate(Wizard.btn_cancel1);
        this.Cursor = Cursors.Default;

        //Set new view-------------------------------
        _wizardPageViewIndex = wizardPageViewIndex;

        switch (wizardPageViewIndex)
        {
            case WizardStep.Welcome:
                _wizardView = new WelcomePage(); 
                lbl_title.Text = Program.Localizer.Translate(Wizard.lbl_title_welcome);
                btn_back.Enabled = false;
                break;
            case WizardStep.CaptureSettings:
                _wizardView = new EditorHostForm();
                lbl_title.Text = Program.Localizer.Translate(Wizard.lbl_title_CaptureSettings);
                break;
            case WizardStep.PrePrescan:
                _wizardView = new PrePrescanPage();
                lbl_title.Text = Program.Localizer.Translate(Wizard.lbl_title_PrePrescan);
                break;
            case WizardStep.Prescan:
                _wizardView = new PrescanWorkingPage();
                lbl_title.Text = Program.Localizer.Translate(Wizard.lbl_title_Prescan);
                // Working steps lock Back and Next and show a wait cursor; leaving them is up to
                // the worker's completion handler and the Cancel button.
                btn_back.Enabled = false; 
                btn_next.Enabled = false;
                this.Cursor = Cursors.WaitCursor;
                break;
            case WizardStep.InstallApp:
                _wizardView = new InstallAppPage();
                lbl_title.Text = Program.Localizer.Translate(Wizard.lbl_title_InstallApp);
                break;
            case WizardStep.PrePostscan:
                _wizardView = new PrePostscanPage();
                lbl_title.Text = Program.Localizer.Translate(Wizard.lbl_title_PrePostscan);
                break;
            case WizardStep.Postscan:
                _wizardView = new PostscanPage();
                lbl_title.Text = Program.Localizer.Translate(Wizard.lbl_title_Postscan);
                btn_back.Enabled = false;
                btn_next.Enabled = false;
                this.Cursor = Cursors.WaitCursor;
                break;
            case WizardStep.AppList:
                _wizardView = new HostForm();
                lbl_title.Text = Program.Localizer.Translate(Wizard.lbl_title_AppList);
                break;

            case WizardStep.StandardIsoMode:
                _wizardView = new StandardIsolationPanel();
                lbl_title.Text = Program.Localizer.Translate(Wizard.lbl_title_StandardIsoMode);
                break;
            case WizardStep.SandboxSettings:
                _wizardView = new SandboxSettingsControl();
                lbl_title.Text = Program.Localizer.Translate(Wizard.lbl_title_SandboxSettings);
                break;
            case WizardStep.SplashScreen:
                _wizardView = new SplashConfigPage();
                lbl_title.Text = Program.Localizer.Translate(Wizard.lbl_title_SplashScreen);
                break;

            case WizardStep.PreBuildApp:
                _wizardView = new BuildProjectPage();
                lbl_title.Text = Program.Localizer.Translate(Wizard.lbl_title_PreBuildApp);
                break;
            case WizardStep.BuildApp:
                _wizardView = new BuildWaitForm();
                lbl_title.Text = Program.Localizer.Translate(Wizard.lbl_title_BuildApp);
                btn_back.Enabled = false;
                btn_next.Enabled = false;
                this.Cursor = Cursors.WaitCursor;
                break;
            case WizardStep.Finish:
                _wizardView = new FinishPage();
                lbl_title.Text = Program.Localizer.Translate(Wizard.lbl_title_Finish);
                // On Finish, Back stays available and Cancel gets the second caption; Next is
                // disabled because Process_Start cannot move past Finish.
                btn_back.Enabled = true;
                btn_next.Enabled = false;                          
                btn_cancel.Text = Program.Localizer.Translate(Wizard.btn_cancel2);
                btn_cancel.Enabled = true;       
                break;
        }

        // LOG Switch Page
        Program.Controller.LogMessage(string.Empty, true, Logger.LogSeverity.Info, StatusFormManager.StatusFormMode.StatusLogOnly, 0, false);
        
        if (_wizardView != null)
        {                
            //Update Page content
            cp_pagecontainer.Controls.Add(_wizardView);
            _wizardView.Dock = DockStyle.Fill;
            _wizardView.ReloadContent();
        }
    }

    /// <summary>
    /// OnViewUpdated
    /// </summary>
    public override void OnViewUpdated()
    {
        // Refreshes the hosted page without rebuilding it, unlike OnSessionChanged.
        if (_wizardView != null)
        {
            _wizardView.ReloadContent();
        }
    }

    /// <summary>
    /// OnSessionChanged
    /// </summary>
    protected override void OnSessionChanged()
    {
        this.Text = Program.Localizer.Translate(Wizard.Wizard_Form);
        btn_back.Text = Program.Localizer.Translate(Wizard.btn_back);
        btn_next.Text = Program.Localizer.Translate(Wizard.btn_next);
        // Rebuilding the current page also retranslates the title label and the cancel caption,
        // which only Set_WizardView sets.
        Set_WizardView(_wizardPageViewIndex);
    }

    #region Wizard Operations

    /// <summary>
    /// Runs when the current worker finishes. After a failed or cancelled prescan (3), Process_Back
    /// lands on PrePrescan (2). After a successful one, Process_Start moves to InstallApp (4). A
    /// successful build goes from BuildApp (12) to Finish (13).
    /// </summary>
    private void OperationWorker_Completed(object sender, BackgroundWorkerEx.WorkerCompletedEventArgs e)
    {
        // Completions that arrive after FormClosing has set the mode back to Default are dropped.
        if (Program.Controller.ViewMode != ApplicationController.ViewMode2.Wizard)
            return;

        //  Check result Exceptions
        Exception workerException = e.ExceptionObject;
        if (workerException != null)
        {
            Process_Back(null, new EventArgs());              
        }
        else if (e.UserCancelled)
        {
            Process_Back(null, new EventArgs());
        }
        else
        {              
            Process_Start(null, new EventArgs());
        }
        UpdateView();
    }


    /// <summary>
    /// Handler of Next and of successful worker completion. It first validates the current page and
    /// returns without moving when a check fails. Then it advances one step, rebuilds the page and,
    /// for working steps, starts the matching worker.
    /// </summary>
    private void Process_Start(object sender, EventArgs e)
    {
        //alter Current Page
        switch (_wizardPageViewIndex)
        {
            case WizardStep.AppList:
                {
                    // Next on AppList is refused until at least one application is configured.
                    if (Program.Controller.Configuration.BuildSettings.ApplicationCount <= 0)
                    {
                        BackgroundWorkerBase.ReportError(Program.Localizer.Translate(Wizard.msg_error_MissingApplication), null, true, true);
                        return;
                    }
                    break;
                }
            case WizardStep.PreBuildApp:
                 { 
                     // Next on PreBuildApp requires an output path, which BuildApp later passes to
                     // RunBuild.
                     if (string.IsNullOrEmpty(Program.Controller.Configuration.BuildSettings.OutputPath))
                     {
                         BackgroundWorkerBase.ReportError(Program.Localizer.Translate(Wizard.msg_error_MisingOutputPath), null, true, true);
                         return;
                     }

                     // The project path is required only while the controller reports
                     // IsInitializing.
                     if ((Program.Controller.IsInitializing) && 
                         (string.IsNullOrEmpty(Program.Controller.Configuration.BuildSettings.ProjectPath)))
                     {
                         BackgroundWorkerBase.ReportError(Program.Localizer.Translate(Wizard.msg_error_MisingProjectPath), null, true, true);
                         return;
                     }
                      
                     break;
                 }
        }
        
        //Goto Next Page
        if (_wizardPageViewIndex < WizardStep.Finish)
        {
            // Splash skip example: without the Splash feature, Next from SandboxSettings (9) goes
            // to 10 and then on to PreBuildApp (11). At Finish the index stays put and Finish is
            // rebuilt.
            _wizardPageViewIndex++;
            // Skip Splash
            if (_wizardPageViewIndex == WizardStep.SplashScreen && !Program.Controller.LicenseChecker.Feature_Available(FeatureList.Splash))
            {
                _wizardPageViewIndex++;
            }
        }

        imageslider1.JumpToImageIndex((int)_wizardPageViewIndex);
        Set_WizardView(_wizardPageViewIndex);

        switch (_wizardPageViewIndex)
        {
            case WizardStep.Prescan:
                {
                    ScanWorker prescanWorker = new ScanWorker();
                    // The worker is registered before it starts, so its completion event is
                    // already subscribed when it runs.
                    Set_OperationWorker(prescanWorker);
                    prescanWorker.TryRunPrescan();
                    break;
                }
            case WizardStep.Postscan:
                {
                    ScanWorker postscanWorker = new ScanWorker();
                    Set_OperationWorker(postscanWorker);
                    postscanWorker.TryRunPostscan();
                    break;
                }
            case WizardStep.BuildApp:
                {
                    BuildRunner buildRunner = new BuildRunner();
                    Set_OperationWorker(buildRunner);
                    buildRunner.RunBuild(Program.Controller.Configuration.BuildSettings.OutputPath);
                    break;
                }
        }
    }


    /// <summary>
    /// Swaps the held worker. It unsubscribes the old one so a late completion no longer drives the
    /// wizard, then configures and subscribes the new one. Passing null only detaches, as
    /// FormClosed does.
    /// </summary>
    private void Set_OperationWorker(BackgroundWorkerBase worker)
    {
        if (_operationWorker != null)
        {
            _operationWorker.Worker_Completed -= OperationWorker_Completed;
        }

        _operationWorker = worker;

        if (_operationWorker != null)
        {
            // The worker's own cancel button is hidden; the wizard's Cancel button stops it
            // through StopWorker_internal instead.
            _operationWorker.ShowCancelButton = false;
            _operationWorker.WaitForAsynchOperation = false;
            _operationWorker.Worker_Completed += OperationWorker_Completed;
        }
    }

    /// <summary>
    /// Handler of Back and of failed or cancelled completions. It steps back one, skips the splash
    /// page when unlicensed, then skips working pages so going back never re-enters a scan or
    /// build. InstallApp (4) goes via 3 to PrePrescan (2), AppList (7) via 6 to PrePostscan (5),
    /// and Finish (13) via 12 to PreBuildApp (11). Without Splash, PreBuildApp (11) goes via 10 to
    /// SandboxSettings (9). On Welcome the index stays 0.
    /// </summary>
    private void Process_Back(object sender, EventArgs e)
    {
        //Goto last Page
        if (_wizardPageViewIndex > WizardStep.Welcome)
        {
            _wizardPageViewIndex--;
            if (Program.Controller.LicenseChecker.Feature_Available(FeatureList.Splash) == false &&
                _wizardPageViewIndex == WizardStep.SplashScreen)
            {
                // skip Splash page
                _wizardPageViewIndex--;
            }

            if (_wizardPageViewIndex == WizardStep.Prescan ||
                _wizardPageViewIndex == WizardStep.Postscan ||
                _wizardPageViewIndex == WizardStep.BuildApp)
            {
                _wizardPageViewIndex -= 1; // Skip working pages
            }
        }

        //Update GUI Elements

        imageslider1.JumpToImageIndex((int)_wizardPageViewIndex);
        Set_WizardView(_wizardPageViewIndex);
    }


    /// <summary>
    /// On working steps Cancel stops the running worker instead of closing. Elsewhere, with the
    /// Install feature the whole application exits; without it only this form closes.
    /// </summary>
    private void Button_Cancel_Click(object sender, EventArgs e)
    {
        switch (_wizardPageViewIndex)
        {
            case WizardStep.Prescan:
                _operationWorker.StopWorker_internal();
                break;

            case WizardStep.Postscan:
                _operationWorker.StopWorker_internal();
                break;

            case WizardStep.BuildApp:
                _operationWorker.StopWorker_internal();
                break;

            default:
                if (Program.Controller.LicenseChecker.Feature_Available(FeatureList.Install))
                {
                    // Application.Exit raises FormClosing with CloseReason.ApplicationExitCall, so
                    // the UserClosing confirmation is not shown on this path.
                    Application.Exit();
                }
                else
                {
                    // Close raises FormClosing with UserClosing, so the user is asked to confirm
                    // unless on Finish.
                    Close();
                }
                break;
        }
    }

    private void WizardForm_FormClosing(object sender, FormClosingEventArgs e)
    {
        switch (e.CloseReason)
        {
            case CloseReason.UserClosing:
                {
                    MessageDialog dlg = new MessageDialog(Program.Localizer.Translate(
                        Wizard.msg_query_CloseWizard_title), 
                        Program.Localizer.Translate(Wizard.msg_query_CloseWizard_text),
                        MessageDialog.IconKind.Question, MessageDialog.ButtonMode.YesNo,
                        false, null);
                    // The && short-circuits, so on Finish the dialog is never shown and the form
                    // closes at once. Declining cancels the close and returns before the view mode
                    // reset, so the wizard stays in wizard mode.
                    if ((_wizardPageViewIndex != WizardStep.Finish) &&
                        (dlg.ShowDialog() != System.Windows.Forms.DialogResult.Yes))
                    {
                        e.Cancel = true;
                        return;
                    }
                    break;
                }
        }
        
        // Leaving wizard mode here makes OperationWorker_Completed ignore any worker that still
        // completes.
        Program.Controller.ViewMode = ApplicationController.ViewMode2.Default;
    }

    private void WizardForm_FormClosed(object sender, FormClosedEventArgs e)
    {
        // Detaches the completion handler from whatever worker is still held.
        Set_OperationWorker(null);
        // Restores the shared status form's default mode and size once the wizard is gone.
        StatusFormManager.GetInstance().Set_StatusFormMode(default(StatusFormMode), null);
        StatusFormManager.GetInstance().Status_Form.Size = new Size(547, 100);
    }

    #endregion

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Designer layout: a two-column, three-row table with the title top-left and the image slider
    /// below it. The page container fills the right column across the top two rows, and the button
    /// row spans both columns at the bottom. Buttons flow right to left, so Cancel sits rightmost,
    /// then Next, then Back. Names and initial captions come from StringTable; OnSessionChanged and
    /// Set_WizardView replace the button captions with translated text.
    /// </summary>
    private void InitializeComponent()
    {
        this.tableLayoutPanel1 = new TableLayoutPanel();
        this.imageslider1 = new ImageSlider();
        this.flowLayoutPanel1 = new FlowLayoutPanel();
        this.btn_cancel = new Button();
        this.btn_next = new Button();
        this.btn_back = new Button();
        this.cp_pagecontainer = new Panel();
        this.lbl_title = new Label();
        this.tableLayoutPanel1.SuspendLayout();
        this.flowLayoutPanel1.SuspendLayout();
        this.SuspendLayout();
        // 
        // tableLayoutPanel1
        // 
        this.tableLayoutPanel1.ColumnCount = 2;
        this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
        this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        this.tableLayoutPanel1.Controls.Add(this.imageslider1, 0, 1);
        this.tableLayoutPanel1.Controls.Add(this.flowLayoutPanel1, 0, 2);
        this.tableLayoutPanel1.Controls.Add(this.cp_pagecontainer, 1, 0);
        this.tableLayoutPanel1.Controls.Add(this.lbl_title, 0, 0);
        this.tableLayoutPanel1.Dock = DockStyle.Fill;
        this.tableLayoutPanel1.Location = new Point(0, 0);
        this.tableLayoutPanel1.Name = StringTable.een(5730);
        this.tableLayoutPanel1.RowCount = 3;
        this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
        this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
        this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
        this.tableLayoutPanel1.Size = new Size(1039, 476);
        this.tableLayoutPanel1.TabIndex = 0;
        // 
        // imageslider1
        // 
        this.imageslider1.Location = new Point(5, 85);
        this.imageslider1.Margin = new Padding(5, 10, 5, 20);
        this.imageslider1.Name = StringTable.een(5650);
        this.imageslider1.Size = new Size(200, 190);
        this.imageslider1.Step = 10;
        this.imageslider1.TabIndex = 0;
        // 
        // flowLayoutPanel1
        // 
        this.flowLayoutPanel1.AutoSize = true;
        this.tableLayoutPanel1.SetColumnSpan(this.flowLayoutPanel1, 2);
        this.flowLayoutPanel1.Controls.Add(this.btn_cancel);
        this.flowLayoutPanel1.Controls.Add(this.btn_next);
        this.flowLayoutPanel1.Controls.Add(this.btn_back);
        this.flowLayoutPanel1.Dock = DockStyle.Fill;
        this.flowLayoutPanel1.FlowDirection = FlowDirection.RightToLeft;
        this.flowLayoutPanel1.Location = new Point(3, 434);
        this.flowLayoutPanel1.Name = StringTable.een(39302);
        this.flowLayoutPanel1.Padding = new Padding(5);
        this.flowLayoutPanel1.Size = new Size(1033, 39);
        this.flowLayoutPanel1.TabIndex = 0;
        // 
        // btn_cancel
        // 
        this.btn_cancel.Location = new Point(945, 8);
        this.btn_cancel.Name = StringTable.een(40241);
        this.btn_cancel.Size = new Size(75, 23);
        this.btn_cancel.TabIndex = 0;
        this.btn_cancel.Text = StringTable.een(45327);
        this.btn_cancel.UseVisualStyleBackColor = true;
        this.btn_cancel.Click += new EventHandler(this.Button_Cancel_Click);
        // 
        // btn_next
        // 
        this.btn_next.Location = new Point(864, 8);
        this.btn_next.Name = StringTable.een(5640);
        this.btn_next.Size = new Size(75, 23);
        this.btn_next.TabIndex = 0;
        this.btn_next.Text = StringTable.een(5633);
        this.btn_next.UseVisualStyleBackColor = true;
        this.btn_next.Click += new EventHandler(this.Process_Start);
        // 
        // btn_back
        // 
        this.btn_back.Location = new Point(783, 8);
        this.btn_back.Name = StringTable.een(5689);
        this.btn_back.Size = new Size(75, 23);
        this.btn_back.TabIndex = 0;
        this.btn_back.Text = StringTable.een(5686);
        this.btn_back.UseVisualStyleBackColor = true;
        this.btn_back.Click += new EventHandler(this.Process_Back);
        // 
        // cp_pagecontainer
        // 
        this.cp_pagecontainer.Dock = DockStyle.Fill;
        this.cp_pagecontainer.Location = new Point(213, 3);
        this.cp_pagecontainer.Name = StringTable.een(5679);
        this.tableLayoutPanel1.SetRowSpan(this.cp_pagecontainer, 2);
        this.cp_pagecontainer.Size = new Size(823, 425);
        this.cp_pagecontainer.TabIndex = 2;
        // 
        // lbl_title
        // 
        this.lbl_title.Dock = DockStyle.Fill;
        this.lbl_title.Font = new Font(StringTable.een(40414), 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
        this.lbl_title.Location = new Point(20, 20);
        this.lbl_title.Margin = new Padding(20, 20, 20, 5);
        this.lbl_title.Name = StringTable.een(6106);
        this.lbl_title.Size = new Size(170, 50);
        this.lbl_title.TabIndex = 3;
        this.lbl_title.Text = StringTable.een(6096);
        // 
        // WizardForm
        // 
        this.AutoScaleMode = AutoScaleMode.None;
        this.ClientSize = new Size(1039, 476);
        this.Controls.Add(this.tableLayoutPanel1);
        this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
        this.Name = StringTable.een(6090);
        this.Text = StringTable.een(42993);
        this.FormClosing += new FormClosingEventHandler(this.WizardForm_FormClosing);
        this.FormClosed += new FormClosedEventHandler(this.WizardForm_FormClosed);
        this.tableLayoutPanel1.ResumeLayout(false);
        this.tableLayoutPanel1.PerformLayout();
        this.flowLayoutPanel1.ResumeLayout(false);
        this.ResumeLayout(false);
    }

}
