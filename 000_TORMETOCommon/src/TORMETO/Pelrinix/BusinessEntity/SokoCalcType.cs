namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 倉庫集計区分です（条件画面の選択肢の順：倉庫別、全倉庫の合計）。
    /// </summary>
    public enum SokoCalcType
    {
        /// <summary>倉庫別に集計する</summary>
        soukousyuukei1 = 0,
        /// <summary>倉庫別（画面での呼び名）</summary>
        MySoko = soukousyuukei1,
        /// <summary>全倉庫を合計する</summary>
        soukousyuukei2 = 1,
        /// <summary>全倉庫（画面での呼び名）</summary>
        AllSoko = soukousyuukei2,
        /// <summary>全倉庫（印刷での呼び名）</summary>
        AllTotal = soukousyuukei2,
        /// <summary>全倉庫（書式での呼び名）</summary>
        SoukinMu = soukousyuukei2,
        // SA200 の名前（別名・別の版の値）：倉庫毎（明細）、倉庫計（合計・倉庫合計・実行あり）、共通倉庫
        /// <summary>倉庫毎（明細）</summary>
        Meisai = soukousyuukei1,
        /// <summary>倉庫計（合計）</summary>
        Gokei = soukousyuukei2,
        /// <summary>倉庫計（倉庫合計）</summary>
        SokoGokei = soukousyuukei2,
        /// <summary>倉庫毎（倉庫別の実行あり：画面は倉庫のツリーと倉庫計）</summary>
        JikkouAri = soukousyuukei1,
        /// <summary>共通倉庫（SA200 の印刷で倉庫の計の見出しを出す、別の版の値）</summary>
        ComSoko = 9960,
        // SA400 の名前（別名・別の版の値）：倉庫別（Each・SokoBetu）、全倉庫の合計（Sogo・SokoKoumoku）
        /// <summary>倉庫別（画面での呼び名）</summary>
        Each = soukousyuukei1,
        /// <summary>倉庫別（印刷での呼び名）</summary>
        SokoBetu = soukousyuukei1,
        /// <summary>全倉庫の合計（印刷での呼び名）</summary>
        Sogo = soukousyuukei2,
        /// <summary>全倉庫の合計（テキストで倉庫計と出す呼び名）</summary>
        SokoKoumoku = soukousyuukei2,
        // SAB00 の名前（別名・別の版の値）：倉庫毎（Soko・NoSoko・K）、倉庫計（Renban・ByLocation）
        /// <summary>倉庫毎（画面・印刷での呼び名）</summary>
        Soko = soukousyuukei1,
        /// <summary>倉庫毎（画面のツリーでの呼び名）</summary>
        NoSoko = soukousyuukei1,
        /// <summary>倉庫毎（印刷の見出しでの呼び名）</summary>
        K = soukousyuukei1,
        /// <summary>倉庫計（画面での呼び名）</summary>
        Renban = soukousyuukei2,
        /// <summary>倉庫計（レイアウトでの呼び名）</summary>
        ByLocation = soukousyuukei2,
    }

}
