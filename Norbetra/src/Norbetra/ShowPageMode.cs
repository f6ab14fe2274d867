/// <summary>
/// 画面表示モード
/// </summary>
public enum ShowPageMode : int
{
    /// <summary>
    /// 通常画面モード
    /// </summary>
    NormalMode = 0,

    /// <summary>
    /// 環境影響表示モード
    /// </summary>
    EcoMode = 1,

    /// <summary>
    /// 代替案評価モード
    /// </summary>
    ReplaceMode = 2
}
