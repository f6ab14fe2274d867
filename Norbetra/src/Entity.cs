using System;

namespace Norbetra
{
    /// <summary>
    /// Copies of this struct share the Values array and Styles object, since only their references
    /// are copied.
    /// </summary>
    public struct Entity
    {
        private EntityType Type;
        private float[] Values;
        private EntityStyles Styles;
    }

    /// <summary>
    /// Null3D is 0x80, apart from the 2D codes 0 to 3.
    /// </summary>
    public enum EntityType : byte
    {
        /// <summary>
        /// 描画行為無し（2次元用)
        /// </summary>
        Null2D = 0,
        /// <summary>
        /// TriFaceの線分
        /// </summary>
        TriFaceVertex = 1,
        /// <summary>
        /// Lineの描画開始点
        /// </summary>
        LineVertex = 2,
        /// <summary>
        /// Lineの終端座標
        /// </summary>
        LineVertexEnd = 3,

        /// <summary>
        /// 描画行為無し（3次元用)
        /// </summary>
        Null3D = 0x80
    }



}
