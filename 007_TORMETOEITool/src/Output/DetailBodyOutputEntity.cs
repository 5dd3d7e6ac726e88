/*
 * Turns electronic invoice data into row objects for the PDF body table. Each class implements
 * IBodyOutputEntity and reports a RowType string ("Detail", "DetailHeader", "TaxBreakdownCaption"
 * or "TaxBreakdown") along with the column values for that kind of row. Invoice lines, line-level
 * allowances or charges, date/reference headers and tax breakdowns are each wrapped through a
 * constructor. Their value properties re-read the wrapped source on every access and format
 * numbers, dates and tax rates through OutputTextTool. BlankBodyOutputEntity and
 * TaxBreakdownCaptionBodyOutputEntity hold no source: the first is a DetailHeader row with empty
 * text, and the second supplies only the caption row kind.
 */
using TORMETO.OutputTools;
using TORMETO.BaseFramework;
using System.Linq;

namespace TORMETO.EITool.Output
{
    /// <summary>
    /// 明細行用の
    /// IBodyOutputEntityクラス
    /// </summary>
    class DetailBodyOutputEntity : IBodyOutputEntity
    {
        /// <summary>
        /// テーブルの表示形式
        /// </summary>
        public string RowType => "Detail";

        /// <summary>
        /// 請求書明細
        /// </summary>
        private BEElectronicInvoiceLine Source { get; }

        /// <summary>
        /// 品名
        /// </summary>
        public string ProductName => Source.ItemInfo.Name ?? string.Empty;

        /// <summary>
        /// 出荷数量
        /// </summary>
        public string Quantity
        {
            // The displayed quantity depends on the price basis, so the NetPrice and Quantity
            // columns stay consistent.
            get
            {
                // Division happens only when a base unit was entered and it differs from the
                // line's own unit; otherwise the raw quantity is shown.
                if (Source.PriceDetails.BaseQuantityUnit != Unit.NotInput
                    && Source.QuantityUnit != Source.PriceDetails.BaseQuantityUnit)
                {
                    // Expresses the quantity in price-base units; e.g. Quantity 12 with
                    // PriceBaseQuantity 6 gives 2.
                    return OutputTextTool.GetFormattedDecimalText(Source.Quantity / Source.PriceDetails.PriceBaseQuantity);
                }
                else
                    return OutputTextTool.GetFormattedDecimalText(Source.Quantity);
            }
        }

        /// <summary>
        /// 単価
        /// </summary>
        public string NetPrice
        {
            // The unit price is shown only when it is quoted per single unit.
            get
            {
                // Any price basis other than exactly 1, such as a price per 10 units, leaves the
                // column blank rather than printing a per-basis figure.
                if (Source.PriceDetails.PriceBaseQuantity != 1m)
                    return string.Empty;
                // Prints the net price unchanged, because the basis is 1 here.
                return OutputTextTool.GetFormattedDecimalText(Source.PriceDetails.NetPrice);
            }
        }

        /// <summary>
        /// 値引前金額
        /// </summary>
        public string BeforeAdjustmentMoney
            => OutputTextTool.GetFormattedDecimalText(Source.NetAmount - AdjustmentMoneyValue);

        /// <summary>
        /// 値引き金額値（値引金額値・割増金額値の値 ＝ ＋調整金額）
        /// </summary>
        private decimal AdjustmentMoneyValue => (Source.Charges?.Sum(target => target.Amount) ?? 0m)
            - (Source.Allowances?.Sum(target => target.Amount) ?? 0m);

        /// <summary>
        /// 値引き金額
        /// </summary>
        public string AdjustmentMoney => OutputTextTool.GetFormattedDecimalText(AdjustmentMoneyValue);

        /// <summary>
        /// 明細金額
        /// </summary>
        public string NetAmount => OutputTextTool.GetFormattedDecimalText(Source.NetAmount);

        /// <summary>
        /// 税率
        /// </summary>
        public string TaxRate
        {
            // Only the first tax entry of a line is printed; any further entries are ignored.
            get
            {
                // A null or empty TAXInfos list gives an empty cell instead of an exception from
                // First().
                if (Source.TAXInfos != null && Source.TAXInfos.Count >= 1)
                {
                    // The rate and category are passed together, so the formatted text can reflect
                    // the category as well as the numeric rate.
                    return OutputTextTool.GetTaxRateText(Source.TAXInfos.First().TAXRate, Source.TAXInfos.First().TAXCategory);
                }
                else
                    return string.Empty;
            }

        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="source">請求書明細</param>
        public DetailBodyOutputEntity(BEElectronicInvoiceLine source)
        {
            // Every value property dereferences Source without checking, so null is rejected here
            // once.
            if (source == null)
                throw new EInvoiceException("想定外の引数が指定されています。");
            this.Source = source;
        }
    }
    /// <summary>
    /// DetailHeader行用の
    /// IBodyOutputEntityクラス
    /// </summary>
    class DetailHeaderBodyOutputEntity : IBodyOutputEntity
    {
        /// <summary>
        /// テーブルの表示形式
        /// </summary>
        public string RowType => "DetailHeader";

        /// <summary>
        /// 日付
        /// </summary>
        private IntDate Date { get; }

        /// <summary>
        /// 識別子
        /// </summary>
        private string DespatchAdviceReference { get; }

        /// <summary>
        /// 日付・識別子
        /// </summary>
        public string DetailHeader
        {
            get
            {
                // The date part always carries its label, so it is never empty, even when
                // GetDateText returns empty text.
                var dateText = "日付：" + OutputTextTool.GetDateText(Date, true);
                // A null or empty reference produces an empty part, which the filter below then
                // drops.
                var detailReferenceText = string.IsNullOrEmpty(DespatchAdviceReference) ?
                    string.Empty : "識別子：" + DespatchAdviceReference;
                // The empty-part filter avoids a trailing space; with no reference the result is
                // just the labelled date, and with one it is "date reference" separated by one
                // space.
                return string.Join(" ", new string[] { dateText, detailReferenceText }
                .Where(target => !string.IsNullOrEmpty(target)));
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="date">日付</param>
        /// <param name="despatchAdviceReference">識別子</param>
        public DetailHeaderBodyOutputEntity(IntDate date, string despatchAdviceReference)
        {
            // Neither value is validated; a null reference is handled when DetailHeader is built.
            this.Date = date;
            this.DespatchAdviceReference = despatchAdviceReference;
        }
    }
    /// <summary>
    /// LineAllowanceOrCharge用の
    /// IBodyOutputEntityクラス
    /// </summary>
    class LineAllowanceOrChargeOutputEntity : IBodyOutputEntity
    {
        /// <summary>
        /// テーブルの表示形式
        /// </summary>
        public string RowType => "Detail";

        /// <summary>
        /// 表示ラインが値上金額を含んでいるか
        /// </summary>
        private bool IsCharge { get; }

        /// <summary>
        /// 値引・値上要素
        /// </summary>
        private BEDocumentLevelAllowanceOrCharge Source { get; }

        /// <summary>
        /// 品名
        /// </summary>
        public string ProductName
            => string.IsNullOrEmpty(Source.Reason) ? Source.ReasonTypeCode : Source.Reason;

        /// <summary>
        /// 出荷数量
        /// </summary>
        public object Quantity => string.Empty;

        /// <summary>
        /// 単価
        /// </summary>
        public object NetPrice => string.Empty;

        /// <summary>
        /// 値引前金額
        /// </summary>
        public object BeforeAdjustmentMoney => string.Empty;

        /// <summary>
        /// 値引き金額
        /// </summary>
        public object AdjustmentMoney => string.Empty;

        /// <summary>
        /// 明細金額
        /// </summary>
        public object NetAmount
           => OutputTextTool.GetFormattedDecimalText(this.IsCharge ? Source.Amount : Source.Amount * -1);

        /// <summary>
        /// 税率
        /// </summary>
        public string TaxRate
        {
            // The tax rate comes straight from the allowance/charge element, not from a line's
            // TAXInfos.
            get
            {
                // The element's own rate and category are passed as they are, so this row can
                // differ from the invoice line it follows.
                return OutputTextTool.GetTaxRateText(Source.TAXRate, Source.TAXCategory);
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="source">値引・値上要素</param>
        /// <param name="isCharge">表示ラインが値上金額を含んでいるか</param>
        public LineAllowanceOrChargeOutputEntity(BEDocumentLevelAllowanceOrCharge source, bool isCharge)
        {
            // Unlike the other entities, this one throws TormetoArgumentException on null.
            if (source == null)
                throw new TormetoArgumentException("想定外の引数が指定されています。");
            // The RowType is "Detail" and the member names match DetailBodyOutputEntity; the
            // columns without a value return empty strings.
            Source = source;
            // The sign of NetAmount depends on this flag: a charge keeps Amount, an allowance is
            // negated, e.g. Amount 500 prints as -500.
            IsCharge = isCharge;
        }
    }
    /// <summary>
    /// Blank行用の
    /// IBodyOutputEntityクラス
    /// </summary>
    class BlankBodyOutputEntity : IBodyOutputEntity
    {
        /// <summary>
        /// テーブルの表示形式
        /// </summary>
        public string RowType => "DetailHeader";

        /// <summary>
        /// 日付・識別子
        /// </summary>
        public string DetailHeader => string.Empty;
    }
    /// <summary>
    /// TaxBreakdownCaption行用の
    /// IBodyOutputEntityクラス
    /// </summary>
    class TaxBreakdownCaptionBodyOutputEntity : IBodyOutputEntity
    {
        /// <summary>
        /// テーブルの表示形式
        /// </summary>
        public string RowType => "TaxBreakdownCaption";
    }
    /// <summary>
    /// TaxBreakDown行用の
    /// IBodyOutputEntityクラス
    /// </summary>
    class TaxBreakDownBodyOutputEntity : IBodyOutputEntity
    {
        /// <summary>
        /// テーブルの表示形式
        /// </summary>
        public string RowType => "TaxBreakdown";

        /// <summary>
        /// 税金計算の内訳
        /// </summary>
        private BETaxBreakdown Source { get; }

        /// <summary>
        /// 税率
        /// </summary>
        public string TaxRate => OutputTextTool.GetTaxRateText(Source.TaxRate, Source.TAXCategory);

        /// <summary>
        /// 課税対象金額
        /// </summary>
        public string TaxableAmount => OutputTextTool.GetFormattedDecimalText(Source.TaxableAmount);

        /// <summary>
        /// 内訳税額
        /// </summary>
        public string TaxAmount => OutputTextTool.GetFormattedDecimalText(Source.TaxAmount);

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="source">税金計算の内訳</param>
        public TaxBreakDownBodyOutputEntity(BETaxBreakdown source)
        {
            // Every value property reads Source directly, so a null breakdown is refused at
            // construction.
            if (source == null)
                throw new EInvoiceException("想定外の引数が指定されています。");
            // The breakdown is kept by reference; its values are formatted on each property read.
            this.Source = source;
        }
    }
}
