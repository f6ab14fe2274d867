namespace Norbetra
{
    /// <summary>
    /// 図形選択中のページ
    /// </summary>
    public class PageSelectElem : PageBase
    {
        private NorbetraBox m_NorbetraBox;

        public void SetNorbetraBox(NorbetraBox vNorbetraBox)
        {
            m_NorbetraBox = vNorbetraBox;
        }
    }
}
