namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 受注集計表の出力対象です（条件画面の選択肢の順）。
    /// </summary>
    public enum AcceptOrderType
    {
        /// <summary>全受注</summary>
        All = 0,
        /// <summary>受注残のみ（出荷し終えていない受注）</summary>
        ZanOnly = 1,
    }
}
