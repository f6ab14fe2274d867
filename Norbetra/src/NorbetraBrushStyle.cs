namespace Norbetra {
    /// <summary>
    /// ペイント色の定義
    /// </summary>
    public enum NorbetraBrushStyle : byte {

        /// <summary>
        /// 通常色描画
        /// </summary>
        NormalBlack = 0,

        /// <summary>
        /// プロパティカラー色で描画
        /// </summary>
        PropertyColor = 10,

        /// <summary>
        /// 塗りつぶさない
        /// </summary>
        NoBrush = 1,

        /// <summary>
        /// 縦線で描画
        /// </summary>
        Vertical = 2
    }
}
