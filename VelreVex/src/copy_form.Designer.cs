using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Media;

namespace VelreVex
{
    public partial class copy_form
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(copy_form));
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.label1 = new System.Windows.Forms.Label();
            this.FileName_Lab = new System.Windows.Forms.Label();
            this.CancelButton_A = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(12, 30);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(311, 23);
            this.progressBar1.TabIndex = 0;
            this.progressBar1.UseWaitCursor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(13, 11);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(46, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Kopiere:";
            this.label1.UseWaitCursor = true;
            // 
            // FileName_Lab
            // 
            this.FileName_Lab.AutoSize = true;
            this.FileName_Lab.BackColor = System.Drawing.Color.Transparent;
            this.FileName_Lab.Location = new System.Drawing.Point(66, 11);
            this.FileName_Lab.Name = "FileName_Lab";
            this.FileName_Lab.Size = new System.Drawing.Size(48, 13);
            this.FileName_Lab.TabIndex = 2;
            this.FileName_Lab.Text = "Filename";
            this.FileName_Lab.UseWaitCursor = true;
            // 
            // CancelButton_A
            // 
            this.CancelButton_A.BackgroundImage = ((System.Drawing.Image)(componentResourceManager.GetObject("CancelButton_A.BackgroundImage")));
            this.CancelButton_A.Location = new System.Drawing.Point(103, 59);
            this.CancelButton_A.Name = "CancelButton_A";
            this.CancelButton_A.Size = new System.Drawing.Size(110, 23);
            this.CancelButton_A.TabIndex = 3;
            this.CancelButton_A.Text = "Abbrechen";
            this.CancelButton_A.UseVisualStyleBackColor = true;
            this.CancelButton_A.UseWaitCursor = true;
            this.CancelButton_A.Click += new System.EventHandler(this.cancel_button_Click);
            // 
            // copy_form
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = ((System.Drawing.Image)(componentResourceManager.GetObject("this.BackgroundImage")));
            this.ClientSize = new System.Drawing.Size(335, 94);
            this.Controls.Add(this.CancelButton_A);
            this.Controls.Add(this.FileName_Lab);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.progressBar1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(componentResourceManager.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "copy_form";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Kopiervorgang";
            this.UseWaitCursor = true;
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private BackgroundWorker bw = new BackgroundWorker();
        public string source_path_public;
        public string destination_path_public;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label FileName_Lab;
        private System.Windows.Forms.Button CancelButton_A;

        #endregion
    }
}
