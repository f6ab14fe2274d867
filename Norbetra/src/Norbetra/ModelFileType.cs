namespace Norbetra {
    /// <summary>
    /// Members carry explicit values, so code that casts them to int relies on 10 and 11.
    /// </summary>
    public enum ModelFileType {
        /// <summary>
        /// FEMAPニュートラルファイル
        /// </summary>
        FemapNeutral = 10,

        /// <summary>
        /// EMXのバイナリファイル
        /// </summary>
        NorbetraDatModel = 11
    }
}
