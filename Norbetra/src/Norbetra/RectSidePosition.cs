namespace Norbetra {
    /// <summary>
    /// These are plain codes, not bit flags: LeftBottom is 3, the same as LeftTop | RightTop.
    /// </summary>
    public enum RectSidePosition : byte {
        /// <summary>
        /// 指定なし
        /// </summary>
        Free = 0x00,

        /// <summary>
        /// 左 + 上
        /// </summary>
        LeftTop = 0x01,

        /// <summary>
        /// 右 + 上
        /// </summary>
        RightTop = 0x02,

        /// <summary>
        /// 左 + 下
        /// </summary>
        LeftBottom = 0x03,

        /// <summary>
        /// 右 + 下
        /// </summary>
        RightBottom = 0x04
    }
}
