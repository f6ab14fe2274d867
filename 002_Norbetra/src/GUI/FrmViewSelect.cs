using System.Windows.Forms;

namespace Norbetra
{
    public class FrmViewSelect : Form
    {
        public bool ShowSetting(NorbetraData vData, Form vOwnerForm)
        {
            return false;
        }
    }
}
