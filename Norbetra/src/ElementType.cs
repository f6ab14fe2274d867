namespace Norbetra {
    /// <summary>
    /// 要素タイプ
    /// </summary>
    public enum ElementType : byte {

        /// <summary>
        /// 点要素
        /// </summary>
        Point = 0,

        /// <summary>
        /// ライン要素
        /// </summary>
        Line = 1,

        /// <summary>
        /// 面要素
        /// </summary>
        Plane = 2,

        /// <summary>
        /// ３次元ソリッド
        /// </summary>
        Solid_3D = 50,

        /// <summary>
        /// ポリゴン
        /// </summary>
        Polygon = 100,

        /// <summary>
        /// ポリライン要素
        /// </summary>
        Polyline = 101,

        /// <summary>
        /// 円弧
        /// </summary>
        GeoArc_2D = 150,

        /// <summary>
        /// ジオメトリポリゴン
        /// </summary>
        GeoPolygon = 151,

        /// <summary>
        /// ジオメトリポリライン
        /// </summary>
        GeoPolyline = 152,

        /// <summary>
        /// ジオメトリグリッド
        /// </summary>
        GeoDiaGrid = 153,

        /// <summary>
        /// ヌル
        /// </summary>
        Null = 255
    }
}
