/*
 * Draws a button with rounded corners whose fill and text colours follow the mouse. The mouse
 * overrides move a private state between Enter, Hover and Press, and each change goes through
 * SetState, which invalidates the control. OnPaint then picks the colour pair for the current
 * state, fills a rounded path over the parent's back colour and draws the text centred on top.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace customControls.Controls
{
    /// <summary>
    /// 圆角按钮：按鼠标状态（进入、悬停、按下）使用不同的背景色和前景色
    /// </summary>
    public class RoundButton : Button
    {
        private enum ButtonState { Enter, Hover, Press }
        /// <summary>
        /// Enter is the resting look: the button starts in it and goes back to it on mouse leave or
        /// on a release outside the button.
        /// </summary>
        private ButtonState state = ButtonState.Enter;

        public int Radius { get; set; } = 8;
        public Color EnterBackColor { get; set; } = SystemColors.Control;
        public Color EnterForeColor { get; set; } = SystemColors.ControlText;
        public Color HoverBackColor { get; set; } = SystemColors.ControlLight;
        public Color HoverForeColor { get; set; } = SystemColors.ControlText;
        public Color PressBackColor { get; set; } = SystemColors.ControlDark;
        public Color PressForeColor { get; set; } = SystemColors.ControlText;

        private void SetState(ButtonState value)
        {
            state = value;
            // Invalidate queues a repaint so OnPaint draws the new state's colours; without it the
            // look would change only at the next unrelated repaint.
            Invalidate();
        }

        protected override void OnMouseEnter(System.EventArgs e)
        {
            base.OnMouseEnter(e);
            SetState(ButtonState.Hover);
        }

        protected override void OnMouseLeave(System.EventArgs e)
        {
            base.OnMouseLeave(e);
            SetState(ButtonState.Enter);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            SetState(ButtonState.Press);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // A release inside the client area returns to Hover because the pointer is still over
            // the button; a release after dragging off it returns to Enter.
            SetState(ClientRectangle.Contains(e.Location) ? ButtonState.Hover : ButtonState.Enter);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Color back = state == ButtonState.Press ? PressBackColor : state == ButtonState.Hover ? HoverBackColor : EnterBackColor;
            Color fore = state == ButtonState.Press ? PressForeColor : state == ButtonState.Hover ? HoverForeColor : EnterForeColor;
            // The corner diameter is twice Radius, capped by the shorter side and kept at least 1:
            // Radius 8 on 100x30 gives 16, Radius 20 on 100x30 gives 30 so the short ends become
            // half circles, and Radius 0 gives 1.
            int d = System.Math.Max(1, System.Math.Min(Radius * 2, System.Math.Min(Width, Height)));
            using (GraphicsPath path = new GraphicsPath())
            {
                // The four arcs run clockwise from the top-left corner, each sweeping 90 degrees
                // from 180, 270, 0 and 90; the minus 1 keeps the right and bottom arcs inside the
                // last pixel column and row.
                path.AddArc(0, 0, d, d, 180, 90);
                path.AddArc(Width - d - 1, 0, d, d, 270, 90);
                path.AddArc(Width - d - 1, Height - d - 1, d, d, 0, 90);
                path.AddArc(0, Height - d - 1, d, d, 90, 90);
                path.CloseFigure();
                e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
                // Clearing with the parent's back colour makes the area outside the rounded path
                // look like the surface behind the button.
                e.Graphics.Clear(Parent != null ? Parent.BackColor : SystemColors.Control);
                using (Brush brush = new SolidBrush(back))
                {
                    e.Graphics.FillPath(brush, path);
                }
            }
            // The text is drawn after the fill so it stays visible, centred in the whole client
            // area.
            TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, fore, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }
    }
}
