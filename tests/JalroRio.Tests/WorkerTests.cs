using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
using EvaControls;
using JalroRio.EvaLang;
using Xunit;

public class WorkerTests : IDisposable
{
    private readonly List<ApplicationController.LogEventArgs> messages = new List<ApplicationController.LogEventArgs>();
    private readonly string tempDir;

    public WorkerTests()
    {
        TestSupport.StartBehindTheCheck();
        Program.Controller.LogMessageRaised += OnLogMessage;
        tempDir = Path.Combine(Path.GetTempPath(), "WorkerTests_" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(tempDir);
    }

    public void Dispose()
    {
        Program.Controller.LogMessageRaised -= OnLogMessage;
        BackgroundWorkerBase.SetStatusFormVisible(true);
        Directory.Delete(tempDir, true);
    }

    private void OnLogMessage(object sender, ApplicationController.LogEventArgs e)
    {
        lock (messages)
            messages.Add(e);
    }

    [Fact]
    public void SaveLog_OnCallingThread_ReportsStatusAndCompletedOperation()
    {
        string path = Path.Combine(tempDir, "run.log");
        var worker = new ProjectFileWorker();
        worker.WorkInBackground = false;

        Assert.True(worker.ShowSaveLogDialog(path));

        Assert.Equal(BackgroundWorkerEx.ResultStatusType.OK, worker.ResultStatus);
        Assert.True(File.Exists(path));
        string status = Program.Localizer.GetString(LangKeys.Worker_EvaFileOperator.Status_SaveLogFile);
        string complete = Program.Localizer.GetString(LangKeys.Worker_EvaFileOperator.Status_Success_SaveLogFile);
        Assert.Contains(messages, m => m.Message == status && m.Destination == StatusFormManager.StatusFormMode.Status);
        Assert.Contains(messages, m => m.Message == complete && m.Severity == Logger.LogSeverity.Complete && m.Destination == StatusFormManager.StatusFormMode.Main);
    }

    [Fact]
    public void SaveLog_InBackground_ReturnsAfterCompletion()
    {
        BackgroundWorkerBase.SetStatusFormVisible(false);
        string path = Path.Combine(tempDir, "background.log");
        var worker = new ProjectFileWorker();
        var completions = new List<BackgroundWorkerEx.WorkerCompletedEventArgs>();
        worker.Worker_Completed += (s, e) => completions.Add(e);

        Assert.True(worker.ShowSaveLogDialog(path));

        var completed = Assert.Single(completions);
        Assert.Null(completed.ExceptionObject);
        Assert.False(completed.UserCancelled);
        Assert.Equal(BackgroundWorkerEx.ResultStatusType.OK, worker.ResultStatus);
        Assert.True(File.Exists(path));
    }

    [Fact]
    public void Progress_IsWeightedByTheTrackerOfTheWorker()
    {
        var worker = new StagedWorker(0);
        worker.WorkInBackground = false;

        worker.RunWorker(null);

        // Stage 0 weighs 40, stage 1 weighs 60: 100 % of stage 0 and 50 % of stage 1 give 70.
        Assert.Equal(new[] { 40, 70 }, messages.Where(m => m.Destination == StatusFormManager.StatusFormMode.Progress).Select(m => m.Code).ToArray());
        Assert.Equal(BackgroundWorkerEx.ResultStatusType.OK, worker.ResultStatus);
    }

    [Fact]
    public void StopWorker_CancelsAtTheNextProgressReport()
    {
        BackgroundWorkerBase.SetStatusFormVisible(false);
        var worker = new StagedWorker(1);
        bool userCancelled = false;
        worker.Worker_ProgressChangedEx += (s, e) => worker.StopWorker_internal();
        worker.Worker_Completed += (s, e) => userCancelled = e.UserCancelled && e.ExceptionObject == null;

        worker.RunWorker(null);

        Assert.True(userCancelled);
        Assert.Equal(BackgroundWorkerEx.ResultStatusType.Cancelled, worker.ResultStatus);
        Assert.Equal(1, worker.StagesReached);
        string stopped = Program.Localizer.GetLocMessageText(LangKeys.EvaSession.msg_error_WorkerStopped);
        Assert.Contains(messages, m => m.Message == stopped && m.Severity == Logger.LogSeverity.Error);
        // The log keeps errors at its default level, the least it offers.
        Assert.Contains(stopped, Program.Controller.Logger.Contents);
    }

    [Fact]
    public void StopWorker_CancelsAnAdditionalThread()
    {
        BackgroundWorkerBase.SetStatusFormVisible(false);
        var worker = new ThreadedWorker();

        worker.RunWorker(null);

        Assert.True(worker.AdditionalThreadCancelled);
        Assert.Equal(BackgroundWorkerEx.ResultStatusType.Cancelled, worker.ResultStatus);
    }

    [Fact]
    public void Error_ArrivesThroughWorkerErrorAndCompletion()
    {
        var worker = new FailingWorker();
        var errors = new List<BackgroundWorkerEx.ErrMsgDataType>();
        Exception completedWith = null;
        worker.Worker_Error += (s, e) => errors.Add(e.ErrMsgData);
        worker.Worker_Completed += (s, e) => completedWith = e.ExceptionObject;

        worker.RunWorker(null);

        var error = Assert.Single(errors);
        Assert.Equal("failed", error.Msg_Text);
        Assert.Same(worker.Thrown, error.ExceptionObject);
        Assert.False(error.ShowMessage);
        Assert.True(error.ShowStatus);
        Assert.Same(worker.Thrown, completedWith);
        Assert.Equal(BackgroundWorkerEx.ResultStatusType.Error, worker.ResultStatus);
        // Outside a running worker the report is left to the caller.
        Assert.False(FailingWorker.Report("outside"));
    }

    [Fact]
    public void FoldingGroupBox_FoldsItsContentAway()
    {
        using (var form = new System.Windows.Forms.Form())
        {
            var box = new FoldingControls.UC_foldingGroupBox();
            box.AutoSize = true;
            box.Dock = System.Windows.Forms.DockStyle.Top;
            box.ControlsContainer.AutoSize = true;
            box.ControlsContainer.Controls.Add(new System.Windows.Forms.Button { Size = new System.Drawing.Size(80, 100) });
            box.DescriptionLabel.Visible = false;
            form.Controls.Add(box);
            int changes = 0;
            box.GroupBoxFoldChanged += (s, e) => changes++;
            form.Show();
            int unfoldedHeight = box.Height;

            box.Folded = true;
            box.Folded = true;
            form.PerformLayout();

            Assert.Equal(1, changes);
            Assert.False(box.ControlsContainer.Visible);
            Assert.True(box.DescriptionLabel.Visible);
            Assert.True(box.Height < unfoldedHeight);
            box.Folded = false;
            Assert.True(box.ControlsContainer.Visible);
            Assert.Equal(2, changes);
        }
    }

    /// <summary>
    /// Reports two weighted stages the way ProjectFileWorker does; mode 1 stops after the first.
    /// </summary>
    private class StagedWorker : BackgroundWorkerBase
    {
        private readonly int mode;
        public int StagesReached;

        public StagedWorker(int mode)
        {
            this.mode = mode;
            SupportCancellation = true;
        }

        protected override void InitProgressManager()
        {
            progressTracker.Reset();
            progressTracker.Add(0, 40);
            progressTracker.Add(1, 60);
        }

        protected override void Backround_DoWork_ExHandled(DoWorkEventArgs e)
        {
            InitProgressManager();
            ReportProgress(0, 100, "stage 0", Logger.LogSeverity.Info);
            StagesReached++;
            if (mode == 1)
                Thread.Sleep(200);
            ReportProgress(1, 50, "stage 1", Logger.LogSeverity.Info);
            StagesReached++;
        }
    }

    private class ThreadedWorker : BackgroundWorkerBase
    {
        public bool AdditionalThreadCancelled;

        protected override void Backround_DoWork_ExHandled(DoWorkEventArgs e)
        {
            var ready = new ManualResetEvent(false);
            var thread = new Thread(() =>
            {
                try
                {
                    ready.WaitOne();
                    CheckCancellation();
                }
                catch (CancelException)
                {
                    AdditionalThreadCancelled = true;
                }
            });
            AddAdditionalThread(Thread.CurrentThread, thread);
            thread.Start();
            StopWorker();
            ready.Set();
            thread.Join();
            CheckCancellation();
        }
    }

    private class FailingWorker : BackgroundWorkerEx
    {
        public readonly Exception Thrown = new InvalidOperationException();

        public FailingWorker()
            : base(new StatusManager())
        {
        }

        public static bool Report(string text)
        {
            return ReportError_Base(text, null, false, true);
        }

        protected override void Backround_DoWork(DoWorkEventArgs e)
        {
            ReportError_Base("failed", Thrown, false, true);
            throw Thrown;
        }
    }
}
