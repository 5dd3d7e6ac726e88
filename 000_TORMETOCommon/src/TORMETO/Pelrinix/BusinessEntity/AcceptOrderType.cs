namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 発注・受注の出力対象です（条件画面の選択の並び）。
    /// </summary>
    public enum AcceptOrderType
    {
        /// <summary>全発注</summary>
        All = 0,

        /// <summary>発注残のみ</summary>
        ZanOnly = 1,
    }
}
