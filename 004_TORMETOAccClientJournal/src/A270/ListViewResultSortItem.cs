using TORMETO.BaseFramework;

namespace TORMETO.Acc.Client.Journal.A270
{
    /// <summary>
    /// リストビュー表示の表示項目
    /// </summary>
    internal class ListViewResultSortItem
    {
        /// <summary>
        /// 日付
        /// </summary>
        public IntDate Date { get; private set; }

        /// <summary>
        /// 番号
        /// </summary>
        public int Number { get; private set; }

        /// <summary>
        /// 会計区分
        /// </summary>
        public string MgrName { get; private set; }

        /// <summary>
        /// 事業コード
        /// </summary>
        public string BuCode { get; private set; }

        /// <summary>
        /// 事業名称
        /// </summary>
        public string BuName { get; private set; }


        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ListViewResultSortItem(IntDate date,int number,string mgrName,string buCode,string buName)
        {
            // All values are fixed when the item is built. The sorter reads these typed values,
            // not the displayed text, so dates and numbers sort by value.
            Date = date;
            Number = number;
            MgrName = mgrName;
            BuCode = buCode;
            BuName = buName;
        }
    }
}
