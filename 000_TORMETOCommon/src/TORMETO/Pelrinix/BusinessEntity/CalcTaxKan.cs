namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 伝票の消費税の税率の内わけ（仕入帳・売上帳の伝票ごとの行）です。
    /// </summary>
    public enum CalcTaxKan
    {
        /// <summary>伝票の明細の税率が一つ</summary>
        Tsuchi = 0,

        /// <summary>伝票の明細に税率がいろいろ（二つ以上）ある</summary>
        TsuchiIroiro = 1,
    }
}
