namespace TORMETO.BaseFramework
{
    /// <summary>
    /// 暦の表示方式です。
    /// </summary>
    public enum KoyomiMode
    {
        Seireki = 0,
        Wareki = 1,
        /// <summary>他システムの暦（日付範囲を Biyodomari 形式で表示）</summary>
        B1B2 = 2,
        Drop = Seireki,
        SEIREKI = Seireki,
        WAREKI = Wareki,
        // 他の版の名前
        Kanji = Wareki,
        // 他の版の名前 (N310/N810)
        SeirekiMode = Seireki, Japanese = Wareki, JPN = Wareki,
        // 別の版の名前（A210）
        Kaikei = 3,
        // AI40 の名前（別名・別の版の値）
        Koki = Wareki,
        // N210 の名前（別名・別の版の値）
        Gengou = Wareki, None = Seireki,
        // A280 の名前（別名・別の版の値）
        西暦 = Seireki,
        // A250 の名前（別名・別の版の値）
        WareKi = Wareki,
        // A270 の名前（別名・別の版の値）
        BS = Wareki,
    }
}
