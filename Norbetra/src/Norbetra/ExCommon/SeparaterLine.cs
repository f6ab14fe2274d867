/*
 * Draws a two-pixel etched divider through the middle of the control: a dark line and a light line
 * beside it. The divider is horizontal by default and vertical when Orientation says so, and
 * changing Orientation repaints it.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Norbetra.ExCommon
{
    /// <summary>
    /// 区切り線（コントロールの中央に縦または横の線を引く）
    /// </summary>
    public class SeparaterLine : Control
    {
        private Orientation m_Orientation = Orientation.Horizontal;

        public SeparaterLine()
        {
            // Without this, a resize would repaint only the newly exposed area and leave the line
            // at its old midpoint.
            ResizeRedraw = true;
        }

        public Orientation Orientation
        {
            get { return m_Orientation; }
            set { m_Orientation = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (m_Orientation == Orientation.Horizontal)
            {
                // For a height of 9, y is 4, so the dark line is on row 4 and the light one on row
                // 5.
                int y = Height / 2;
                e.Graphics.DrawLine(SystemPens.ControlDark, 0, y, Width, y);
                e.Graphics.DrawLine(SystemPens.ControlLightLight, 0, y + 1, Width, y + 1);
            }
            else
            {
                int x = Width / 2;
                e.Graphics.DrawLine(SystemPens.ControlDark, x, 0, x, Height);
                e.Graphics.DrawLine(SystemPens.ControlLightLight, x + 1, 0, x + 1, Height);
            }
        }
    }
}
