using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using EvaControls;
using JalroRio.EvaLang;

abstract class BackgroundWorkerBase : BackgroundWorkerEx
{
    protected abstract void Backround_DoWork_ExHandled(DoWorkEventArgs e);

    protected ProgressTracker progressTracker = new ProgressTracker();

    public BackgroundWorkerBase()
        : base(StatusFormManager.GetInstance())
    {
        SupportCancellation = false;
        this.Worker_Completed += new EventHandler_WorkerCompleted(BackgroundWorkerExWindows_Worker_Completed);
        this.Worker_Error += new EventHandler_Worker_Error(BackgroundWorkerExWindows_Worker_Error);
        this.Worker_CompleteOperation += new EventHandler_Worker_CompleteOperation(BackgroundWorkerExWindows_Worker_CompleteOperation);
        this.Worker_ProgressChangedEx += new EventHandler_Worker_ProgressChangedEx(BackgroundWorkerExWindows_Worker_ProgressChangedEx);
    }

    /// <summary>
    /// This static list is shared by every worker. RegisterTracker and UnregisterTracker must be
    /// called in pairs, or stale trackers stay at the end of the list.
    /// </summary>
    static List<ProgressTracker> fwProgressManagers = new List<ProgressTracker>();

    /// <summary>
    /// Every exception except CancelException is reported here and then wrapped in WorkerException.
    /// Completed skips WorkerException, so the same error is not reported twice.
    /// </summary>
    protected override void Backround_DoWork(DoWorkEventArgs e)
    {
        try
        {
            Backround_DoWork_ExHandled(e);
            
        }
        catch (CancelException str)
        {
            // Rethrowing with "throw str" resets the stack trace of the cancel exception.
            throw str; //Cancelexceptions can pass throough.
        }
        catch (ApplicationController.SessionException vme)
        {
            string msg = Program.Localizer.GetLocMessageText(LangKeys.EvaSession.msg_error_CommonError) + ":\r\n" + vme.Message;
            ReportError(msg, vme, true, true);
            throw new WorkerException(vme);
        }
        catch (Exception e1)
        {
            ReportError(Program.Localizer.GetLocMessageText(LangKeys.EvaSession.msg_error_CommonError), e1, true, true);
            throw new WorkerException(e1);
        }
    }


    protected virtual void InitProgressManager()
    {
        progressTracker.Reset();
    }



    void BackgroundWorkerExWindows_Worker_ProgressChangedEx(object sender, ProgressChangedExEventArgs e)
    {
        // The cast assumes every progress report carries a ProgressInfo. ReportProgress and
        // ReportStatus are the senders shown here, and both do.
        StatusFormManager.ProgressInfo ifd = (StatusFormManager.ProgressInfo)e.AdditionalProgressData;
        // If no outer tracker was attached, progress goes to this worker's own tracker.
        if (ifd.Progress == null)
            ifd.Progress = progressTracker;
        ifd.Progress.SetProgress(ifd.Value, ifd.Percent);
    }

    /// <summary>
    /// is called if the worker thread completes, either because of completion or cancellation or error
    /// </summary>
    protected virtual void Completed(bool UserCancelled, Exception ErrorObject)
    {
        if (UserCancelled)
        {
            ReportError(Program.Localizer.GetLocMessageText(LangKeys.EvaSession.msg_error_WorkerStopped), null, false, true);
            return;
        }
        // Only errors that Backround_DoWork has not already wrapped reach the status window here.
        // A SessionException shows its own message; any other error shows the common error text.
        if ((ErrorObject != null))

            if (ErrorObject.GetType() != typeof(WorkerException))
                if (ErrorObject.GetType() == typeof(ApplicationController.SessionException))
                {
                    ReportError(ErrorObject.Message, ErrorObject, true, true);
                }
                else
                {
                    ReportError(Program.Localizer.GetLocMessageText(LangKeys.EvaSession.msg_error_CommonError), ErrorObject, true, true);
                }
    }

    void BackgroundWorkerExWindows_Worker_Completed(object sender, WorkerCompletedEventArgs e)
    {
        Completed(e.UserCancelled, e.ExceptionObject);
    }

    void BackgroundWorkerExWindows_Worker_Error(object sender, WorkerErrorEventArgs e)
    {
        Program.Controller.LogError(e.ErrMsgData.Msg_Text, e.ErrMsgData.ExceptionObject, e.ErrMsgData.ShowMessage, e.ErrMsgData.ShowStatus);
    }
    void BackgroundWorkerExWindows_Worker_CompleteOperation(object sender, WorkerCompleteOperationEventArgs e)
    {
        Program.Controller.LogMessage(e.CompleteOperationMessage, false, Logger.LogSeverity.Complete, StatusFormManager.StatusFormMode.Main, 0, true);
    }



    static public void ReportProgress(int Max_Val, int Cur_Val, string progress_text, Logger.LogSeverity log_type)
    {
        // This checks for cancellation before posting progress, so a cancelled job stops at its
        // next progress call.
        bool UserMaychangeProgram = CheckCancellation_Base();

        StatusFormManager.ProgressInfo ifd;
        ifd = new StatusFormManager.ProgressInfo(log_type, StatusFormManager.StatusFormMode.Progress, Cur_Val, Max_Val, false);

        // The most recently registered outer tracker receives the progress, so nested workers
        // report into the innermost parent tracker.
        if (fwProgressManagers.Count > 0)
            ifd.Progress = fwProgressManagers[fwProgressManagers.Count - 1];
        ReportProgress_Base(0, progress_text, ifd);

    }

    static public void ReportStatus(string StatusText, Logger.LogSeverity log_type, bool Lock_mouse)
    {
        CheckCancellation_Base();
        ReportProgress_Base(0, StatusText, new StatusFormManager.ProgressInfo(log_type, StatusFormManager.StatusFormMode.Status, 0, 0, Lock_mouse));
    }
    static public void ReportStatusSimple(string StatusText, Logger.LogSeverity log_type)
    {
        ReportStatus(StatusText, log_type, false);
    }

    static public void ReportError(String text, Exception ex, bool ShowMessage, bool ShowStatus)
    {
        // The Controller fallback logs the error when the _Base call returns false.
        if (!ReportError_Base(text, ex, ShowMessage, ShowStatus))
            Program.Controller.LogError(text, ex, ShowMessage, ShowStatus);
    }

    static public void ReportComplete(String text)
    {

        if (!ReportCompleteStatus_Base(text))
            Program.Controller.LogMessage(text, false, Logger.LogSeverity.Complete, StatusFormManager.StatusFormMode.Main, 0, true);

    }

    static public void StopWorker()
    {
        StopWorker_Base();
    }

    static public void SetStatusFormVisible(bool show)
    {
        if (!SetStatusForm_Visibility_Base(show))
            StatusFormManager.GetInstance().StatusFormVisible = show;
    }

    static public void CheckCancellation()
    {
        CheckCancellation_Base();
    }


    /// <summary>
    /// Links this worker's tracker under the given worker's tracker and pushes that parent onto the
    /// shared list for ReportProgress.
    /// </summary>
    public void RegisterTracker(BackgroundWorkerBase Worker)
    {
        progressTracker.Parent = Worker.progressTracker;
        fwProgressManagers.Add(progressTracker.Parent);
    }
    public void UnregisterTracker()
    {
        // This must run before the Parent is cleared, because Remove looks the tracker up through
        // Parent.
        fwProgressManagers.Remove(progressTracker.Parent);
        progressTracker.Parent = null;
    }

    internal class WorkerException : Exception
    {
        /// <summary>
        /// The message is empty; the real error is carried in InnerException.
        /// </summary>
        public WorkerException(Exception inner)
            : base("", inner)
        {
        }
    }

}
