using System;
using System.Windows.Forms;

public class ClosePageArgs : EventArgs {

    private bool m_Result;
    private object m_ReturnVal;

    public ClosePageArgs(bool vResult, object v_ReturnVal) {
        m_Result = vResult;
        m_ReturnVal = v_ReturnVal;
    }

    public bool Result { get { return m_Result; } }
    public object ReturnVal { get { return m_ReturnVal; } }
}
