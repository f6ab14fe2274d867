namespace Norbetra {
    /// <summary>
    /// エレメントラベルスタイル
    /// </summary>
    public enum NorbetraElementLabelStyle : byte {
        /// <summary>
        /// 描画しない
        /// </summary>
        Nothing,

        /// <summary>
        /// 要素IDで描画
        /// </summary>
        ElemID,

        /// <summary>
        /// プロパティIDで描画
        /// </summary>
        PropID,

        /// <summary>
        /// 要素の中心に描画
        /// </summary>
        Center
    }
}
