namespace TORMETO.Pelrinix.OutputStatement
{
    /// <summary>
    /// 伝票・領収書の出力の結果です。
    /// </summary>
    public enum OutputStatementResult
    {
        /// <summary>出力した</summary>
        OKForm = 0,
        /// <summary>出力をやめた（ファイルの選択や印刷設定の取り消し）</summary>
        Canceled = 1,
        /// <summary>出力するデータがなかった</summary>
        NoData = 2,
        /// <summary>出力でエラーになった（メッセージは表示済み）</summary>
        Error = 3,
    }
}
