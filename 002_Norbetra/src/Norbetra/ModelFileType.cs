namespace Norbetra {
    public enum ModelFileType {
        /// <summary>
        /// FEMAPニュートラルファイル
        /// </summary>
        FemapNuetral = 10,

        /// <summary>
        /// EMXのバイナリファイル
        /// </summary>
        NorbetraDatModel = 11
    }
}
