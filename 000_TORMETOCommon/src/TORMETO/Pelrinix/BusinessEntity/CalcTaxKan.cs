namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 伝票の消費税の計算（仕入帳・売上帳の伝票ごとの行）：外税（税抜の金額に税を足す）か、それ以外（税なし・内税）か。
    /// </summary>
    public enum CalcTaxKan
    {
        /// <summary>税なし・内税の伝票</summary>
        Tsuchi = 0,

        /// <summary>外税の伝票（税抜の金額に税を足す）</summary>
        TsuchiIroiro = 1,

        // H7600 の名前（別名・別の版の値）：外税の伝票
        Excluded = TsuchiIroiro,
        // S5100 の名前（別名・別の版の値）
        /// <summary>消費税を総額（請求書の一括）で計算する</summary>
        総額請求一括 = 8000,
        /// <summary>消費税を総額（取引先ごとの個別）で計算する</summary>
        総額請求個別 = 8001,
        // S5200 の名前（別名・別の版の値）
        TuuKingakuTugouchi = 総額請求一括, MeisaiTugouchi = 総額請求個別,
    }
}
