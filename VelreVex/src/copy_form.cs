/*
 * Copies one file from a source path to a destination path on a BackgroundWorker that the
 * constructor starts at once. The data is read in 100 KB chunks, and each chunk's percentage
 * reaches the progress bar on the UI thread. The cancel button asks the worker to stop and closes
 * the form. The completion handler shows a message on cancellation or error, and otherwise closes
 * the form.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;
using System.Media;
using System.IO;

namespace VelreVex
{
    public partial class copy_form : Form
    {

        /// <summary>
        /// Both paths are stored and the handlers attached before RunWorkerAsync, because bw_DoWork
        /// reads those fields on the worker thread.
        /// </summary>
        public copy_form(string path, string destination_path)
        {
            InitializeComponent();
            source_path_public = path;
            destination_path_public = destination_path;
            bw.WorkerReportsProgress = true;
            bw.WorkerSupportsCancellation = true;
            bw.DoWork += new DoWorkEventHandler(bw_DoWork);
            bw.ProgressChanged += new ProgressChangedEventHandler(bw_ProgressChanged);
            bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bw_RunWorkerCompleted);
            FileName_Lab.Text = Path.GetFileName(path);
            if (bw.IsBusy != true)
            {
                bw.RunWorkerAsync();
            }
        }

        // cancel worker and close form
        private void cancel_button_Click(object sender, EventArgs e)
        {
            if (bw.WorkerSupportsCancellation == true) bw.CancelAsync();
            this.Close();
        }

        // Copy File - work
        private void bw_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            FileStream source = new FileStream(source_path_public, FileMode.Open, FileAccess.Read);
            long FileSize;
            byte[] xBuff = new byte[1024 * 100];
            int Length = 0;
            // Seeking to the end returns the file length, and the next seek rewinds to 0 so
            // reading starts at the first byte.
            FileSize = source.Seek(0, System.IO.SeekOrigin.End);
            FileStream b;
            long progress = source.Seek(0, System.IO.SeekOrigin.Begin);
            {
                // CreateNew throws if the destination already exists, and that exception reaches
                // bw_RunWorkerCompleted as e.Error.
                b = new FileStream(destination_path_public, FileMode.CreateNew, FileAccess.Write);
                do
                {
                    // Read returns 0 at end of file, which ends the loop.
                    Length = source.Read(xBuff, 0, xBuff.Length);
                    if (Length > 0)
                    {
                        b.Write(xBuff, 0, Length);
                        // The percentage comes from bytes written so far. For a 256000-byte file,
                        // the first chunk gives 102400*100/256000 = 40. The zero-size branch
                        // avoids dividing by zero.
                        worker.ReportProgress(FileSize > 0 ? (int)(b.Position * 100 / FileSize) : 100);
                    }
                    // Cancellation is checked only between chunks, so at most one more chunk is
                    // written after CancelAsync.
                    if (worker.CancellationPending)
                    {
                        e.Cancel = true;
                        break;
                    }
                } while (Length > 0);
                b.Flush();
            }

            b.Close();
            source.Close();
        }

        // Prozess completed 
        private void bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Cancelled == true)
            {
                MessageBox.Show("Kopiervorgang abgebrochen.");
            }
            else if (e.Error != null)
            {
                MessageBox.Show("Fehler bei Kopiervorgang. Datei Kopieren abgebrochen. Originalmeldung: " + e.Error.Message);
            }
            else
            {
                this.Close();
            }
        }

        // progress bar iteration
        private void bw_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Values must stay within the bar's range, which is 0 to 100 by default.
            progressBar1.Value = e.ProgressPercentage;
        }

        // progress bar activation
        public void activate_progressbar(int actual_state)
        {
            progressBar1.Value = actual_state;
        }

        // not in use
        public void copy_funktion(string path, string destination_path)
        {
            try
            {
                Byte[] bytes_to_copy = null;
                FileStream target;
                bytes_to_copy = System.Text.Encoding.ASCII.GetBytes("This is some text in the file.");
                // Append creates the file if it is missing and writes at its end.
                target = new FileStream(destination_path, System.IO.FileMode.Append);
                target.Write(bytes_to_copy, 0, bytes_to_copy.Length);
                target.Close();
            }
            catch
            {
                System.Windows.Forms.MessageBox.Show("An error occurred while writing to the file.");
            }
        }
    }
}
