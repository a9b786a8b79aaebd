using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace VelreVex
{
    /// <summary>
    /// Editor window: shows the named file of a folder as text, lets the user change it and
    /// saves it back.
    /// </summary>
    public class Form3 : Form
    {
        internal TextBox text_box;
        private Button save_button;
        private string file_path;
        private Encoding file_encoding;

        public Form3(string itemName, string folderPath)
        {
            file_path = Path.Combine(folderPath, itemName);
            text_box = new TextBox();
            text_box.Multiline = true;
            text_box.ScrollBars = ScrollBars.Both;
            text_box.WordWrap = false;
            text_box.Dock = DockStyle.Fill;
            save_button = new Button();
            save_button.Text = "Speichern";
            save_button.Dock = DockStyle.Bottom;
            save_button.Click += new EventHandler(save_button_Click);
            Controls.Add(text_box);
            Controls.Add(save_button);
            ClientSize = new System.Drawing.Size(640, 480);
            Text = itemName;
            // The file's own encoding is kept for saving.
            using (StreamReader reader = new StreamReader(file_path, Encoding.Default, true))
            {
                text_box.Text = reader.ReadToEnd();
                file_encoding = reader.CurrentEncoding;
            }
        }

        private void save_button_Click(object sender, EventArgs e)
        {
            try
            {
                save_file();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Fehler beim Speichern: " + ex.Message);
            }
        }

        internal void save_file()
        {
            File.WriteAllText(file_path, text_box.Text, file_encoding);
        }
    }
}
