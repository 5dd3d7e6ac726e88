namespace TORMETO.Acc.Client.Journal.A250
{
    /// <summary>
    /// 明細の金額の丸め込み対象の行の情報
    /// </summary>
    internal class LineTotalInfo
    {
        /// <summary>金額</summary>
        public decimal Money { get; set; }
        /// <summary>金額総合計</summary>
        public decimal TotalMoney { get; set; }
        /// <summary>仮ラベル行か</summary>
        public bool IsTemporary { get; set; }
        /// <summary>エラー行か</summary>
        public bool IsErrorLine { get; set; }

        /// <summary>コンストラクタ</summary>
        public LineTotalInfo()
        {
            //default
            IsTemporary = false;
        }
    }
}
