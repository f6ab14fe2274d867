namespace Norbetra
{
    /// <summary>
    /// 図形編集中のページ
    /// </summary>
    public class PageEditElem : PageBase
    {
        private NorbetraBox m_NorbetraBox;

        public int ID { get; set; }

        public void SetNorbetraBox(NorbetraBox vNorbetraBox)
        {
            m_NorbetraBox = vNorbetraBox;
        }
    }
}
