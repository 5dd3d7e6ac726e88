namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 項目名の前に付ける接頭語を持つ集計行
    /// </summary>
    public interface IItemNamePrefix
    {
        /// <summary>レイアウトID</summary>
        int LayoutId { get; }

        /// <summary>接頭語の種類</summary>
        LayoutItemNamePrefixType ItemNamePrefixType { get; }

        /// <summary>接頭語</summary>
        string ItemNamePrefix { get; set; }

        /// <summary>表示項目の種類</summary>
        DisplayItemType DisplayItemType { get; }

        /// <summary>インデント</summary>
        IndentCount Indent { get; }
    }
}
