/*
 * Status window with a message label, a progress bar and an optional cancel button. SetStatus sets
 * the bar at once and stores the message and title under a mutex; a 500 ms timer started on load
 * copies them to the label and caption, so text shows up to about half a second late. Log messages
 * from Program.Controller reach SetStatus on the UI thread while the StatusFormManager singleton
 * has StatusFormEnabled set.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.ComponentModel;
using System.Drawing;

using JalroRio;
using EvaLang = JalroRio.EvaLang;

/// <summary>
/// Information form used to alert the user about client progress on certain operations.
/// </summary>
class ProgressStatusForm : DocumentForm
{
    #region Class public elements

    /// <summary>
    /// Event to register into form instance, to handle form cancel button pressed.
    /// </summary>
    /// <param name="sender">Status form instance.</param>
    /// <param name="e">Form cancelled.</param>
    public delegate void CancelEventHandler(object sender, EventArgs e);

    /// <summary>
    /// Shows or hides the cancel button.
    /// </summary>
    public bool CancelVisible { get { return this.btn_Status_Cancel.Visible; } set { this.btn_Status_Cancel.Visible = value; } }

    #endregion

    #region Class private elements

    /// <summary>
    /// Guards s_StatusProcess and s_StatusProcessTitle, which SetStatus writes and OnStatusTimer
    /// reads.
    /// </summary>
    Mutex _mtx;
    /// <summary>
    /// Current bar mode. It starts at zero, which matches no named mode, so the first SetStatus
    /// always applies its mode.
    /// </summary>
    StatusFormManager.StatusFormMode m_Status_process;

    private CancelEventHandler _UserCancelHandler;

    private IContainer components;

    private Button btn_Status_Cancel;

    private System.Windows.Forms.Timer tmr_OnLoadBehavior;

    private ProgressBar ProgressBar_ProcessStatus;

    private TableLayoutPanel tableLayoutPanel2;
    private Label lbl_Status_msg;
    private string s_StatusProcess;
    private string s_StatusProcessTitle;
    #endregion

    #region Class constructor

    /// <summary>
    /// Default constructor to client status form control.
    /// </summary>
    /// <param name="Supports_Cancel">Show or don't show the cancel button.</param>
    /// <param name="Status_Text">Default form status message string.</param>
    /// <param name="ProgressStatus">Progress bar mode</param>
    public ProgressStatusForm(bool Supports_Cancel, string Status_Text, StatusFormManager.StatusFormMode ProgressStatus)
    {
        // This check runs before InitializeComponent, so a null message fails before any control
        // exists. An empty message is accepted, and the caption then reads "Wait...".
        if (Status_Text == null)
        {
            throw new System.ArgumentNullException("InfoFormStatusStr cannot be null");
        }

        this.InitializeComponent();

        _mtx = new Mutex();

        this.btn_Status_Cancel.Visible = Supports_Cancel;

        // Start status process
        SetStatus(Status_Text, true, ProgressStatus, 0);

        // Events
        Program.Controller.LogMessageRaised += new ApplicationController.LogEventHandler(OnLogMessageRaised);
    }
    #endregion

    #region Status methods

    /// <summary>
    /// In Percentage mode the percent goes straight into ProgressBar.Value, which with the designer
    /// defaults accepts only 0 to 100. The texts go through the mutex and reach the screen on the
    /// next timer tick.
    /// </summary>
    public void SetStatus(string Status_Text, bool IconAnimation, StatusFormManager.StatusFormMode ProgressStatus, int Percent_progress)
    {
        // Set status process type
        StatusFormManager.StatusFormMode last_status = this.m_Status_process;

        // The bar style and visibility change only when the mode changes. Progress and Status
        // equal Percentage and Determinate. Main, Normal, StatusLogOnly and ToolTip match no case
        // and keep the previous mode, so if that mode was Percentage the percent below is still
        // applied.
        if (last_status != ProgressStatus)
        {
            switch (ProgressStatus)
            {
                case StatusFormManager.StatusFormMode.Indeterminate:

                    this.ProgressBar_ProcessStatus.Style = ProgressBarStyle.Continuous;

                    this.m_Status_process = ProgressStatus;

                    this.ProgressBar_ProcessStatus.Visible = false;

                    break;

                case StatusFormManager.StatusFormMode.Determinate:

                    this.ProgressBar_ProcessStatus.Style = ProgressBarStyle.Marquee;

                    this.m_Status_process = ProgressStatus;

                    this.ProgressBar_ProcessStatus.Visible = true;

                    break;

                case StatusFormManager.StatusFormMode.Percentage:

                    this.ProgressBar_ProcessStatus.Style = ProgressBarStyle.Continuous;

                    this.m_Status_process = ProgressStatus;

                    this.ProgressBar_ProcessStatus.Visible = true;

                    break;
            }
        }


        // Update status process
        if (this.m_Status_process == StatusFormManager.StatusFormMode.Percentage)
        { this.ProgressBar_ProcessStatus.Value = Percent_progress; }

        // The message is always replaced. The caption changes only when IconAnimation is true, so
        // a call with false leaves the previous title showing.
        _mtx.WaitOne();

        s_StatusProcess = Status_Text;

        //
        // Form status message title
        //
        if (IconAnimation)
        {
            s_StatusProcessTitle = Status_Text;
        }


        _mtx.ReleaseMutex();
    }

    #endregion

    #region Control methods

    /// <summary>
    /// Do the resource language translation.
    /// </summary>
    protected override void OnSessionChanged()
    {
        btn_Status_Cancel.Text = Program.Localizer.Translate(EvaLang.LangKeys.StatusForm.btn_cancel);
    }

    #endregion

    #region Controls events (generals)

    /// <summary>
    /// Event raised when the user presses the cancel button.
    /// </summary>
    public event CancelEventHandler UserCancel { add { _UserCancelHandler += value; } remove { _UserCancelHandler -= value; } }

    /// <summary>
    /// Shows the log messages of the application while the status form is enabled.
    /// </summary>
    /// <param name="sender">Event source.</param>
    /// <param name="e">Log message data.</param>
    private void OnLogMessageRaised(object sender, ApplicationController.LogEventArgs e)
    {
        // Messages that arrive while StatusFormEnabled is false are dropped, not stored.
        if (StatusFormManager.GetInstance().StatusFormEnabled)
        {
            // The progress bar belongs to the UI thread, so updates from other threads are queued there.
            if (this.InvokeRequired)
            {
                // The queued call re-enters this handler on the UI thread, where InvokeRequired is
                // false and the enabled check runs again.
                this.BeginInvoke(new ApplicationController.LogEventHandler(OnLogMessageRaised), sender, e);
                return;
            }
            // ShowInLog decides whether the caption changes, Destination gives the bar mode and
            // Code gives the percent.
            SetStatus(e.Message, e.ShowInLog, e.Destination, e.Code);
        }
    }

    /// <summary>
    /// Cancel button pressed: notifies the listeners and disables the button.
    /// </summary>
    /// <param name="sender">Cancel button.</param>
    /// <param name="e">Button click.</param>
    private void OnCancelStatusProcess(object sender, EventArgs e)
    {
        // The button is disabled after the listeners are notified, so further clicks cannot raise
        // UserCancel again until OnFormLoad enables it.
        _UserCancelHandler(this, new EventArgs());

        this.btn_Status_Cancel.Enabled = false;
    }

    /// <summary>
    /// Status label update...
    /// </summary>
    /// <param name="sender">Status timer.</param>
    /// <param name="e">Timer tick.</param>
    private void OnStatusTimer(object sender, EventArgs e)
    {
        _mtx.WaitOne();
        this.lbl_Status_msg.Text = s_StatusProcess;

        // An empty or null title shows "Wait...", the same text the designer gives the label and
        // the caption.
        this.Text = String.IsNullOrEmpty(s_StatusProcessTitle) ? "Wait..." : s_StatusProcessTitle;
        _mtx.ReleaseMutex();
    }

    /// <summary>
    /// Event called when the status form instance is loaded.
    /// </summary>
    /// <param name="sender">Status form instance.</param>
    /// <param name="e">Form loaded.</param>
    private void OnFormLoad(object sender, EventArgs e)
    {
        tmr_OnLoadBehavior.Start();

        this.btn_Status_Cancel.Enabled = true;
    }

    /// <summary>
    /// Event called when the status form instance has closed.
    /// </summary>
    /// <param name="sender">Status form instance.</param>
    /// <param name="e">Form closed.</param>
    private void OnFormClosed(object sender, FormClosedEventArgs e)
    {
        tmr_OnLoadBehavior.Stop();
    }

    private void OnFormShown(object sender, EventArgs e)
    {

    }
    #endregion

    #region  Custom routines

    #region 0x01 - InitializeComponent Controller

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            // The container owns the timer, so this also disposes tmr_OnLoadBehavior.
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// The label is docked at the top above a one-row table. The table's first column takes the
    /// full width for the progress bar, and its second column, auto-sized, holds the cancel button.
    /// The form shows a wait cursor.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProgressStatusForm));
        this.btn_Status_Cancel = new System.Windows.Forms.Button();
        this.tmr_OnLoadBehavior = new System.Windows.Forms.Timer(this.components);
        this.ProgressBar_ProcessStatus = new System.Windows.Forms.ProgressBar();
        this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
        this.lbl_Status_msg = new System.Windows.Forms.Label();
        this.tableLayoutPanel2.SuspendLayout();
        this.SuspendLayout();
        // 
        // btn_Status_Cancel
        // 
        this.btn_Status_Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.btn_Status_Cancel.Location = new System.Drawing.Point(443, 13);
        this.btn_Status_Cancel.Name = "btn_Status_Cancel";
        this.btn_Status_Cancel.Size = new System.Drawing.Size(75, 23);
        this.btn_Status_Cancel.TabIndex = 0;
        this.btn_Status_Cancel.Text = "Cancel";
        this.btn_Status_Cancel.UseVisualStyleBackColor = true;
        this.btn_Status_Cancel.Click += new System.EventHandler(this.OnCancelStatusProcess);
        // 
        // tmr_OnLoadBehavior
        // 
        this.tmr_OnLoadBehavior.Interval = 500;
        this.tmr_OnLoadBehavior.Tick += new System.EventHandler(this.OnStatusTimer);
        // 
        // ProgressBar_ProcessStatus
        // 
        this.ProgressBar_ProcessStatus.Anchor = System.Windows.Forms.AnchorStyles.Top;
        this.ProgressBar_ProcessStatus.Location = new System.Drawing.Point(3, 20);
        this.ProgressBar_ProcessStatus.Margin = new System.Windows.Forms.Padding(3, 10, 10, 10);
        this.ProgressBar_ProcessStatus.Name = "ProgressBar_ProcessStatus";
        this.ProgressBar_ProcessStatus.Size = new System.Drawing.Size(427, 10);
        this.ProgressBar_ProcessStatus.TabIndex = 1;
        // 
        // tableLayoutPanel2
        // 
        this.tableLayoutPanel2.AutoSize = true;
        this.tableLayoutPanel2.ColumnCount = 2;
        this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        this.tableLayoutPanel2.Controls.Add(this.btn_Status_Cancel, 1, 0);
        this.tableLayoutPanel2.Controls.Add(this.ProgressBar_ProcessStatus, 0, 0);
        this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Top;
        this.tableLayoutPanel2.Location = new System.Drawing.Point(10, 30);
        this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
        this.tableLayoutPanel2.Name = "tableLayoutPanel2";
        this.tableLayoutPanel2.Padding = new System.Windows.Forms.Padding(0, 10, 0, 0);
        this.tableLayoutPanel2.RowCount = 1;
        this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
        this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
        this.tableLayoutPanel2.Size = new System.Drawing.Size(521, 40);
        this.tableLayoutPanel2.TabIndex = 4;
        // 
        // lbl_Status_msg
        // 
        this.lbl_Status_msg.Dock = System.Windows.Forms.DockStyle.Top;
        this.lbl_Status_msg.Location = new System.Drawing.Point(10, 10);
        this.lbl_Status_msg.Name = "lbl_Status_msg";
        this.lbl_Status_msg.Size = new System.Drawing.Size(521, 20);
        this.lbl_Status_msg.TabIndex = 5;
        this.lbl_Status_msg.Text = "Wait...";
        // 
        // ProgressStatusForm
        // 
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
        this.ClientSize = new System.Drawing.Size(541, 81);
        this.Controls.Add(this.tableLayoutPanel2);
        this.Controls.Add(this.lbl_Status_msg);
        this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
        this.Name = "ProgressStatusForm";
        this.Padding = new System.Windows.Forms.Padding(10);
        this.ShowInTaskbar = false;
        this.Text = "Wait...";
        this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.OnFormClosed);
        this.Load += new System.EventHandler(this.OnFormLoad);
        this.Shown += new System.EventHandler(this.OnFormShown);
        this.tableLayoutPanel2.ResumeLayout(false);
        this.ResumeLayout(false);
        this.PerformLayout();
    }


    #endregion
    #endregion
}
