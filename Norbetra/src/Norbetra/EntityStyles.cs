/*
 * Groups a drawing pen, brush and font, all three null after construction.
 */
using System.Drawing;

namespace Norbetra
{
    public class EntityStyles
    {
        private Pen Pen;
        private Brush Brush;
        private Font Font;
        public EntityStyles(){
            Pen = null;
            Brush = null;
            Font = null;
        }

    }

}
