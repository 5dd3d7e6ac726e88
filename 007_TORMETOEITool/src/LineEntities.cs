/*
 * Provides the row types of the invoice line grid: group header, blank separator, invoice line,
 * and document-level allowance or charge. Every row fills the same seven columns through ILine:
 * product name, quantity, net price, amount before adjustment, adjustment, net amount and tax
 * rate. Columns that do not apply return an empty string, which is why most of them are typed
 * object. CopyData joins the seven columns with tabs in that order. LineDisplayEntity also
 * implements IProductDetailInfo for a detail view, where attribute and allowance/charge lists are
 * built on first access and then cached.
 */
using System.Collections.Generic;
using System.Linq;
using TORMETO.BaseFramework;

namespace TORMETO.EITool
{
    class LineHeaderDisplayEntity : ILine
    {
        private IntDate Date { get; }

        private string DespatchAdviceReference { get; }

        public bool IsInvoiceLine => false;

        /// <summary>
        /// The date part is always present, and the reference part only when it is non-empty. Empty
        /// parts are filtered out before the space join, so a row with no reference has no trailing
        /// space.
        /// </summary>
        public string ProductName
        {
            get
            {
                var date = $"日付：{OutputTextTool.GetDateText(Date, true)}";
                var despatchAdviceReference = string.IsNullOrEmpty(DespatchAdviceReference)
                    ? string.Empty : $"識別子：{DespatchAdviceReference}";

                return string.Join(" ", new string[]
                {
                    date,
                    despatchAdviceReference
                }.Where(target => !string.IsNullOrEmpty(target)));
            }
        }

        public object Quantity => string.Empty;

        public object NetPrice => string.Empty;

        public object BeforeAdjustmentMoney => string.Empty;

        public object AdjustmentMoney => string.Empty;

        public object NetAmount => string.Empty;

        public string TaxRate => string.Empty;

        /// <summary>
        /// All columns after the product name are empty, so this gives the header text followed by
        /// six tabs.
        /// </summary>
        public string CopyData
        {
            get
            {
                return string.Join("\t", new[]
                {
                    ProductName, Quantity.ToString(), NetPrice.ToString(),
                    BeforeAdjustmentMoney.ToString(), AdjustmentMoney.ToString(),
                    NetAmount.ToString(), TaxRate
                });
            }
        }

        public LineHeaderDisplayEntity(IntDate date, string despatchAdviceReference)
        {
            Date = date;
            DespatchAdviceReference = despatchAdviceReference;
        }
    }

    class LineBlankDisplayEntity : ILine
    {
        public bool IsInvoiceLine => false;
        public string ProductName => string.Empty;

        public object Quantity => string.Empty;

        public object NetPrice => string.Empty;

        public object BeforeAdjustmentMoney => string.Empty;

        public object AdjustmentMoney => string.Empty;

        public object NetAmount => string.Empty;

        public string TaxRate => string.Empty;

        /// <summary>
        /// Unlike the other rows, a blank row copies as an empty string rather than as six tabs.
        /// </summary>
        public string CopyData => string.Empty;
    }

    class LineDisplayEntity : ILine, IProductDetailInfo
    {
        private BEElectronicInvoiceLine Source { get; }

        public bool IsInvoiceLine => true;

        public string ProductName => Source.ItemInfo.Name ?? string.Empty;

        /// <summary>
        /// When a base unit is set and the line unit differs from it, the quantity is expressed in
        /// price-base units. Example: Quantity 24 and PriceBaseQuantity 12 give 2. In all other
        /// cases the raw quantity is returned.
        /// </summary>
        public object Quantity
        {
            get
            {
                return Source.PriceDetails.BaseQuantityUnit != Unit.NotInput
                    && Source.QuantityUnit != Source.PriceDetails.BaseQuantityUnit
                    ? Source.Quantity / Source.PriceDetails.PriceBaseQuantity
                    : Source.Quantity;
            }
        }

        /// <summary>
        /// A unit price is shown only when the price base quantity is exactly 1. Otherwise the
        /// column is left empty.
        /// </summary>
        public object NetPrice => Source.PriceDetails.PriceBaseQuantity != decimal.One
            ? (object)string.Empty
            : Source.PriceDetails.NetPrice;

        /// <summary>
        /// The cast holds because AdjustmentMoney always returns a decimal. Example: NetAmount
        /// 1000, charges 100 and allowances 300 give an adjustment of -200, so 1200 before
        /// adjustment.
        /// </summary>
        public object BeforeAdjustmentMoney => Source.NetAmount - (decimal)AdjustmentMoney;

        public object AdjustmentMoney
        {
            get
            {
                // A null charge or allowance list counts as zero. Charges increase the adjustment
                // and allowances decrease it.
                var sumCharge = Source.Charges?.Sum(target => target.Amount) ?? decimal.Zero;
                var sumAllowance = Source.Allowances?.Sum(target => target.Amount) ?? decimal.Zero;

                return sumCharge - sumAllowance;
            }
        }

        public object NetAmount => Source.NetAmount;

        public string TaxRate
        {
            get
            {
                // Only the first TAXInfos entry is used, and an empty or null list leaves the
                // column blank.
                return Source.TAXInfos is null || Source.TAXInfos.Count < 1
                    ? string.Empty
                    : OutputTextTool.GetTaxRateText(Source.TAXInfos.First().TAXRate,
                        Source.TAXInfos.First().TAXCategory);
            }
        }

        public string CopyData
        {
            get
            {
                var copyData = string.Join("\t", new[]
                {
                    ProductName, Quantity.ToString(), NetPrice.ToString(), BeforeAdjustmentMoney.ToString(),
                    AdjustmentMoney.ToString(), NetAmount.ToString(), TaxRate.ToString()
                });
                return copyData;
            }
        }

        public LineDisplayEntity(BEElectronicInvoiceLine source)
        {
            if (source is null)
            {
                throw new TormetoArgumentException("想定外の引数が指定されています。");
            }

            Source = source;
        }

        public string IdBySeller => Source.ItemInfo.IdBySeller ?? string.Empty;

        public string IdByBuyer => Source.ItemInfo.IdByBuyer ?? string.Empty;

        /// <summary>
        /// GrossPrice and PriceDiscount share one condition, so they are shown together when either
        /// one is non-zero and are both empty when both are zero.
        /// </summary>
        public object GrossPrice => Source.PriceDetails.GrossPrice != decimal.Zero
            || Source.PriceDetails.PriceDiscount != decimal.Zero
            ? (object)Source.PriceDetails.GrossPrice
            : string.Empty;

        public object PriceDiscount => Source.PriceDetails.GrossPrice != decimal.Zero
            || Source.PriceDetails.PriceDiscount != decimal.Zero
            ? (object)Source.PriceDetails.PriceDiscount
            : string.Empty;

        public object DetailNetPrice => Source.PriceDetails.NetPrice;

        /// <summary>
        /// A zero base quantity shows as empty rather than as 0.
        /// </summary>
        public object PriceBaseQuantity => Source.PriceDetails.PriceBaseQuantity != decimal.Zero
            ? (object)Source.PriceDetails.PriceBaseQuantity
            : string.Empty;

        public object DetailQuantity => Source.Quantity;

        public object DetailBeforeAdjustmentMoney => BeforeAdjustmentMoney;

        public object DetailAdjustMoney => AdjustmentMoney;

        public object DetailNetAmount => NetAmount;

        public string DetailTaxRate => TaxRate;

        public string Description => Source.ItemInfo.Description ?? string.Empty;

        private List<AttributesDisplayEntity> m_Attributes;
        /// <summary>
        /// The list is built on first access. The same instance is returned on every later call.
        /// </summary>
        public List<AttributesDisplayEntity> Attributes
        {
            get
            {
                if (m_Attributes is null)
                {
                    m_Attributes = CreateAttributes();
                }
                return m_Attributes;
            }
        }

        private List<AllowanceChargeDisplayEntity> m_AllowanceCharges;
        /// <summary>
        /// This is cached the same way as Attributes: built once on first access, then reused.
        /// </summary>
        public List<AllowanceChargeDisplayEntity> AllowanceCharges
        {
            get
            {
                if (m_AllowanceCharges is null)
                {
                    m_AllowanceCharges = CreateAllowanceCharges();
                }
                return m_AllowanceCharges;
            }
        }

        private List<AttributesDisplayEntity> CreateAttributes()
             => Source.ItemInfo.Attributes?.ConvertAll(target => new AttributesDisplayEntity(target))
                 ?? new List<AttributesDisplayEntity>();

        /// <summary>
        /// Allowances come first, flagged false, and charges follow, flagged true.
        /// </summary>
        private List<AllowanceChargeDisplayEntity> CreateAllowanceCharges()
        {
            var allowances = Source.Allowances?.ConvertAll(target => new AllowanceChargeDisplayEntity(target, false))
                ?? new List<AllowanceChargeDisplayEntity>();
            var charges = Source.Charges?.ConvertAll(target => new AllowanceChargeDisplayEntity(target, true))
                ?? new List<AllowanceChargeDisplayEntity>();

            return new List<AllowanceChargeDisplayEntity>(allowances.Concat(charges));
        }
    }

    /// <summary>
    /// A row for an allowance or charge that applies to the whole invoice and not to a single line.
    /// </summary>
    class LineAllowanceOrChargeDisplayEntity : ILine
    {
        private bool IsCharge { get; }

        private BEDocumentLevelAllowanceOrCharge Source { get; }

        public bool IsInvoiceLine => false;
        /// <summary>
        /// When Reason is empty, the row falls back to ReasonTypeCode as its label.
        /// </summary>
        public string ProductName => string.IsNullOrEmpty(Source.Reason)
            ? Source.ReasonTypeCode : Source.Reason;

        public object Quantity => string.Empty;

        public object NetPrice => string.Empty;

        public object BeforeAdjustmentMoney => string.Empty;

        public object AdjustmentMoney => string.Empty;

        /// <summary>
        /// Allowances are negated so they reduce the total in the grid. Example: an allowance of
        /// 500 shows as -500, while a charge of 500 shows as 500.
        /// </summary>
        public object NetAmount => IsCharge ? Source.Amount : Source.Amount * decimal.MinusOne;

        public string TaxRate => OutputTextTool.GetTaxRateText(Source.TAXRate, Source.TAXCategory);

        public string CopyData
        {
            get
            {
                return string.Join("\t", new[]
                {
                    ProductName, Quantity.ToString(), NetPrice.ToString(),
                    BeforeAdjustmentMoney.ToString(), AdjustmentMoney.ToString(),
                    NetAmount.ToString(), TaxRate
                });
            }
        }

        /// <summary>
        /// isCharge is fixed here and sets the sign of NetAmount for the lifetime of the row.
        /// </summary>
        public LineAllowanceOrChargeDisplayEntity(BEDocumentLevelAllowanceOrCharge source, bool isCharge)
        {
            if (source is null)
            {
                throw new TormetoArgumentException("想定外の引数が指定されています。");
            }

            Source = source;
            IsCharge = isCharge;
        }
    }
}
