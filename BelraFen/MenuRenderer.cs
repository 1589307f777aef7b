/*
 * ToolStrip renderers that switch to custom drawing when the system Window color is exactly black
 * (0,0,0) and otherwise leave drawing to ToolStripProfessionalRenderer. In that black scheme they
 * draw check marks from resource images, fill buttons black and set menu text colors so the text
 * stays readable on the highlight. The toolbar background is always a horizontal gradient,
 * whatever the scheme.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace BelraFen
{
    public class CustomMenuRenderer : ToolStripProfessionalRenderer
    {
        /// <summary>
        /// In the black scheme the check is drawn at offset (5,3), using the checkinv image for
        /// selected items and the check image for the rest.
        /// </summary>
        protected override void OnRenderItemCheck(ToolStripItemImageRenderEventArgs e)
        {
            if (SystemColors.Window.R == 0 && SystemColors.Window.G == 0 && SystemColors.Window.B == 0)
            {
                if (!e.Item.Selected)
                {
                    e.Graphics.DrawImage(BelraFen.Properties.Resources.check, new Point(5, 3));
                }
                else
                {
                    e.Graphics.DrawImage(BelraFen.Properties.Resources.checkinv, new Point(5, 3));
                }
            }
            else
            {
                base.OnRenderItemCheck(e);
            }
        }

        /// <summary>
        /// Only the color is chosen here; base still draws the text. The two scheme tests are
        /// independent, so if the Window color is black and the Control color is white, the second
        /// test sets the final color.
        /// </summary>
        protected override void OnRenderItemText(ToolStripItemTextRenderEventArgs e)
        {
            if (e.Item is ToolStripMenuItem)
            {
                if (SystemColors.Window.R == 0 && SystemColors.Window.G == 0 && SystemColors.Window.B == 0)
                {
                    if (e.Item.Selected && e.Item.IsOnDropDown)
                        e.TextColor = Color.FromArgb(0, 0, 0);
                    else
                        e.TextColor = Color.FromArgb(255, 255, 255);
                }
                if (SystemColors.Control.R == 255 && SystemColors.Control.G == 255 && SystemColors.Control.B == 255)
                {
                    if (e.Item.Selected && e.Item.IsOnDropDown)
                        e.TextColor = Color.FromArgb(255, 255, 255);
                    else
                        e.TextColor = Color.FromArgb(0, 0, 0);
                }
            }
            base.OnRenderItemText(e);
        }
    }

    public class CustomToolbarRenderer : ToolStripProfessionalRenderer
    {
        /// <summary>
        /// Replaces the base background on every toolbar with a gradient between the color table's
        /// MenuStrip begin and end colors.
        /// </summary>
        protected override void OnRenderToolStripBackground(ToolStripRenderEventArgs e)
        {
            using (var brush = new LinearGradientBrush(e.AffectedBounds,
                    ColorTable.MenuStripGradientBegin, ColorTable.MenuStripGradientEnd, LinearGradientMode.Horizontal))
            {
                e.Graphics.FillRectangle(brush, e.AffectedBounds);
            }
        }

        /// <summary>
        /// In the black scheme, unselected buttons get a black fill, and checked ToolStripButtons
        /// add a 1 px silver outline. Selected buttons keep the base hover drawing.
        /// </summary>
        protected override void OnRenderButtonBackground(ToolStripItemRenderEventArgs e)
        {
            if (SystemColors.Window.R == 0 && SystemColors.Window.G == 0 && SystemColors.Window.B == 0)
            {
                if (e.Item.Selected == false)
                {
                    Rectangle bounds = new Rectangle(Point.Empty, e.Item.Size);
                    using (SolidBrush brush = new SolidBrush(Color.Black))
                    {
                        e.Graphics.FillRectangle(brush, bounds);
                    }
                    if ((e.Item is ToolStripButton) && (e.Item as ToolStripButton).Checked)
                    {
                        Pen p = new Pen(Color.Silver, 1.0f);
                        // Width and height are reduced by 1 so the outline stays inside the item's
                        // bounds.
                        e.Graphics.DrawRectangle(p, bounds.Top, bounds.Left, bounds.Width - 1, bounds.Height - 1);
                        p.Dispose();
                    }
                }
                else
                {
                    base.OnRenderButtonBackground(e);
                }
            }
            else
            {
                base.OnRenderButtonBackground(e);
            }
        }

        /// <summary>
        /// In the black scheme, split buttons are filled black, or with the system Highlight color
        /// when selected or placed on a dropdown.
        /// </summary>
        protected override void OnRenderSplitButtonBackground(ToolStripItemRenderEventArgs e)
        {
            if (SystemColors.Window.R == 0 && SystemColors.Window.G == 0 && SystemColors.Window.B == 0)
            {
                Rectangle bounds = new Rectangle(Point.Empty, e.Item.Size);
                Color start = Color.FromArgb(0, 0, 0);
                if (e.Item.Selected || e.Item.IsOnDropDown)
                {
                    start = SystemColors.Highlight;
                }
                using (SolidBrush brush = new SolidBrush(start))
                {
                    e.Graphics.FillRectangle(brush, bounds);
                }
            }
            else
            {
                base.OnRenderSplitButtonBackground(e);
            }
        }

        /// <summary>
        /// Same check-mark drawing as CustomMenuRenderer, for checked toolbar items.
        /// </summary>
        protected override void OnRenderItemCheck(ToolStripItemImageRenderEventArgs e)
        {
            if (SystemColors.Window.R == 0 && SystemColors.Window.G == 0 && SystemColors.Window.B == 0)
            {
                if (!e.Item.Selected)
                {
                    e.Graphics.DrawImage(BelraFen.Properties.Resources.check, new Point(5, 3));
                }
                else
                {
                    e.Graphics.DrawImage(BelraFen.Properties.Resources.checkinv, new Point(5, 3));
                }
            }
            else
            {
                base.OnRenderItemCheck(e);
            }

        }
    }
}
