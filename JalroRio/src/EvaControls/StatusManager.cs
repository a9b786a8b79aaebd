using System;
using System.Windows.Forms;

namespace EvaControls
{
    /// <summary>
    /// Owns the status form that BackgroundWorkerEx shows while its work runs: as a dialog over
    /// ParentDialogForm, or embedded in a host control (Set_StatusFormMode). Subclasses put the
    /// form in Status_Form and override UpdateProgress to show the progress on it.
    /// </summary>
    public class StatusManager
    {
        public enum StatusFormMode
        {
            Dialog,
            Embedded
        }

        private bool statusFormVisible;
        private bool supportsCancellation;
        private Control embeddedHost;
        private FormBorderStyle dialogBorderStyle;
        private int runningWorkers;
        private bool modal;

        /// <summary>
        /// Raised when the user cancels on the status form; the running workers stop.
        /// </summary>
        internal event EventHandler CancelRequested;

        public StatusManager()
        {
            StatusFormEnabled = true;
            statusFormVisible = true;
        }

        public Form Status_Form { get; set; }

        /// <summary>
        /// Owner of the status form when it is shown as a dialog.
        /// </summary>
        public Form ParentDialogForm { get; set; }

        /// <summary>
        /// False keeps the status form away altogether (command line runs).
        /// </summary>
        public bool StatusFormEnabled { get; set; }

        /// <summary>
        /// Shows or hides the status form of the running work; when false, work started later runs
        /// without it.
        /// </summary>
        public bool StatusFormVisible
        {
            get
            {
                return statusFormVisible;
            }
            set
            {
                statusFormVisible = value;
                if (runningWorkers == 0 || Status_Form == null)
                {
                    return;
                }
                if (!value)
                {
                    HideForm();
                }
                else if (StatusFormEnabled && !Status_Form.Visible)
                {
                    ShowForm();
                }
            }
        }

        public bool SupportsCancellation
        {
            get
            {
                return supportsCancellation;
            }
            set
            {
                supportsCancellation = value;
                Update_StatusForm_SupportCancelation();
            }
        }

        /// <summary>
        /// Embedded puts the status form into host (filling it); any other mode shows it as a
        /// dialog again.
        /// </summary>
        public void Set_StatusFormMode(StatusFormMode mode, Control host)
        {
            if (Status_Form == null)
            {
                return;
            }
            if (embeddedHost != null)
            {
                Status_Form.Visible = false;
                embeddedHost.Controls.Remove(Status_Form);
                Status_Form.Dock = DockStyle.None;
                Status_Form.TopLevel = true;
                Status_Form.FormBorderStyle = dialogBorderStyle;
                embeddedHost = null;
            }
            if (mode == StatusFormMode.Embedded && host != null)
            {
                dialogBorderStyle = Status_Form.FormBorderStyle;
                Status_Form.Visible = false;
                Status_Form.TopLevel = false;
                Status_Form.FormBorderStyle = FormBorderStyle.None;
                Status_Form.Dock = DockStyle.Fill;
                host.Controls.Add(Status_Form);
                embeddedHost = host;
                if (runningWorkers > 0 && StatusFormEnabled && statusFormVisible)
                {
                    Status_Form.Visible = true;
                }
            }
        }

        /// <summary>
        /// Called when the user cancels on the status form.
        /// </summary>
        protected virtual void StatusForm_UserCancel(object sender, EventArgs e)
        {
            EventHandler handler = CancelRequested;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Shows the progress of the running work.
        /// </summary>
        public virtual void UpdateProgress(int PercentProgress, string StatusText, object Additional_ProgressData)
        {
        }

        /// <summary>
        /// Shows or hides the cancel choice of the status form after SupportsCancellation changed.
        /// </summary>
        protected virtual void Update_StatusForm_SupportCancelation()
        {
        }

        /// <summary>
        /// A worker starts: returns true when the status form is shown for it (it is shown at once,
        /// unless modal, where the worker calls ShowModal_StatusForm).
        /// </summary>
        internal bool Begin_StatusForm(bool supportsCancellation, bool show, bool asModal)
        {
            SupportsCancellation = supportsCancellation;
            if (!show || !StatusFormEnabled || !statusFormVisible || Status_Form == null)
            {
                return false;
            }
            runningWorkers++;
            if (runningWorkers > 1 || Status_Form.Visible)
            {
                return true;
            }
            if (!asModal || embeddedHost != null)
            {
                ShowForm();
            }
            return true;
        }

        /// <summary>
        /// Shows the status form as a dialog until End_StatusForm closes it. An embedded or already
        /// visible form is left as it is.
        /// </summary>
        internal void ShowModal_StatusForm()
        {
            if (runningWorkers == 0 || embeddedHost != null || Status_Form.Visible)
            {
                return;
            }
            modal = true;
            try
            {
                Status_Form.ShowDialog(Owner);
            }
            finally
            {
                modal = false;
            }
        }

        internal void End_StatusForm()
        {
            if (runningWorkers > 0)
            {
                runningWorkers--;
            }
            if (runningWorkers == 0)
            {
                HideForm();
            }
        }

        private void ShowForm()
        {
            if (embeddedHost != null)
            {
                Status_Form.Visible = true;
            }
            else
            {
                Status_Form.Show(Owner);
            }
        }

        private Form Owner
        {
            get
            {
                return ParentDialogForm != null && !ParentDialogForm.IsDisposed && ParentDialogForm.Visible ? ParentDialogForm : null;
            }
        }

        private void HideForm()
        {
            if (modal)
            {
                // Ends ShowDialog.
                Status_Form.DialogResult = DialogResult.OK;
            }
            Status_Form.Visible = false;
        }
    }
}
