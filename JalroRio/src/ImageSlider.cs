using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Shows one image of a vertical strip of images (one per wizard step). JumpToImageIndex slides the
/// strip to another image, Step pixels per timer tick.
/// </summary>
internal class ImageSlider : UserControl
{
    private List<Image> images = new List<Image>();
    private Timer slideTimer;
    private int offset;
    private int targetOffset;
    private int currentIndex;

    public ImageSlider()
    {
        Step = 10;
        DoubleBuffered = true;
        slideTimer = new Timer();
        slideTimer.Interval = 15;
        slideTimer.Tick += new EventHandler(SlideTimer_Tick);
    }

    public List<Image> Images
    {
        get { return images; }
    }

    /// <summary>
    /// Pixels the strip moves per timer tick.
    /// </summary>
    public int Step { get; set; }

    /// <summary>
    /// Scales every image to fit the control, keeping its aspect ratio.
    /// </summary>
    public void ResizeAllImages()
    {
        int width = Math.Max(1, ClientSize.Width);
        int height = Math.Max(1, ClientSize.Height);
        for (int i = 0; i < images.Count; i++)
        {
            Image image = images[i];
            if (image == null)
                continue;
            double ratio = Math.Min((double)width / image.Width, (double)height / image.Height);
            Bitmap scaled = new Bitmap(Math.Max(1, (int)(image.Width * ratio)), Math.Max(1, (int)(image.Height * ratio)));
            using (Graphics g = Graphics.FromImage(scaled))
            {
                g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                g.DrawImage(image, 0, 0, scaled.Width, scaled.Height);
            }
            images[i] = scaled;
        }
        Invalidate();
    }

    public void JumpToImageIndex(int index)
    {
        if (index < 0 || index >= images.Count)
            return;
        currentIndex = index;
        targetOffset = index * ClientSize.Height;
        if (Step <= 0 || !Visible)
        {
            offset = targetOffset;
            Invalidate();
            return;
        }
        slideTimer.Start();
    }

    private void SlideTimer_Tick(object sender, EventArgs e)
    {
        int distance = targetOffset - offset;
        if (Math.Abs(distance) <= Step)
        {
            offset = targetOffset;
            slideTimer.Stop();
        }
        else
        {
            offset += Math.Sign(distance) * Step;
        }
        Invalidate();
    }

    protected override void OnPaint(PaintEventArgs e)
    {
        base.OnPaint(e);
        int height = ClientSize.Height;
        if (height <= 0)
            return;
        int first = offset / height;
        for (int i = first; i <= first + 1 && i < images.Count; i++)
        {
            Image image = images[i];
            if (image == null)
                continue;
            int top = i * height - offset + (height - image.Height) / 2;
            e.Graphics.DrawImage(image, (ClientSize.Width - image.Width) / 2, top, image.Width, image.Height);
        }
    }

    protected override void OnResize(EventArgs e)
    {
        base.OnResize(e);
        slideTimer.Stop();
        targetOffset = currentIndex * ClientSize.Height;
        offset = targetOffset;
        Invalidate();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
            slideTimer.Dispose();
        base.Dispose(disposing);
    }
}
