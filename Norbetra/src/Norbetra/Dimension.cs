namespace Norbetra {
    /// <summary>
    /// Unassigned fields default to 0, which is Dim2.
    /// </summary>
    public enum Dimension : byte {
        /// <summary>
        /// 2次元モデル
        /// </summary>
        Dim2,
        /// <summary>
        /// 3次元モデル
        /// </summary>
        Dim3
    }
}
