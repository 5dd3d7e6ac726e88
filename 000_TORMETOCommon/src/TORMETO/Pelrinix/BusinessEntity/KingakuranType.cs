namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 明細書の鏡の「当月残高」欄に出す額（差引残高・今回の仕入）です。
    /// </summary>
    public enum KingakuranType
    {
        /// <summary>今回の仕入（税込）</summary>
        KonkaiShire = 0,

        /// <summary>差引残高（前回残高－支払＋仕入）</summary>
        Shiwake = 1,
        // H5100 の名前（別名・別の版の値）
        /// <summary>前回請求額（前回残高）</summary>
        ZenkaiZandaka = 23000,
    }
}
