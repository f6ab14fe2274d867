using System.Windows.Forms;

namespace Norbetra
{
    public class FrmStableSetting : Form
    {
        public bool ShowEdit(NorbetraBox vNorbetraBox)
        {
            return false;
        }
    }
}
