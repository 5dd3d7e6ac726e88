namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 集計１の項目です（KomokuID の値をそのまま持ちます。「なし」だけを名前で比べます）。
    /// </summary>
    public enum Key1Komoku
    {
        /// <summary>なし</summary>
        NON = (int)KomokuID.None,
    }
}
