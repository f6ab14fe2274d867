using System.Windows.Forms;

namespace Norbetra
{
    public class FrmWaterList : Form
    {
        public bool ShowEdit(NorbetraBox vNorbetraBox)
        {
            return false;
        }
    }
}
