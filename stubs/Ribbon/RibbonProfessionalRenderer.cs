// Stand-in for the Windows Forms ribbon control library (namespace System.Windows.Forms), which no
// package registry serves: only the members MainRibbonForm uses, drawn plainly.
using System.Drawing;
using System.Drawing.Imaging;

namespace System.Windows.Forms
{
    /// <summary>
    /// Draws the ribbon with flat fills and lines in the colours of its ColorTable. Disabled
    /// parts are drawn faded.
    /// </summary>
    public class RibbonProfessionalRenderer : RibbonRenderer
    {
        public RibbonProfessionalRenderer()
        {
            ColorTable = new RibbonProfesionalRendererColorTable();
        }

        public RibbonProfesionalRendererColorTable ColorTable { get; set; }

        internal override void DrawRibbon(Graphics g, Ribbon ribbon, object hot)
        {
            bool enabled = ribbon.Enabled;
            g.Clear(ribbon.BackColor);

            using (SolidBrush orbBrush = new SolidBrush(ColorTable.OrbBackground))
            {
                g.FillEllipse(orbBrush, ribbon.OrbBounds);
            }
            if (ribbon.OrbImage != null)
            {
                Rectangle orb = ribbon.OrbBounds;
                DrawImage(g, ribbon.OrbImage, new Rectangle(orb.Left + (orb.Width - orb.Height) / 2, orb.Top, orb.Height, orb.Height), enabled);
            }
            foreach (RibbonItem item in ribbon.QuickAcessToolbar.Items)
            {
                DrawItem(g, ribbon, item, RibbonElementSizeMode.Compact, enabled && item.Enabled, hot == item);
            }

            int lineY = Ribbon.PanelTop;
            using (Pen border = new Pen(ColorTable.TabBorder))
            {
                g.DrawLine(border, 0, lineY, ribbon.Width, lineY);
                foreach (RibbonTab tab in ribbon.Tabs)
                {
                    Rectangle r = tab.Bounds;
                    if (tab == ribbon.ActiveTab)
                    {
                        using (SolidBrush brush = new SolidBrush(ColorTable.TabActive))
                        {
                            g.FillRectangle(brush, r.Left, r.Top, r.Width, r.Height + 1);
                        }
                        g.DrawLines(border, new Point[] { new Point(r.Left, r.Bottom), new Point(r.Left, r.Top), new Point(r.Right, r.Top), new Point(r.Right, r.Bottom) });
                    }
                    else if (hot == tab)
                    {
                        using (SolidBrush brush = new SolidBrush(ColorTable.ButtonSelected))
                        {
                            g.FillRectangle(brush, r);
                        }
                    }
                    DrawText(g, tab.Text, ribbon.Font, r, enabled, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
                }
            }
            if (ribbon.ActiveTab == null || ribbon.Minimized)
            {
                return;
            }

            foreach (RibbonPanel panel in ribbon.ActiveTab.Panels)
            {
                bool panelEnabled = enabled && panel.Enabled;
                Rectangle r = panel.Bounds;
                Rectangle caption = new Rectangle(r.Left, r.Bottom - Ribbon.CaptionHeight, r.Width, Ribbon.CaptionHeight);
                using (SolidBrush back = new SolidBrush(ColorTable.PanelBackground))
                using (SolidBrush captionBack = new SolidBrush(ColorTable.PanelCaption))
                using (Pen border = new Pen(ColorTable.PanelBorder))
                {
                    g.FillRectangle(back, r);
                    g.FillRectangle(captionBack, caption);
                    g.DrawRectangle(border, r);
                    if (panel.ButtonMoreVisible)
                    {
                        Rectangle more = new Rectangle(caption.Right - 11, caption.Bottom - 11, 8, 8);
                        g.DrawRectangle(panel.ButtonMoreEnabled && panelEnabled ? Pens.DimGray : border, more);
                    }
                }
                DrawText(g, panel.Text, ribbon.Font, caption, panelEnabled, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis);
                foreach (RibbonItem item in panel.Items)
                {
                    DrawItem(g, ribbon, item, item.SizeMode, panelEnabled && item.Enabled, panelEnabled && hot == item);
                }
            }
        }

        /// <summary>
        /// A large item shows its large image above its text, a medium one its small image left of
        /// its text, a compact one only its small image; drop-down buttons get an arrow.
        /// </summary>
        private void DrawItem(Graphics g, Ribbon ribbon, RibbonItem item, RibbonElementSizeMode size, bool enabled, bool hot)
        {
            Rectangle r = item.Bounds;
            if (item is RibbonSeparator)
            {
                using (Pen pen = new Pen(ColorTable.PanelBorder))
                {
                    int x = r.Left + r.Width / 2;
                    g.DrawLine(pen, x, r.Top + 2, x, r.Bottom - 2);
                }
                return;
            }
            if (hot && enabled)
            {
                using (SolidBrush brush = new SolidBrush(ColorTable.ButtonSelected))
                {
                    g.FillRectangle(brush, r);
                }
                g.DrawRectangle(Pens.SteelBlue, r.Left, r.Top, r.Width - 1, r.Height - 1);
            }
            RibbonButton button = item as RibbonButton;
            Image small = button != null && button.SmallImage != null ? button.SmallImage : item.Image;
            bool dropDown = Ribbon.IsDropDown(item);
            if (size == RibbonElementSizeMode.Large)
            {
                Image large = item.Image != null ? item.Image : small;
                if (large != null)
                {
                    DrawImage(g, large, new Rectangle(r.Left + (r.Width - 32) / 2, r.Top + 3, 32, 32), enabled);
                }
                int textBottom = dropDown ? r.Bottom - 12 : r.Bottom - 2;
                DrawText(g, item.Text, ribbon.Font, Rectangle.FromLTRB(r.Left + 2, r.Top + 37, r.Right - 2, textBottom), enabled, TextFormatFlags.HorizontalCenter | TextFormatFlags.WordBreak | TextFormatFlags.EndEllipsis);
                if (dropDown)
                {
                    DrawArrow(g, button, new Point(r.Left + r.Width / 2, r.Bottom - 7), enabled);
                }
                return;
            }
            if (small != null)
            {
                DrawImage(g, small, new Rectangle(r.Left + 4, r.Top + (r.Height - 16) / 2, 16, 16), enabled);
            }
            if (size != RibbonElementSizeMode.Compact)
            {
                DrawText(g, item.Text, ribbon.Font, Rectangle.FromLTRB(r.Left + 24, r.Top, r.Right - (dropDown ? 12 : 0), r.Bottom), enabled, TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis);
            }
            if (dropDown)
            {
                DrawArrow(g, button, new Point(r.Right - 7, r.Top + r.Height / 2), enabled);
            }
        }

        private void DrawText(Graphics g, string text, Font font, Rectangle r, bool enabled, TextFormatFlags flags)
        {
            if (!string.IsNullOrEmpty(text))
            {
                TextRenderer.DrawText(g, text, font, r, enabled ? ColorTable.Text : SystemColors.GrayText, flags);
            }
        }

        private static void DrawImage(Graphics g, Image image, Rectangle r, bool enabled)
        {
            if (enabled)
            {
                g.DrawImage(image, r);
                return;
            }
            ColorMatrix faded = new ColorMatrix();
            faded.Matrix33 = 0.35f;
            using (ImageAttributes attributes = new ImageAttributes())
            {
                attributes.SetColorMatrix(faded);
                g.DrawImage(image, r, 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, attributes);
            }
        }

        private static void DrawArrow(Graphics g, RibbonButton button, Point c, bool enabled)
        {
            int w = Math.Max(1, button.DropDownArrowSize.Width / 2 + 1);
            int h = Math.Max(1, button.DropDownArrowSize.Height);
            Point[] points = button.DropDownArrowDirection == RibbonArrowDirection.Left
                ? new Point[] { new Point(c.X + h / 2, c.Y - w), new Point(c.X + h / 2, c.Y + w), new Point(c.X - h / 2 - 1, c.Y) }
                : new Point[] { new Point(c.X - w, c.Y - h / 2), new Point(c.X + w, c.Y - h / 2), new Point(c.X, c.Y + h / 2 + 1) };
            g.FillPolygon(enabled ? Brushes.Black : SystemBrushes.GrayText, points);
        }
    }
}
