/*
 * Enumerations that tag data object IDs, map model and face element kinds onto Norbetra
 * ElementType values, and record the window state saved to the ini.
 */
using Norbetra;

namespace Gallerex
{
    /// <summary>
    /// データのオブジェクトID
    /// </summary>
    enum DataObjectKind
    {
        Model1 = 1,     // 読み込んだメッシュ
        Model2 = 2      // ブロックモデル
    }

    enum ModelElemType
    {
        Polyline = ElementType.GeoPolyline,
        DiaGrid = ElementType.GeoDiaGrid
    }

    enum FaceElemType
    {
        Face4 = ElementType.Polygon
    }

    /// <summary>
    /// ini に保存するウィンドウの状態
    /// </summary>
    enum WinState
    {
        Normal = 0,
        Maximized = 1
    }
}
