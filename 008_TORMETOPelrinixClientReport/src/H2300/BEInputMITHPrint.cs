using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;

namespace TORMETO.Pelrinix.Client.Report.H2300
{
    /// <summary>
    /// 見積書発行のデータエンティティ
    /// </summary>
	public class BEInputMITHPrint : BEInputMITH, IPelrinixOutputEntity
    {
        /// <summary>
        /// 見積書発行データ格納データエンティティコンストラクタ
        /// </summary>
        public BEInputMITHPrint(BEInputMITH target)
        {
            // Copies the source entity's fields first so the print row starts from the same data;
            // RowType is then forced to the default detail row type.
            target.CopyTo(this);
            // Must match OutputH2300RowType.RowDefault; the output document compares this string
            // to pick the row layout.
            this.RowType = "RowDefault";
        }

        /// <summary>
        /// 見積金額合計
        /// </summary>
        public decimal MitsumoriGokei { get; set; }
        /// <summary>
        /// 消費税合計
        /// </summary>
        public decimal SyohizeiGokei { get; set; }
        /// <summary>
        /// 税込合計
        /// </summary>
        public decimal ZeikomiGokei { get; set; }
        /// <summary>
        /// 行タイプ
        /// </summary>
        public string RowType { get; set; }
        /// <summary>
        /// テキスト備考
        /// </summary>
        public string TextBiko { get; set; }

    }
}
