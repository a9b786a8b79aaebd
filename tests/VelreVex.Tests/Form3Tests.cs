using System;
using System.IO;
using VelreVex;
using Xunit;

public class Form3Tests
{
    [Fact]
    public void LoadsFileAndSavesChange()
    {
        string dir = Path.Combine(Path.GetTempPath(), "velrevex-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        try
        {
            File.WriteAllText(Path.Combine(dir, "list.csv"), "a;b\r\n1;2\r\n");
            using (Form3 editor = new Form3("list.csv", dir))
            {
                Assert.Equal("a;b\r\n1;2\r\n", editor.text_box.Text);
                editor.text_box.Text = "a;b\r\n3;4\r\n";
                editor.save_file();
            }
            Assert.Equal("a;b\r\n3;4\r\n", File.ReadAllText(Path.Combine(dir, "list.csv")));
        }
        finally
        {
            Directory.Delete(dir, true);
        }
    }
}
