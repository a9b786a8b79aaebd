using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace EvaControls.PictureBoxEx
{
    /// <summary>
    /// A picture box with an "add picture" and a "remove picture" button. Add asks for the file
    /// (QueryFilePath), loads it, fits it to the predefined size and reports the result
    /// (LoadImageResult). Remove asks (MessageText_RemoveImageQuestion and RemoveImage) and clears
    /// the picture.
    /// </summary>
    public class PictureBoxEx : UserControl
    {
        public class RemoveImageEventArgs : EventArgs
        {
            public bool Remove_Picture { get; set; }
        }

        public class QueryFilePathEventArgs : EventArgs
        {
            public bool UserAbortAddImage { get; set; }
            public string FilePath { get; set; }
        }

        public class LoadImageResultEventArgs : EventArgs
        {
            public Image LoadedImage { get; set; }
            public bool LoadSuccessful { get; set; }
            public string LoadErrorMessage { get; set; }
        }

        public delegate void EventHandler_RemoveImage(object sender, RemoveImageEventArgs e);
        public delegate void EventHandler_QueryFilePath(object sender, QueryFilePathEventArgs e);
        public delegate void EventHandler_LoadImageResult(object sender, LoadImageResultEventArgs e);

        public event EventHandler_RemoveImage RemoveImage;
        public event EventHandler_QueryFilePath QueryFilePath;
        public event EventHandler_LoadImageResult LoadImageResult;

        private PictureBox pictureBox;
        private FlowLayoutPanel buttonPanel;
        private Button addButton;
        private Button removeButton;

        public PictureBoxEx()
        {
            pictureBox = new PictureBox();
            buttonPanel = new FlowLayoutPanel();
            addButton = new Button();
            removeButton = new Button();
            buttonPanel.SuspendLayout();
            SuspendLayout();

            pictureBox.Dock = DockStyle.Fill;
            pictureBox.BorderStyle = BorderStyle.FixedSingle;
            pictureBox.SizeMode = PictureBoxSizeMode.Zoom;

            addButton.AutoSize = true;
            addButton.Click += new EventHandler(AddButton_Click);
            removeButton.AutoSize = true;
            removeButton.Enabled = false;
            removeButton.Click += new EventHandler(RemoveButton_Click);
            buttonPanel.AutoSize = true;
            buttonPanel.Dock = DockStyle.Bottom;
            buttonPanel.Controls.Add(addButton);
            buttonPanel.Controls.Add(removeButton);

            Controls.Add(pictureBox);
            Controls.Add(buttonPanel);
            buttonPanel.ResumeLayout(false);
            ResumeLayout(false);
        }

        /// <summary>
        /// The shown picture; setting it raises no event.
        /// </summary>
        public Image CurrentImage
        {
            get
            {
                return pictureBox.Image;
            }
            set
            {
                pictureBox.Image = value;
                removeButton.Enabled = value != null;
            }
        }

        public string ButtonText_AddPicture
        {
            get { return addButton.Text; }
            set { addButton.Text = value; }
        }

        public string ButtonText_RemovePicture
        {
            get { return removeButton.Text; }
            set { removeButton.Text = value; }
        }

        /// <summary>
        /// When set, removing asks this question first.
        /// </summary>
        public string MessageText_RemoveImageQuestion { get; set; }

        /// <summary>
        /// A loaded picture is scaled to Predefinied_Width x Predefinied_Heigth.
        /// </summary>
        public bool Use_Predefinied_Ratio { get; set; }

        /// <summary>
        /// With Use_Predefinied_Ratio: true scales by the smaller of the two ratios, so the whole
        /// picture fits into the predefined size; false scales by the larger one and cuts the
        /// picture to exactly the predefined size.
        /// </summary>
        public bool Use_Minimal_Ration { get; set; }

        public int Predefinied_Width { get; set; }

        public int Predefinied_Heigth { get; set; }

        private void AddButton_Click(object sender, EventArgs e)
        {
            QueryFilePathEventArgs query = new QueryFilePathEventArgs();
            query.UserAbortAddImage = true;
            if (QueryFilePath != null)
                QueryFilePath(this, query);
            if (query.UserAbortAddImage || string.IsNullOrEmpty(query.FilePath))
                return;

            LoadImageResultEventArgs result = new LoadImageResultEventArgs();
            try
            {
                result.LoadedImage = LoadImage(query.FilePath);
                result.LoadSuccessful = true;
                CurrentImage = result.LoadedImage;
            }
            catch (Exception ex)
            {
                result.LoadSuccessful = false;
                result.LoadErrorMessage = ex.Message;
            }
            if (LoadImageResult != null)
                LoadImageResult(this, result);
        }

        private void RemoveButton_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(MessageText_RemoveImageQuestion) &&
                MessageBox.Show(this, MessageText_RemoveImageQuestion, Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;

            RemoveImageEventArgs args = new RemoveImageEventArgs();
            args.Remove_Picture = true;
            if (RemoveImage != null)
                RemoveImage(this, args);
            if (args.Remove_Picture)
                CurrentImage = null;
        }

        /// <summary>
        /// Reads the file into a bitmap of its own (the file stays unlocked) and applies the size
        /// rules.
        /// </summary>
        private Image LoadImage(string path)
        {
            Bitmap loaded;
            using (FileStream stream = File.OpenRead(path))
            using (Image image = Image.FromStream(stream))
            {
                loaded = new Bitmap(image);
            }
            if (!Use_Predefinied_Ratio || Predefinied_Width <= 0 || Predefinied_Heigth <= 0)
                return loaded;

            double ratioX = (double)Predefinied_Width / loaded.Width;
            double ratioY = (double)Predefinied_Heigth / loaded.Height;
            double ratio = Use_Minimal_Ration ? Math.Min(ratioX, ratioY) : Math.Max(ratioX, ratioY);
            int width = Math.Max(1, (int)Math.Round(loaded.Width * ratio));
            int height = Math.Max(1, (int)Math.Round(loaded.Height * ratio));
            Size target = Use_Minimal_Ration ? new Size(width, height) : new Size(Predefinied_Width, Predefinied_Heigth);

            Bitmap scaled = new Bitmap(target.Width, target.Height);
            using (Graphics g = Graphics.FromImage(scaled))
            {
                g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                g.DrawImage(loaded, (target.Width - width) / 2, (target.Height - height) / 2, width, height);
            }
            loaded.Dispose();
            return scaled;
        }
    }
}
