namespace Norbetra {
    /// <summary>
    /// エディットモードの切り替え
    /// </summary>
    public enum NorbetraEditMode : byte {
        /// <summary>
        /// 編集していない
        /// </summary>
        NotEdit,

        /// <summary>
        /// なげし編集
        /// </summary>
        EditElement,

        /// <summary>
        /// 延訓枠編集
        /// </summary>
        EditEnko,

        /// <summary>
        /// 形状エディター編集
        /// </summary>
        SelectElement
    }
}
