namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 条件ダイアログで分類の選び方を出し分ける種類です（条件によりの一覧か、分類項目の選択か）。
    /// </summary>
    public enum SelectDispType
    {
        /// <summary>条件により（キー１を一覧から選ぶ）</summary>
        Goto = 0,
        /// <summary>分類項目（キー２・キー３を選ぶ）</summary>
        Betu = 1,
    }
}
