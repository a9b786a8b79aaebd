using System;
using System.Drawing;
using System.Windows.Forms;

namespace FoldingControls
{
    /// <summary>
    /// A group box whose content (ControlsContainer) can be folded away with the button in its top
    /// right corner. Folded, it shows only its DescriptionLabel.
    /// </summary>
    public class UC_foldingGroupBox : UserControl
    {
        private GroupBox contentGroupBox;
        private TableLayoutPanel layoutPanel;
        private Label descriptionLabel;
        private Panel controlsContainer;
        private Button foldButton;
        private bool folded;

        public event GroupBoxFoldEventHaldler GroupBoxFoldChanged;

        public UC_foldingGroupBox()
        {
            contentGroupBox = new GroupBox();
            layoutPanel = new TableLayoutPanel();
            descriptionLabel = new Label();
            controlsContainer = new Panel();
            foldButton = new Button();
            contentGroupBox.SuspendLayout();
            layoutPanel.SuspendLayout();
            SuspendLayout();

            layoutPanel.AutoSize = true;
            layoutPanel.ColumnCount = 1;
            layoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            layoutPanel.RowCount = 2;
            layoutPanel.RowStyles.Add(new RowStyle());
            layoutPanel.RowStyles.Add(new RowStyle());
            layoutPanel.Controls.Add(descriptionLabel, 0, 0);
            layoutPanel.Controls.Add(controlsContainer, 0, 1);
            layoutPanel.Dock = DockStyle.Fill;

            foldButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            foldButton.Padding = Padding.Empty;
            foldButton.Size = new Size(24, 22);
            foldButton.Location = new Point(contentGroupBox.Width - foldButton.Width - 4, 0);
            foldButton.TabStop = false;
            foldButton.Text = "-";
            foldButton.Click += new EventHandler(FoldButton_Click);

            contentGroupBox.Controls.Add(layoutPanel);
            contentGroupBox.Controls.Add(foldButton);
            foldButton.BringToFront();
            contentGroupBox.Dock = DockStyle.Fill;

            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            Controls.Add(contentGroupBox);
            layoutPanel.ResumeLayout(false);
            contentGroupBox.ResumeLayout(false);
            ResumeLayout(false);
        }

        public GroupBox ContentGroupBox
        {
            get { return contentGroupBox; }
        }

        public Label DescriptionLabel
        {
            get { return descriptionLabel; }
        }

        public Panel ControlsContainer
        {
            get { return controlsContainer; }
        }

        /// <summary>
        /// Folding hides ControlsContainer and shows DescriptionLabel; unfolding shows the container
        /// again. Each change raises GroupBoxFoldChanged.
        /// </summary>
        public bool Folded
        {
            get
            {
                return folded;
            }
            set
            {
                if (folded == value)
                    return;
                folded = value;
                controlsContainer.Visible = !value;
                if (value)
                    descriptionLabel.Visible = true;
                foldButton.Text = value ? "+" : "-";
                PerformLayout();
                if (GroupBoxFoldChanged != null)
                    GroupBoxFoldChanged(this, new FoldEventArgs());
            }
        }

        /// <summary>
        /// Height of the group box around its content, so that AutoSize shrinks the box when folded.
        /// </summary>
        public override Size GetPreferredSize(Size proposedSize)
        {
            Rectangle display = contentGroupBox.DisplayRectangle;
            Size content = layoutPanel.GetPreferredSize(new Size(display.Width, 0));
            int frame = contentGroupBox.Height - display.Height;
            return new Size(Width, content.Height + frame + Padding.Vertical);
        }

        private void FoldButton_Click(object sender, EventArgs e)
        {
            Folded = !Folded;
        }
    }
}
