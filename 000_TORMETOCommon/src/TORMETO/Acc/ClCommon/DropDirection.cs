namespace TORMETO.Acc.ClCommon
{
    /// <summary>
    /// ドラッグ＆ドロップで項目をどちらへ移すか（ドラッグ元の側）
    /// </summary>
    public enum DropDirection
    {
        /// <summary>元の一覧から</summary>
        BaseListView,
        /// <summary>設定先の一覧から</summary>
        TargetListView,
        /// <summary>一覧から</summary>
        ListView,
        /// <summary>ツリーから</summary>
        TreeView,
        /// <summary>予約科目へ</summary>
        ToReserveKmk,
        /// <summary>予約科目から</summary>
        FromReserveKmk,
    }
}
