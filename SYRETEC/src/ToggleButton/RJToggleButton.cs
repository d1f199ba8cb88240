/*
 * Paints the whole control in OnPaint without calling the base, so the CheckBox glyph is never
 * drawn. Checked alone picks the track colour, the side of the thumb and which label is shown,
 * while clicking still toggles through the inherited CheckBox behaviour.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace SYRETEC.ToggleButton
{
    /// <summary>
    /// A CheckBox drawn as an on/off switch: a rounded track with a round thumb on the right when
    /// checked, on the left when not, and OnText or OffText beside the thumb.
    /// </summary>
    public class RJToggleButton : CheckBox
    {
        [DefaultValue("ON")]
        public string OnText { get; set; } = "ON";

        [DefaultValue("OFF")]
        public string OffText { get; set; } = "OFF";

        public Color OnBackColor { get; set; } = Color.MediumSlateBlue;

        public Color OffBackColor { get; set; } = Color.Gray;

        public Color ToggleColor { get; set; } = Color.WhiteSmoke;

        public RJToggleButton()
        {
            // Keeps the thumb, five pixels shorter than the client height, at a usable size.
            MinimumSize = new Size(45, 22);
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            Graphics g = pevent.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            g.Clear(Parent != null ? Parent.BackColor : BackColor);

            // Minus one keeps the right and bottom edges of the arcs inside the client area.
            int height = ClientSize.Height - 1;
            int width = ClientSize.Width - 1;
            using (GraphicsPath track = new GraphicsPath())
            {
                // Two half circles with a diameter equal to the height, joined by CloseFigure,
                // form the rounded track.
                track.AddArc(0, 0, height, height, 90, 180);
                track.AddArc(width - height, 0, height, height, 270, 180);
                track.CloseFigure();
                using (SolidBrush brush = new SolidBrush(Checked ? OnBackColor : OffBackColor))
                    g.FillPath(brush, track);
            }

            int thumb = height - 4;
            // Inset 2 px. At 45×22: height 21, thumb 17, checked x = 44 − 17 − 2 = 25.
            Rectangle thumbBounds = new Rectangle(Checked ? width - thumb - 2 : 2, 2, thumb, thumb);
            using (SolidBrush brush = new SolidBrush(ToggleColor))
                g.FillEllipse(brush, thumbBounds);

            // The label fills the side of the track that the thumb leaves free.
            Rectangle textBounds = Checked ? new Rectangle(0, 0, width - thumb - 2, height) : new Rectangle(thumb + 2, 0, width - thumb - 2, height);
            TextRenderer.DrawText(g, Checked ? OnText : OffText, Font, textBounds, ToggleColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }
    }
}
