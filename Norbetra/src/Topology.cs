namespace Norbetra {
    /// <summary>
    /// ノードの位相
    /// </summary>
    public enum Topology : byte {

        /// <summary>
        /// ２次元／３次元ライン形状（リニア）
        /// </summary>
        Line = 0,

        /// <summary>
        /// ３次元ライン形状（放物線）
        /// </summary>
        Line3 = 1,

        /// <summary>
        /// ２次元／３次元面形状（リニア）
        /// </summary>
        Tri3 = 2,

        /// <summary>
        /// ３次元面形状（放物線）
        /// </summary>
        Tri6_3D = 3,

        /// <summary>
        /// ２次元／３次元面形状（リニア）
        /// </summary>
        Quad4 = 4,

        /// <summary>
        /// ３次元面形状（放物線）
        /// </summary>
        Quad8_3D = 5,

        /// <summary>
        /// ３次元四面体 リニア四面体要素
        /// </summary>
        Tetra4_3D = 6,

        /// <summary>
        /// ３次元楔体 リニア楔要素
        /// </summary>
        Wedge6_3D = 7,

        /// <summary>
        /// ３次元六面体 リニア六面体要素
        /// </summary>
        Brick8_3D = 8,

        /// <summary>
        /// 点要素
        /// </summary>
        Point = 9,

        /// <summary>
        /// ３次元四面体 ２次四面体要素
        /// </summary>
        Tetra10_3D = 10,

        /// <summary>
        /// ポリゴン
        /// </summary>
        Polygon = 100,

        /// <summary>
        /// ポリライン
        /// </summary>
        Polyline = 101,

        /// <summary>
        /// ジオメトリ要素　2DARC
        /// </summary>
        GeoArc_2D = 150,

        /// <summary>
        /// ジオメトリ要素　Polygon
        /// </summary>
        GeoPolygon = 151,

        /// <summary>
        /// ジオメトリ要素　Polyline
        /// </summary>
        GeoPolyline = 152,

        /// <summary>
        /// ジオメトリ要素　DiaGrid
        /// </summary>
        GeoDiaGrid = 153,

        /// <summary>
        /// ヌル
        /// </summary>
        Null = 255
    }
}
