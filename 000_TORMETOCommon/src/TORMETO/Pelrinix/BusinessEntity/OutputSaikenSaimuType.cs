namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 出す種別です（条件画面の選択肢の順：受取手形、電子記録債権、両方）。両方のときは明細に種別を出します。
    /// </summary>
    public enum OutputSaikenSaimuType
    {
        /// <summary>受取手形だけ</summary>
        Tegata,
        /// <summary>電子記録債権だけ</summary>
        Densai,
        /// <summary>両方（種別を明細に出す）</summary>
        Both,
        /// <summary>両方（入金の種別を出す呼び名）</summary>
        Nyukin = Both,
        /// <summary>両方（種別の明細を出す呼び名）</summary>
        Meisai = Both,
        /// <summary>両方（条件の呼び名）</summary>
        Ryoho = Both,
        /// <summary>両方（支払の明細表で種別を出す呼び名）</summary>
        Shousaikoku = Both,
        /// <summary>両方（支払の明細表のコントローラーでの呼び名）</summary>
        All = Both,
        /// <summary>両方（支払の明細表の Excel の書式での呼び名）</summary>
        Saimu = Both,
    }
}
