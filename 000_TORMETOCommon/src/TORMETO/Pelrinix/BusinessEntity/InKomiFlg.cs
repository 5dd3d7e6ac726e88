namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 金額を税込・税抜のどちらで出すか（出力設定のラジオボタンの並び順）です。
    /// </summary>
    public enum InKomiFlg
    {
        /// <summary>税抜</summary>
        ZeiNuki = 0,
        /// <summary>税抜（売上行列表での呼び名）</summary>
        KomiNashi = ZeiNuki,

        /// <summary>税込</summary>
        ZeiKomi = 1,
        Komi = ZeiKomi,
        InKomi = ZeiKomi,
        含む = ZeiKomi,
        /// <summary>税込（売上行列表での呼び名）</summary>
        KomiAri = ZeiKomi,
        /// <summary>税込（売上集計表 H4B00 での呼び名）</summary>
        ZEIKOMI = ZeiKomi, OnOff = ZeiKomi, SotoInkomi = ZeiKomi,

        // S4C00 の名前（別名・別の版の値）
        INKOMI = ZeiKomi, 税込 = ZeiKomi,

        // S4D00 の名前（別名・別の版の値）
        INKOMI_NOT = ZeiNuki,
        Komu = ZeiKomi,
    }
}
