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
    }
}
