/*
 * Label that centres its text, defaults AutoSize to false, and draws a one-pixel border in a
 * colour derived from BackColor by stDraw.AdjColorHsb before the normal label painting runs.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Norbetra
{
    /// <summary>
    /// 枠のついたラベル
    /// </summary>
    public class RichLabel : System.Windows.Forms.Label
    {
        public RichLabel()
        {
            //フォームデザイナでコントロールを追加するとき、Visual C#では InitializeComponent の外で行おうとするので、
            //コンストラクタにコードを追加する
            this.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.AutoSize = false;
        }

        private void InitializeComponent()
        {
        }

        /// <summary>
        /// Re-declares AutoSize only so that DefaultValue(false) matches the constructor, which
        /// keeps the designer from treating false as a changed value.
        /// </summary>
        [System.ComponentModel.DefaultValue(false)]
        public new bool AutoSize
        {
            get { return base.AutoSize; }
            set { base.AutoSize = value; }
        }

        protected override void OnPaint(System.Windows.Forms.PaintEventArgs pe)
        {
            System.Drawing.Graphics g = pe.Graphics;//描画するGraphics

            int Size_Width;
            int Size_Height;
            int InSetX;
            Pen Pen;

            Size Size = ClientSize;
            Size_Width = Size.Width;
            Size_Height = ClientSize.Height;

            // InSetX = 1 shortens each edge by one pixel at both ends, so the corner pixels stay
            // unpainted. Example: at width 100, the top line runs from x = 1 to 98 and the right
            // edge sits at x = 99.
            InSetX = 1;

            Color Black = stDraw.AdjColorHsb(BackColor, 0, 0, -0.2F);
            Pen = new Pen(Black, 1);

            g.DrawLine(Pen, InSetX, 0, Size_Width - InSetX - 1, 0);
            g.DrawLine(Pen, 0, InSetX, 0, Size_Height - InSetX - 1);
            g.DrawLine(Pen, Size_Width - 1, InSetX, Size_Width - 1, Size_Height - InSetX - 1);
            g.DrawLine(Pen, InSetX, Size_Height - 1, Size_Width - InSetX - 1, Size_Height - 1);
            Pen.Dispose();
            // The border is drawn before base.OnPaint, so the label's text is painted over it.
            base.OnPaint(pe);
        }
    }
}
