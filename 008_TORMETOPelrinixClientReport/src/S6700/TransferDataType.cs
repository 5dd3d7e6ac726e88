namespace TORMETO.Pelrinix.Client.Report.S6700
{
    /// <summary>　振込手数料ダイアログに表示する作成データの種類を定義する　</summary>
    internal enum TransferDataType
    {
        /// <summary>　振込データを使用　</summary>
        TransferData = 1,
        /// <summary>　EBNEXTデータを使用　</summary>
        EBNext = 2
    }
}
