/*
 * Presents an electronic invoice's header block as print-ready strings: title, number, dates,
 * buyer and seller name and address lines, payee, totals, note, and up to five labelled extra
 * lines. The constructor stores the invoice and builds, once, a list that places all payment terms
 * ahead of all preceding invoice references. ContentNameLineN and ElementLineN read position N-1
 * of that list and fall back to empty strings when the list is shorter. All other properties
 * re-read the invoice on each access, format amounts and dates through OutputTextTool, and
 * substitute empty strings or fixed text for missing values.
 */
using TORMETO.OutputTools;
using System.Collections.Generic;
using System.Linq;
using TORMETO.BaseFramework;

namespace TORMETO.EITool.Output
{
    /// <summary>
    /// ヘッダ部分の出力対象オブジェクト
    /// </summary>
    class HeaderOutputEntity
    {
        /// <summary>
        /// Buyer, Seller, their PostalAddress and DocumentTotal are read without null checks, so
        /// they must be present on the invoice.
        /// </summary>
        private BEElectronicInvoice Target { get; }

        /// <summary>
        /// Built once in the constructor, so later changes to the invoice's term or reference
        /// collections are not reflected in the header lines.
        /// </summary>
        private List<IOutputVariousInfo> VariousInfos { get; }

        /// <summary>
        /// タイトル
        /// </summary>
        public string Title => OutputTextTool.GetInvoiceTypeText(Target.InvoiceType);

        /// <summary>
        /// 請求書番号
        /// </summary>
        public string InvoiceNumber => Target.InvoiceNumber;

        /// <summary>
        /// 作成日
        /// </summary>
        public string InvoiceIssueDate => OutputTextTool.GetDateText(Target.InvoiceIssueDate, false);

        /// <summary>
        /// 通貨コード（通貨が「円」以外の場合のみ使用される）
        /// </summary>
        public bool NeedOutputCurrency => Target.InvoiceCurrency != Currency.JPY && Target.InvoiceCurrency != Currency.None;

        /// <summary>
        /// 通貨コードのテキスト。
        /// </summary>
        public string InvoiceCurrency => Target.InvoiceCurrencyCode;

        /// <summary>
        /// 読取委託者名称
        /// </summary>
        public string BuyerLine1 => Target.Buyer.Name;

        /// <summary>
        /// 読取委託者郵便番号
        /// 〒xxx-xxxx
        /// </summary>
        public string BuyerLine2 => OutputTextTool.CreateAddressText(Target.Buyer.PostalAddress);

        /// <summary>
        /// 読取委託者住所1
        /// 番地まで
        /// </summary>
        public string BuyerLine3 => Target.Buyer.PostalAddress.AddressLine1 ?? string.Empty;

        /// <summary>
        /// 読取委託者住所2
        /// ビル名など
        /// </summary>
        public string BuyerLine4 => Target.Buyer.PostalAddress.AddressLine2 ?? string.Empty;

        /// <summary>
        /// 読取委託者住所3
        /// </summary>
        public string BuyerLine5 => Target.Buyer.PostalAddress.AddressLine3 ?? string.Empty;

        /// <summary>
        /// 請求会社の名称
        /// </summary>
        public string SellerLine1 => Target.Seller.Name;

        /// <summary>
        /// 請求会社郵便番号
        /// 〒xxx-xxxx
        /// </summary>
        public string SellerLine2 => OutputTextTool.CreateAddressText(Target.Seller.PostalAddress);

        /// <summary>
        /// 請求会社都道府県住所1
        /// </summary>
        public string SellerLine3 => Target.Seller.PostalAddress.AddressLine1 ?? string.Empty;

        /// <summary>
        /// 請求会社市区町村住所2
        /// </summary>
        public string SellerLine4 => Target.Seller.PostalAddress.AddressLine2 ?? string.Empty;

        /// <summary>
        /// 請求会社住所3
        /// </summary>
        public string SellerLine5 => Target.Seller.PostalAddress.AddressLine3 ?? string.Empty;

        /// <summary>
        /// 請求会社T番号
        /// 事業者登録番号：T9999999999999
        /// </summary>
        public string SellerLine6
        {
            // Builds the registration-number line only when a tax id exists.
            get
            {
                // A null or empty TAXId gives an empty line rather than a bare label.
                if (!string.IsNullOrEmpty(Target.Seller.TAXId))
                    return "事業者登録番号：" + Target.Seller.TAXId;
                else
                    return string.Empty;
            }
        }

        /// <summary>
        /// 支払先名称の表示が必要かどうかを取得する
        /// </summary>
        public bool NeedOutputPayee => !string.IsNullOrEmpty(Payee);

        /// <summary>
        /// 支払先名称
        /// </summary>
        public string Payee => Target.Payee?.Name ?? string.Empty;

        /// <summary>
        /// 請求金額（＋税）
        /// </summary>
        public string TotalAmountWithTax => OutputTextTool.GetFormattedDecimalText(Target.DocumentTotal.InvoiceTotalAmountWithTAX);

        /// <summary>
        /// 入金済金額
        /// </summary>
        public string PaidAmount => OutputTextTool.GetFormattedDecimalText(Target.DocumentTotal.PaidAmount);

        /// <summary>
        /// 請求額（今回請求額）
        /// </summary>
        public string AmountDueForPayment => OutputTextTool.GetFormattedDecimalText(Target.DocumentTotal.AmountDueForPayment);

        /// <summary>
        /// 支払期日
        /// </summary>
        public string PaymentDueDate
        {
            // An empty due date is still printed, as a fixed text instead of a blank.
            get
            {
                // An empty date yields the literal 未指定; otherwise the date is formatted with the
                // same flag used for the other due dates.
                if (!Target.PaymentDueDate.IsEmpty())
                    return OutputTextTool.GetDateText(Target.PaymentDueDate, true);
                else
                    return "未指定";
            }
        }

        /// <summary>
        /// 請求書短文摘要
        /// </summary>
        public string InvoiceNote => Target.InvoiceNote ?? string.Empty;

        /// <summary>
        /// ヘッダ部分の一行目の項目名
        /// </summary>
        public string ContentNameLine1 => VariousInfos.ElementAtOrDefault(0)?.ContentName ?? string.Empty;

        /// <summary>
        /// ヘッダ部分の一行目の出力値
        /// </summary>
        public string ElementLine1 => VariousInfos.ElementAtOrDefault(0)?.Element ?? string.Empty;

        /// <summary>
        /// ヘッダ部分の二行目の項目名
        /// </summary>
        public string ContentNameLine2 => VariousInfos.ElementAtOrDefault(1)?.ContentName ?? string.Empty;

        /// <summary>
        /// ヘッダ部分の二行目の出力値
        /// </summary>
        public string ElementLine2 => VariousInfos.ElementAtOrDefault(1)?.Element ?? string.Empty;

        /// <summary>
        /// ヘッダ部分の三行目の項目名
        /// </summary>
        public string ContentNameLine3 => VariousInfos.ElementAtOrDefault(2)?.ContentName ?? string.Empty;

        /// <summary>
        /// ヘッダ部分の三行目の出力値
        /// </summary>
        public string ElementLine3 => VariousInfos.ElementAtOrDefault(2)?.Element ?? string.Empty;

        /// <summary>
        /// ヘッダ部分の四行目の項目名
        /// </summary>
        public string ContentNameLine4 => VariousInfos.ElementAtOrDefault(3)?.ContentName ?? string.Empty;

        /// <summary>
        /// ヘッダ部分の四行目の出力値
        /// </summary>
        public string ElementLine4 => VariousInfos.ElementAtOrDefault(3)?.Element ?? string.Empty;

        /// <summary>
        /// ヘッダ部分の五行目の項目名
        /// </summary>
        public string ContentNameLine5 => VariousInfos.ElementAtOrDefault(4)?.ContentName ?? string.Empty;

        /// <summary>
        /// ヘッダ部分の五行目の出力値
        /// </summary>
        public string ElementLine5 => VariousInfos.ElementAtOrDefault(4)?.Element ?? string.Empty;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="target">出力対象オブジェクト</param>
        public HeaderOutputEntity(BEElectronicInvoice target)
        {
            // Every property dereferences Target, so null is rejected before anything else is
            // built.
            if (target == null)
                throw new EInvoiceException("想定外の引数が指定されています。");
            this.Target = target;
            // Runs after Target is set; it uses the parameter and never reads Target.
            this.VariousInfos = CreateVariousInfos(target);
        }

        /// <summary>
        /// ヘッダ部のヘッダ・出力値に対応する出力対象オブジェクトのリストを作成する。
        /// </summary>
        /// <param name="target">出力対象オブジェクト</param>
        private List<IOutputVariousInfo> CreateVariousInfos(BEElectronicInvoice target)
        {
            return (target.InvoiceTerms
                ?.Select(source => new InvoiceTermOutputVariousInfo(source))
                .Cast<IOutputVariousInfo>() ?? Enumerable.Empty<IOutputVariousInfo>())
                .Concat(target.PrecedingInvoiceReferences
                    ?.Select(source => new PrecedingInvoiceReferenceOutputVariousInfo(source))
                    .Cast<IOutputVariousInfo>() ?? Enumerable.Empty<IOutputVariousInfo>())
                .ToList();
        }

        #region 機能別インターフェイス

        /// <summary>
        /// ヘッダ部のヘッダ・出力値に対応する、対象オブジェクトのインターフェイスを定義する
        /// </summary>
        private interface IOutputVariousInfo
        {
            /// <summary>
            /// ヘッダ部の項目名
            /// </summary>
            string ContentName { get; }
            /// <summary>
            /// ヘッダ部の出力値
            /// </summary>
            string Element { get; }

        }

        /// <summary>
        /// Adapts one payment term into a labelled header line.
        /// </summary>
        private class InvoiceTermOutputVariousInfo : IOutputVariousInfo
        {
            /// <summary>
            /// 出力対象オブジェクト
            /// </summary>
            private BEInvoiceTerm Source { get; }

            /// <summary>
            /// The payment-terms text serves as the label.
            /// </summary>
            public string ContentName => Source.PaymentTerms ?? string.Empty;

            public string Element
            {
                get
                {
                    // Without a label the value stays empty, even if an amount or due date is
                    // present.
                    if (string.IsNullOrEmpty(this.ContentName))
                        return string.Empty;
                    // Both parts are always joined with a space; e.g. amount 0 with a due date
                    // gives a leading space, and neither present gives a single space.
                    return this.GetTermsAmountText(this.Source.TermsAmount)
                         + " " + this.GetTermsInstallmentDueDateText(this.Source.TermsInstallmentDueDate);
                }
            }

            /// <param name="source">出力対象オブジェクト</param>
            public InvoiceTermOutputVariousInfo(BEInvoiceTerm source)
            {
                // A null term in InvoiceTerms fails here while the header is constructed.
                if (source == null)
                    throw new EInvoiceException("想定外の引数が指定されています。");
                this.Source = source;
            }

            private string GetTermsAmountText(decimal source)
            {
                // A zero amount is treated as absent and contributes nothing.
                if (source != 0m)
                    return "条件金額：" + OutputTextTool.GetFormattedDecimalText(source);
                else
                    return string.Empty;
            }

            private string GetTermsInstallmentDueDateText(IntDate source)
            {
                // An empty installment date contributes nothing; otherwise it is labelled and
                // formatted.
                if (!source.IsEmpty())
                    return "支払期日：" + OutputTextTool.GetDateText(source, true);
                else
                    return string.Empty;
            }
        }

        /// <summary>
        /// Adapts one preceding invoice reference into a labelled header line.
        /// </summary>
        private class PrecedingInvoiceReferenceOutputVariousInfo : IOutputVariousInfo
        {
            /// <summary>
            /// 出力対象オブジェクト
            /// </summary>
            private BEPrecedingInvoiceReference Source { get; }

            /// <summary>
            /// The reference identifier is used as the label.
            /// </summary>
            public string ContentName => Source.PrecedingInvoiceReference ?? string.Empty;

            public string Element
            {
                get
                {
                    // The value depends only on the issue date, so a reference with no date shows
                    // just its label.
                    if (!Source.PrecedingInvoiceIssueDate.IsEmpty())
                        return "先行請求書発行日：" + OutputTextTool.GetDateText(Source.PrecedingInvoiceIssueDate, true);
                    else
                        return string.Empty;
                }
            }

            /// <param name="source">出力対象オブジェクト</param>
            public PrecedingInvoiceReferenceOutputVariousInfo(BEPrecedingInvoiceReference source)
            {
                // A null entry in PrecedingInvoiceReferences fails here while the header is
                // constructed.
                if (source == null)
                    throw new EInvoiceException("想定外の引数が指定されています。");
                this.Source = source;
            }
        }
        #endregion
    }
}
