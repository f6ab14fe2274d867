namespace Norbetra {
    /// <summary>
    /// ノードのラベル描画スタイル
    /// </summary>
    public enum NorbetraNodeLabelStyle : byte {

        /// <summary>
        /// 描画しない
        /// </summary>
        Nothing,
        /// <summary>
        /// ノードIDで描画
        /// </summary>
        NodeID
    }
}
