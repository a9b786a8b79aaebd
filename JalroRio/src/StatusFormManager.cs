using System;
using System.Windows.Forms;

using EvaControls;

class StatusFormManager : EvaControls.StatusManager
{
    public class ProgressInfo
    {
        public Logger.LogSeverity Severity { get; set; }
        public StatusFormMode Mode { get; set; }
        public int Percent { get; set; }
        public int Value { get; set; }
        public ProgressTracker Progress { get; set; }
        public Boolean IsCancelable { get; set; }

        public ProgressInfo(Logger.LogSeverity severity, StatusFormMode mode, int percent, int value, bool isCancelable)
        {
            this.Severity = severity;
            this.Mode = mode;
            this.Percent = percent;
            this.Value = value;
            this.IsCancelable = isCancelable;
        }
    }

    public enum StatusFormMode
    {
        Indeterminate = 1,
        Determinate = 2,
        Percentage = 3,
        // Progress reports carry a percent and status reports only a text, so they use the bar
        // modes that show them. The other destinations leave the bar as it is.
        Progress = Percentage,
        Status = Determinate,
        Main = 4,
        Normal = 5,
        StatusLogOnly = 6,
        ToolTip = 7
    }

    private StatusFormManager()
        : base()
    {
        // The form starts in Determinate mode with no cancel button and an empty status text,
        // which the form constructor accepts because only null is rejected.
        this.Status_Form = new ProgressStatusForm(false, "", StatusFormMode.Determinate);
        this.Status_Form.StartPosition = FormStartPosition.CenterParent;
        ((ProgressStatusForm)this.Status_Form).UserCancel += new ProgressStatusForm.CancelEventHandler(StatusForm_UserCancel);
    }

    /// <summary>
    /// Created once when the type is first used. Every caller of GetInstance shares this manager
    /// and its single status form.
    /// </summary>
    static StatusFormManager instance = new StatusFormManager();

    /// <summary>
    /// Overriden Status_FormCancel method, to pass eventargs to the form instance.
    /// </summary>
    /// <param name="sender">Status form instance.</param>
    /// <param name="e">Form cancelled.</param>
    protected override void StatusForm_UserCancel(object sender, EventArgs e)
    {
        base.StatusForm_UserCancel(sender, e);
    }

    /// <summary>
    /// Base method to update progress to the form.
    /// </summary>
    /// <param name="PercentProgress">Progress in percent in total.</param>
    /// <param name="StatusText">Status message string.</param>
    public override void UpdateProgress(int PercentProgress, string StatusText, object Additional_ProgressData)
    {
        // Additional_ProgressData must be a ProgressInfo when it is not null. Any other type makes
        // the cast throw InvalidCastException.
        if (Additional_ProgressData != null)
        {
            ProgressInfo ProgressData_Ext = (ProgressInfo)Additional_ProgressData;

            // When a tracker is attached, its computed progress replaces the PercentProgress
            // passed in by the caller.
            if (ProgressData_Ext.Progress != null) PercentProgress = ProgressData_Ext.Progress.GetProgress();

            // The message reaches the form only through the controller log event. The form listens
            // to that event and redraws from its data.
            Program.Controller.LogMessage(StatusText, ProgressData_Ext.IsCancelable, ProgressData_Ext.Severity, ProgressData_Ext.Mode, PercentProgress, true);


            // Returning here keeps the default Info/Determinate message below from also being
            // logged.
            return;
        }

        // Without extra data the message is logged as Info, in Determinate mode, and with no
        // cancel button.
        Program.Controller.LogMessage(StatusText, false, Logger.LogSeverity.Info, StatusFormMode.Determinate, PercentProgress, true);
    }
    /// <summary>
    /// Must be static to made available without class instance.
    /// </summary>
    public static StatusFormManager GetInstance()
    {
        // Always returns the same instance that was built by the static initializer.
        return instance;
    }

    /// <summary>
    /// Status form instance update to try to force the controls updation.
    /// </summary>
    public void CloseStatusForm()
    {
        ((ProgressStatusForm)Status_Form).UpdateView();
    }

    /// <summary>
    /// Custom Cancel event registration to the status form.
    /// </summary>
    protected override void Update_StatusForm_SupportCancelation()
    {
        // The cancel button is only touched while the form exists, is enabled, and is exactly a
        // ProgressStatusForm. A subclass fails this exact type check.
        if (this.Status_Form != null && this.StatusFormEnabled && this.Status_Form.GetType() == typeof(ProgressStatusForm))
            ((ProgressStatusForm)Status_Form).CancelVisible = this.SupportsCancellation;
    }
}
