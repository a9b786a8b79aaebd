using System;
using System.IO;
using System.Reflection;
using System.Threading;
using VelreVex;
using Xunit;

public class CopyFormTests : IDisposable
{
    private readonly string dir = Path.Combine(Path.GetTempPath(), "velrevex-" + Guid.NewGuid().ToString("N"));

    public CopyFormTests()
    {
        Directory.CreateDirectory(dir);
    }

    public void Dispose()
    {
        Directory.Delete(dir, true);
    }

    // Waits until the worker has released the target and its length stops changing.
    private static long WaitForSettledLength(string path)
    {
        long last = -1;
        for (int i = 0; i < 200; i++)
        {
            Thread.Sleep(100);
            try
            {
                using (FileStream s = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.None))
                {
                    if (s.Length == last)
                        return last;
                    last = s.Length;
                }
            }
            catch (IOException)
            {
            }
        }
        return last;
    }

    [Fact]
    public void CopiesFileByteForByte()
    {
        string source = Path.Combine(dir, "source.bin");
        string target = Path.Combine(dir, "target.bin");
        byte[] data = new byte[1024 * 250 + 17];
        new Random(7).NextBytes(data);
        File.WriteAllBytes(source, data);

        using (new copy_form(source, target))
        {
            WaitForSettledLength(target);
        }

        Assert.Equal(data, File.ReadAllBytes(target));
    }

    [Fact]
    public void RefusesExistingTargetAndLeavesIt()
    {
        string source = Path.Combine(dir, "source.txt");
        string target = Path.Combine(dir, "target.txt");
        File.WriteAllText(source, "new content");
        File.WriteAllText(target, "keep");

        using (new copy_form(source, target))
        {
            Thread.Sleep(1000);
        }

        Assert.Equal("keep", File.ReadAllText(target));
    }

    [Fact]
    public void CancelledCopyStops()
    {
        string source = Path.Combine(dir, "large.bin");
        string target = Path.Combine(dir, "large-copy.bin");
        long size = 1L << 31;
        using (FileStream s = new FileStream(source, FileMode.CreateNew))
        {
            s.SetLength(size);
        }

        using (copy_form form = new copy_form(source, target))
        {
            typeof(copy_form).GetMethod("cancel_button_Click", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(form, new object[] { null, EventArgs.Empty });
            Assert.True(WaitForSettledLength(target) < size);
        }
    }
}
