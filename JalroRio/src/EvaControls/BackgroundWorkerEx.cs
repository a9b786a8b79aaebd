using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;

namespace EvaControls
{
    /// <summary>
    /// Runs the work of a subclass (Backround_DoWork) on its own thread, or on the calling thread
    /// when WorkInBackground is false. Progress, errors, completed operations and the end of the
    /// work are raised as events on the thread that started the worker (when it is a Windows Forms
    /// thread) and are handed to the StatusManager, which shows the status form while the work runs.
    /// The static *_Base helpers find the worker of the calling thread, so code deep inside a job
    /// can report without holding the worker.
    /// </summary>
    public abstract class BackgroundWorkerEx
    {
        #region Nested types

        /// <summary>
        /// Thrown to stop the work; the worker then ends as cancelled, without an error.
        /// </summary>
        public class CancelException : Exception
        {
            public CancelException()
            {
            }
        }

        public enum ResultStatusType
        {
            None,
            OK,
            Error,
            Cancelled
        }

        public class WorkerCompletedEventArgs : EventArgs
        {
            public Exception ExceptionObject;
            public bool UserCancelled;

            public WorkerCompletedEventArgs(Exception exceptionObject, bool userCancelled)
            {
                ExceptionObject = exceptionObject;
                UserCancelled = userCancelled;
            }
        }

        public class ErrMsgDataType
        {
            public string Msg_Text;
            public Exception ExceptionObject;
            public bool ShowMessage;
            public bool ShowStatus;
        }

        public class WorkerErrorEventArgs : EventArgs
        {
            public ErrMsgDataType ErrMsgData;

            public WorkerErrorEventArgs(ErrMsgDataType errMsgData)
            {
                ErrMsgData = errMsgData;
            }
        }

        public class WorkerCompleteOperationEventArgs : EventArgs
        {
            public string CompleteOperationMessage;

            public WorkerCompleteOperationEventArgs(string completeOperationMessage)
            {
                CompleteOperationMessage = completeOperationMessage;
            }
        }

        /// <summary>
        /// ProgressPercentage and UserState (the status text) come from the base class.
        /// </summary>
        public class ProgressChangedExEventArgs : ProgressChangedEventArgs
        {
            public object AdditionalProgressData;

            public ProgressChangedExEventArgs(int percent, string text, object additionalProgressData)
                : base(percent, text)
            {
                AdditionalProgressData = additionalProgressData;
            }
        }

        public delegate void EventHandler_WorkerCompleted(object sender, WorkerCompletedEventArgs e);
        public delegate void EventHandler_Worker_Error(object sender, WorkerErrorEventArgs e);
        public delegate void EventHandler_Worker_CompleteOperation(object sender, WorkerCompleteOperationEventArgs e);
        public delegate void EventHandler_Worker_ProgressChangedEx(object sender, ProgressChangedExEventArgs e);

        #endregion

        public event EventHandler_WorkerCompleted Worker_Completed;
        public event EventHandler_Worker_Error Worker_Error;
        public event EventHandler_Worker_CompleteOperation Worker_CompleteOperation;
        public event EventHandler_Worker_ProgressChangedEx Worker_ProgressChangedEx;

        /// <summary>
        /// Worker of each thread that runs work: the worker's own thread, the threads added with
        /// AddAdditionalThread, and a calling thread while it runs a worker itself.
        /// </summary>
        private static readonly Dictionary<Thread, BackgroundWorkerEx> threadWorkers = new Dictionary<Thread, BackgroundWorkerEx>();

        private readonly StatusManager statusManager;
        private SynchronizationContext uiContext;
        private Thread uiThread;
        private BackgroundWorkerEx outerWorker;
        private volatile bool cancellationPending;
        private volatile bool busy;
        private bool statusFormShown;
        private ManualResetEvent doneEvent;

        protected BackgroundWorkerEx(StatusManager statusManager)
        {
            this.statusManager = statusManager;
            WorkInBackground = true;
            WaitForAsynchOperation = true;
            ShowCancelButton = true;
            ResultStatus = ResultStatusType.None;
        }

        /// <summary>
        /// The work itself. A CancelException ends it as cancelled; any other exception ends it with
        /// that error.
        /// </summary>
        protected abstract void Backround_DoWork(DoWorkEventArgs e);

        public bool SupportCancellation { get; set; }

        /// <summary>
        /// Shows the cancel button of the status form while the worker runs (when it supports
        /// cancellation).
        /// </summary>
        public bool ShowCancelButton { get; set; }

        /// <summary>
        /// RunWorker returns only when the background work has ended.
        /// </summary>
        public bool WaitForAsynchOperation { get; set; }

        /// <summary>
        /// False runs the work on the calling thread.
        /// </summary>
        public bool WorkInBackground { get; set; }

        public ResultStatusType ResultStatus { get; private set; }

        /// <summary>
        /// Starts the work with the given argument (DoWorkEventArgs.Argument).
        /// </summary>
        public void RunWorker(object argument)
        {
            if (busy)
            {
                throw new InvalidOperationException();
            }
            busy = true;
            cancellationPending = false;
            doneEvent = null;
            ResultStatus = ResultStatusType.None;
            outerWorker = FindWorker(Thread.CurrentThread);
            if (outerWorker != null)
            {
                // A worker started inside another worker reports to the same UI thread.
                uiContext = outerWorker.uiContext;
                uiThread = outerWorker.uiThread;
            }
            else
            {
                uiContext = SynchronizationContext.Current as WindowsFormsSynchronizationContext;
                uiThread = uiContext != null ? Thread.CurrentThread : null;
            }

            if (!WorkInBackground)
            {
                Exception error;
                bool cancelled;
                DoWork(argument, out error, out cancelled);
                Dispatch(delegate { Finish(error, cancelled); }, true);
                return;
            }

            doneEvent = new ManualResetEvent(false);
            statusManager.CancelRequested += StatusManager_CancelRequested;
            // The status form is shown only by a worker started on a Windows Forms thread.
            bool modal = WaitForAsynchOperation && uiContext != null;
            statusFormShown = statusManager.Begin_StatusForm(SupportCancellation && ShowCancelButton, uiContext != null, modal);

            Thread thread = new Thread(ThreadMain);
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
            thread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
            if (modal && statusFormShown)
            {
                // Started from the modal loop below, so that a dialog the work opens comes after the
                // status form (Windows Forms under Mono disables the open forms of every thread).
                uiContext.Post(delegate { thread.Start(argument); }, null);
            }
            else
            {
                thread.Start(argument);
            }

            if (!WaitForAsynchOperation)
            {
                return;
            }
            if (modal && statusFormShown)
            {
                // The status form stays modal until Finish closes it.
                statusManager.ShowModal_StatusForm();
            }
            while (!doneEvent.WaitOne(uiContext != null ? 20 : Timeout.Infinite))
            {
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Asks the running work to stop; it ends at its next cancellation check.
        /// </summary>
        public void StopWorker_internal()
        {
            if (busy)
            {
                cancellationPending = true;
            }
        }

        /// <summary>
        /// Lets a thread started by the work report and be cancelled like the thread that started it.
        /// </summary>
        public static void AddAdditionalThread(Thread owner, Thread additional)
        {
            lock (threadWorkers)
            {
                BackgroundWorkerEx worker;
                if (threadWorkers.TryGetValue(owner, out worker))
                {
                    threadWorkers[additional] = worker;
                }
            }
        }

        #region Static helpers for the running work

        /// <summary>
        /// Throws CancelException when the worker of the calling thread (or a worker it runs in) was
        /// asked to stop. Returns false when the calling thread runs no worker.
        /// </summary>
        protected static bool CheckCancellation_Base()
        {
            BackgroundWorkerEx worker = FindWorker(Thread.CurrentThread);
            if (worker == null)
            {
                return false;
            }
            for (BackgroundWorkerEx w = worker; w != null; w = w.outerWorker)
            {
                if (w.cancellationPending)
                {
                    throw new CancelException();
                }
            }
            return true;
        }

        protected static void ReportProgress_Base(int percent, string text, object additionalProgressData)
        {
            BackgroundWorkerEx worker = FindWorker(Thread.CurrentThread);
            if (worker == null)
            {
                return;
            }
            worker.Dispatch(delegate
            {
                EventHandler_Worker_ProgressChangedEx handler = worker.Worker_ProgressChangedEx;
                if (handler != null)
                {
                    handler(worker, new ProgressChangedExEventArgs(percent, text, additionalProgressData));
                }
                worker.statusManager.UpdateProgress(percent, text, additionalProgressData);
            }, false);
        }

        /// <summary>
        /// Returns false when the calling thread runs no worker, so the caller reports itself.
        /// </summary>
        protected static bool ReportError_Base(string text, Exception ex, bool showMessage, bool showStatus)
        {
            BackgroundWorkerEx worker = FindWorker(Thread.CurrentThread);
            if (worker == null)
            {
                return false;
            }
            ErrMsgDataType data = new ErrMsgDataType();
            data.Msg_Text = text;
            data.ExceptionObject = ex;
            data.ShowMessage = showMessage;
            data.ShowStatus = showStatus;
            // Waits for the handlers, which may show a message to the user.
            worker.Dispatch(delegate
            {
                EventHandler_Worker_Error handler = worker.Worker_Error;
                if (handler != null)
                {
                    handler(worker, new WorkerErrorEventArgs(data));
                }
            }, true);
            return true;
        }

        protected static bool ReportCompleteStatus_Base(string text)
        {
            BackgroundWorkerEx worker = FindWorker(Thread.CurrentThread);
            if (worker == null)
            {
                return false;
            }
            worker.Dispatch(delegate
            {
                EventHandler_Worker_CompleteOperation handler = worker.Worker_CompleteOperation;
                if (handler != null)
                {
                    handler(worker, new WorkerCompleteOperationEventArgs(text));
                }
            }, false);
            return true;
        }

        protected static bool SetStatusForm_Visibility_Base(bool show)
        {
            BackgroundWorkerEx worker = FindWorker(Thread.CurrentThread);
            if (worker == null)
            {
                return false;
            }
            worker.Dispatch(delegate { worker.statusManager.StatusFormVisible = show; }, true);
            return true;
        }

        protected static void StopWorker_Base()
        {
            BackgroundWorkerEx worker = FindWorker(Thread.CurrentThread);
            if (worker != null)
            {
                worker.StopWorker_internal();
            }
        }

        #endregion

        #region Private methods

        private static BackgroundWorkerEx FindWorker(Thread thread)
        {
            lock (threadWorkers)
            {
                BackgroundWorkerEx worker;
                threadWorkers.TryGetValue(thread, out worker);
                return worker;
            }
        }

        private void ThreadMain(object argument)
        {
            Exception error;
            bool cancelled;
            DoWork(argument, out error, out cancelled);
            Dispatch(delegate { Finish(error, cancelled); }, false);
        }

        /// <summary>
        /// Runs the work with this worker registered for the current thread, then restores the
        /// worker that ran on it before (if any) and forgets the additional threads.
        /// </summary>
        private void DoWork(object argument, out Exception error, out bool cancelled)
        {
            Thread current = Thread.CurrentThread;
            BackgroundWorkerEx previous = FindWorker(current);
            lock (threadWorkers)
            {
                threadWorkers[current] = this;
            }
            error = null;
            cancelled = false;
            try
            {
                DoWorkEventArgs e = new DoWorkEventArgs(argument);
                Backround_DoWork(e);
                cancelled = e.Cancel;
            }
            catch (CancelException)
            {
                cancelled = true;
            }
            catch (Exception ex)
            {
                error = ex;
            }
            finally
            {
                lock (threadWorkers)
                {
                    List<Thread> threads = new List<Thread>();
                    foreach (KeyValuePair<Thread, BackgroundWorkerEx> entry in threadWorkers)
                    {
                        if (entry.Value == this)
                        {
                            threads.Add(entry.Key);
                        }
                    }
                    foreach (Thread thread in threads)
                    {
                        threadWorkers.Remove(thread);
                    }
                    if (previous != null)
                    {
                        threadWorkers[current] = previous;
                    }
                }
            }
            ResultStatus = cancelled ? ResultStatusType.Cancelled : (error != null ? ResultStatusType.Error : ResultStatusType.OK);
        }

        private void Finish(Exception error, bool cancelled)
        {
            if (WorkInBackground)
            {
                statusManager.CancelRequested -= StatusManager_CancelRequested;
                if (statusFormShown)
                {
                    statusManager.End_StatusForm();
                    statusFormShown = false;
                }
            }
            busy = false;
            try
            {
                EventHandler_WorkerCompleted handler = Worker_Completed;
                if (handler != null)
                {
                    handler(this, new WorkerCompletedEventArgs(error, cancelled));
                }
            }
            finally
            {
                if (doneEvent != null)
                {
                    doneEvent.Set();
                }
            }
        }

        /// <summary>
        /// Runs the action on the UI thread of this worker: at once when there is none or when it is
        /// the calling thread, otherwise queued (wait = false) or waited for (wait = true).
        /// </summary>
        private void Dispatch(SendOrPostCallback action, bool wait)
        {
            if (uiContext == null || Thread.CurrentThread == uiThread)
            {
                action(null);
            }
            else if (wait)
            {
                uiContext.Send(action, null);
            }
            else
            {
                uiContext.Post(action, null);
            }
        }

        private void StatusManager_CancelRequested(object sender, EventArgs e)
        {
            StopWorker_internal();
        }

        #endregion
    }
}
