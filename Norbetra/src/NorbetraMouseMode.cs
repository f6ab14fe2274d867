namespace Norbetra {
    /// <summary>
    /// Free is 0, so a default-initialised field starts in Free mode.
    /// </summary>
    public enum NorbetraMouseMode : byte {
        /// <summary>
        /// マウス動作によって動作が異なる。
        /// </summary>
        Free = 0,

        /// <summary>
        /// マウスを移動したら原点移動
        /// </summary>
        Grab = 1,

        /// <summary>
        /// マウスを移動したら拡大縮小
        /// </summary>
        Zoom = 2
    };
}
