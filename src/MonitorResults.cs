namespace NorriDex
{
    /// <summary>
    /// An unset field defaults to INITIAL, whose value is zero.
    /// </summary>
    public enum MonitorResults
    {
        INITIAL,
        SUCCESS,    // 成功
        FAIL,       // 失敗
        ILLEGAL,    // 設定値検定エラー
        IGNORE,     // 無視されました
    }
}
