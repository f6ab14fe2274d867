using System.Windows.Forms;

namespace Norbetra
{
    public class FrmMaterialEdit : Form
    {
        public bool ShowEdit(NorbetraBox vNorbetraBox)
        {
            return false;
        }
    }
}
