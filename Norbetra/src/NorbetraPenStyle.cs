namespace Norbetra {
    /// <summary>
    /// ペン色の定義
    /// </summary>
    public enum NorbetraPenStyle : byte {
        /// <summary>
        /// 通常色
        /// </summary>
        Normal = 0
    }
}
