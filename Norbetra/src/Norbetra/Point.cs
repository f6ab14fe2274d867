using System;

namespace Norbetra {
    /// <summary>
    /// ２次元点、整数型
    /// </summary>
    public struct Point2i {
        public int X;
        public int Y;
    }

    /// <summary>
    /// ２次元点、整数型16ビット
    /// </summary>
    public struct Point2i16 {
        /// <summary>
        /// Each coordinate holds only -32768 to 32767, so a wider int needs a narrowing cast.
        /// </summary>
        public Int16 X;
        public Int16 Y;
    }

    /// <summary>
    /// ３次元点、整数型
    /// </summary>
    public struct Point3i {
        public int X;
        public int Y;
        public int Z;
    }

    /// <summary>
    /// ３次元点、整数型16ビット
    /// </summary>
    public struct Point3i16 {
        /// <summary>
        /// Same 16-bit range as Point2i16.
        /// </summary>
        public Int16 X;
        public Int16 Y;
        public Int16 Z;
    }

    /// <summary>
    /// ３次元点、浮動小数点型
    /// </summary>
    public struct Point3f {
        public float X;
        public float Y;
        public float Z;
    }

}
