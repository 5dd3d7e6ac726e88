using System.Collections.Generic;
using System.Linq;
using TORMETO.BaseFramework;

namespace TORMETO.EITool
{
	/// <summary>
	/// 帳票の見出し用クラス。
	/// </summary>
	class HeaderOutputEntity
	{
		/// <summary>
		/// ターゲット。
		/// </summary>
		private BEElectronicInvoice Target
		{
			get;
		}

		/// <summary>
		/// インボイスに含まれるその他情報
		/// </summary>
		private List<IOutputVariousInfo> VariousInfos
		{
			get;
		}

		/// <summary>
		/// 帳票タイトル。
		/// </summary>
		public string Title => OutputTextTool.GetInvoiceTypeText(Target.InvoiceType);

		/// <summary>
		/// 請求書番号を表す文字列を返します。
		/// </summary>
		public string InvoiceNumber => Target.InvoiceNumber;

		/// <summary>
		/// 請求書発行日を表す文字列を返します。
		/// </summary>
		public string InvoiceIssueDate => OutputTextTool.GetDateText(Target.InvoiceIssueDate, false);
		
		/// <summary>
		/// 請求書通貨を出力する場合はtrue、出力しない場合はfalseを返します。
		/// </summary>
		public bool NeedOutputCurrency => (Target.InvoiceCurrency != Currency.JPY && Target.InvoiceCurrency != Currency.None);
		
		/// <summary>
		/// 請求書通貨を表す文字列を返します。
		/// </summary>
		public string InvoiceCurrency => Target.InvoiceCurrencyCode;

		/// <summary>
		/// 請求先1行目を表す文字列を返します。
		/// </summary>
		public string BuyerLine1 => Target.Buyer.Name;

		/// <summary>
		/// 請求先2行目を表す文字列を返します。
		/// </summary>
		public string BuyerLine2 => OutputTextTool.CreateAddressText(Target.Buyer.PostalAddress);

		/// <summary>
		/// 請求先3行目を表す文字列を返します。
		/// </summary>
		public string BuyerLine3 => Target.Buyer.PostalAddress.AddressLine1 ?? string.Empty;

		/// <summary>
		/// 請求先4行目を表す文字列を返します。
		/// </summary>
		public string BuyerLine4 => Target.Buyer.PostalAddress.AddressLine2 ?? string.Empty;

		/// <summary>
		/// 請求先5行目を表す文字列を返します。
		/// </summary>
		public string BuyerLine5 => Target.Buyer.PostalAddress.AddressLine3 ?? string.Empty;

		/// <summary>
		/// 請求元1行目を表す文字列を返します。
		/// </summary>
		public string SellerLine1 => Target.Seller.Name;

		/// <summary>
		/// 請求元2行目を表す文字列を返します。
		/// </summary>
		public string SellerLine2 => OutputTextTool.CreateAddressText(Target.Seller.PostalAddress);

		/// <summary>
		/// 請求元3行目を表す文字列を返します。
		/// </summary>
		public string SellerLine3 => Target.Seller.PostalAddress.AddressLine1 ?? string.Empty;

		/// <summary>
		/// 請求元4行目を表す文字列を返します。
		/// </summary>
		public string SellerLine4 => Target.Seller.PostalAddress.AddressLine2 ?? string.Empty;

		/// <summary>
		/// 請求元5行目を表す文字列を返します。
		/// </summary>
		public string SellerLine5 => Target.Seller.PostalAddress.AddressLine3 ?? string.Empty;

		/// <summary>
		/// 請求元6行目を表す文字列を返します。
		/// </summary>
		public string SellerLine6
		{
			get
			{
				// A null or empty registration number gives an empty line rather than a bare
				// label.
				if (string.IsNullOrEmpty(Target.Seller.TAXId))
				{
					return string.Empty;
				}

				return "事業者登録番号：" + Target.Seller.TAXId;
			}
		}
		
		/// <summary>
		/// 支払者を出力する場合はtrue、出力しない場合はfalseを返します。
		/// </summary>
		public bool NeedOutputPayee => (string.IsNullOrEmpty(Payee) == false);
		
		/// <summary>
		/// 支払者を表す文字列を返します。
		/// </summary>
		public string Payee => Target.Payee?.Name ?? string.Empty;

		/// <summary>
		/// 合計金額（税込）を表す文字列を返します。
		/// </summary>
		public string TotalAmountWithTax => OutputTextTool.GetFormattedDecimalText(Target.DocumentTotal.InvoiceTotalAmountWithTAX, andMark: true);

		/// <summary>
		/// 入金額を表す文字列を返します。
		/// </summary>
		public string PaidAmount => OutputTextTool.GetFormattedDecimalText(Target.DocumentTotal.PaidAmount, andMark: true);

		/// <summary>
		/// 支払金額を表す文字列を返します。
		/// </summary>
		public string AmountDueForPayment => OutputTextTool.GetFormattedDecimalText(Target.DocumentTotal.AmountDueForPayment, andMark: true);

		/// <summary>
		/// 支払期限を表す文字列を返します。
		/// </summary>
		public string PaymentDueDate => (Target.PaymentDueDate.IsEmpty() == false) ? OutputTextTool.GetDateText(Target.PaymentDueDate, andMark: true) : "未指定";

		/// <summary>
		/// 請求書追記事項を表す文字列を返します。
		/// </summary>
		public string InvoiceNote => Target.InvoiceNote ?? string.Empty;

		/// <summary>
		/// EL07 その他情報を需要者名1行目として表す文字列を返します。
		/// </summary>
		public string ContentNameLine1 => this.VariousInfos.ElementAtOrDefault(0)?.ContentName ?? string.Empty;

		/// <summary>
		/// EL07 その他情報を内容1行目として表す文字列を返します。
		/// </summary>
		public string ElementLine1 => this.VariousInfos.ElementAtOrDefault(0)?.Element ?? string.Empty;

		/// <summary>
		/// EL07 その他情報を需要者名2行目として表す文字列を返します。
		/// </summary>
		public string ContentNameLine2 => this.VariousInfos.ElementAtOrDefault(1)?.ContentName ?? string.Empty;

		/// <summary>
		/// EL07 その他情報を内容2行目として表す文字列を返します。
		/// </summary>
		public string ElementLine2 => this.VariousInfos.ElementAtOrDefault(1)?.Element ?? string.Empty;

		/// <summary>
		/// EL07 その他情報を需要者名3行目として表す文字列を返します。
		/// </summary>
		public string ContentNameLine3 => this.VariousInfos.ElementAtOrDefault(2)?.ContentName ?? string.Empty;

		/// <summary>
		/// EL07 その他情報を内容3行目として表す文字列を返します。
		/// </summary>
		public string ElementLine3 => this.VariousInfos.ElementAtOrDefault(2)?.Element ?? string.Empty;

		/// <summary>
		/// EL07 その他情報を需要者名4行目として表す文字列を返します。
		/// </summary>
		public string ContentNameLine4 => this.VariousInfos.ElementAtOrDefault(3)?.ContentName ?? string.Empty;

		/// <summary>
		/// EL07 その他情報を内容4行目として表す文字列を返します。
		/// </summary>
		public string ElementLine4 => this.VariousInfos.ElementAtOrDefault(3)?.Element ?? string.Empty;

		/// <summary>
		/// EL07 その他情報を需要者名5行目として表す文字列を返します。
		/// </summary>
		public string ContentNameLine5 => this.VariousInfos.ElementAtOrDefault(4)?.ContentName ?? string.Empty;

		/// <summary>
		/// EL07 その他情報を内容5行目として表す文字列を返します。
		/// </summary>
		public string ElementLine5 => this.VariousInfos.ElementAtOrDefault(4)?.Element ?? string.Empty;

		/// <summary>
		/// コンストラクタです。
		/// </summary>
		/// <param name="target">ターゲット。</param>
		public HeaderOutputEntity(BEElectronicInvoice target)
		{
			// Null is rejected here so that every property can dereference Target without a check.
			// Buyer, Seller and their PostalAddress are still assumed to be non-null.
			if (target == null)
			{
				throw new TormetoArgumentException("想定外の引数が指定されています。");
			}

			this.Target = target;
			// The list is built once, so changes to the invoice's terms or references after
			// construction are not reflected in the EL07 lines.
			this.VariousInfos = CreateVariousInfos(target);
		}

		/// <summary>
		/// 出力するその他情報のリストを生成します。
		/// </summary>
		/// <param name="target">EL07項目の元。</param>
		/// <returns>EL07項目に相当するその他情報リスト。</returns>
		private List<IOutputVariousInfo> CreateVariousInfos(BEElectronicInvoice target)
		{
			// Payment terms come before preceding-invoice references, so the terms take the first
			// of the five EL07 slots. A null collection adds nothing instead of throwing. Any
			// entries past the fifth are kept in the list but never shown.
			var termsInfo = (IEnumerable<IOutputVariousInfo>)target.InvoiceTerms?
				.Select(source => new InvoiceTermOutputVariousInfo(source)) ?? Enumerable.Empty<IOutputVariousInfo>();
			var precedingInvoiceReferencesInfo = (IEnumerable<IOutputVariousInfo>)target.PrecedingInvoiceReferences?
				.Select(source => new PrecedingInvoiceReferenceOutputVariousInfo(source)) ?? Enumerable.Empty<IOutputVariousInfo>();

			// ToList runs the Select once here, so each wrapper is built once and its
			// constructor's null check fires at construction time. A null element in either
			// collection throws at this point.
			return termsInfo.Concat(precedingInvoiceReferencesInfo).ToList();
		}

		/// <summary>
		/// 請求条件を帳票出力用に変換したクラス。
		/// </summary>
		private class InvoiceTermOutputVariousInfo : IOutputVariousInfo
		{
			/// <summary>
			/// 請求条件。
			/// </summary>
			private BEInvoiceTerm Source
			{
				get;
			}

			/// <summary>
			/// 需要者名。
			/// </summary>
			public string ContentName => this.Source.PaymentTerms ?? string.Empty;

			/// <summary>
			/// 請求条件の詳細情報。
			/// </summary>
			public string Element
			{
				get
				{
					// With no payment-terms text, the amount and due date are suppressed as well,
					// so the slot prints fully blank. Otherwise the two parts are joined by one
					// space even when either part is empty.
					if (string.IsNullOrEmpty(this.ContentName))
					{
						return string.Empty;
					}

					return GetTermsAmountText(this.Source.TermsAmount) + " " + GetTermsInstallmentDueDateText(this.Source.TermsInstallmentDueDate);
				}
			}

			/// <summary>
			/// コンストラクタです。
			/// </summary>
			/// <param name="source">請求条件。</param>
			public InvoiceTermOutputVariousInfo(BEInvoiceTerm source)
			{
				if (source == null)
				{
					throw new TormetoArgumentException("想定外の引数が指定されています。");
				}

				this.Source = source;
			}

			/// <summary>
			/// 分割金額の条件を出力用文字列に変換して返します。
			/// </summary>
			/// <param name="source">分割金額の条件。</param>
			/// <returns>分割金額の出力用文字列。</returns>
			private string GetTermsAmountText(decimal source)
			{
				// A zero amount is treated as not given and prints nothing, so a real zero can't
				// be told apart from a missing one.
				if (source == decimal.Zero)
				{
					return string.Empty;
				}

				return "条件金額：" + OutputTextTool.GetFormattedDecimalText(source, andMark: true);
			}

			/// <summary>
			/// 支払い期日を出力用文字列に変換して返します。
			/// </summary>
			/// <param name="source">支払い期日。</param>
			/// <returns>支払い期日の出力用文字列。</returns>
			private string GetTermsInstallmentDueDateText(IntDate source)
			{
				if (source.IsEmpty())
				{
					return string.Empty;
				}

				return "支払期日：" + OutputTextTool.GetDateText(source, andMark: true);
			}
		}

		/// <summary>
		/// 先行請求書情報を帳票出力用に変換したクラス。
		/// </summary>
		private class PrecedingInvoiceReferenceOutputVariousInfo : IOutputVariousInfo
		{
			/// <summary>
			/// 先行請求書情報。
			/// </summary>
			private BEPrecedingInvoiceReference Source
			{
				get;
			}

			/// <summary>
			/// 需要者名。
			/// </summary>
			public string ContentName => this.Source.PrecedingInvoiceReference ?? string.Empty;

			/// <summary>
			/// 先行請求書情報の詳細情報。
			/// </summary>
			public string Element
			{
				get
				{
					// Only the issue date is shown as detail. An empty date gives an empty string.
					if (this.Source.PrecedingInvoiceIssueDate.IsEmpty() == false)
					{
						return "先行請求書発行日：" + OutputTextTool.GetDateText(this.Source.PrecedingInvoiceIssueDate, andMark: true);
					}

					return string.Empty;
				}
			}

			/// <summary>
			/// コンストラクタです。
			/// </summary>
			/// <param name="source">先行請求書情報。</param>
			public PrecedingInvoiceReferenceOutputVariousInfo(BEPrecedingInvoiceReference source)
			{
				if (source == null)
				{
					throw new TormetoArgumentException("想定外の引数が指定されています。");
				}

				this.Source = source;
			}
		}

		/// <summary>
		/// 帳票出力用のEL07情報。
		/// </summary>
		private interface IOutputVariousInfo
		{
			/// <summary>
			/// 需要者名。
			/// </summary>
			string ContentName
			{
				get;
			}

			/// <summary>
			/// 内容。
			/// </summary>
			string Element
			{
				get;
			}
		}
	}

	/// <summary>
	/// 帳票の明細行用クラス。
	/// </summary>
	class DetailBodyOutputEntity : IBodyOutputEntity
	{
		/// <summary>
		/// この帳票行の種類。
		/// </summary>
		public string RowType => "Detail";

		/// <summary>
		/// 元となる明細行。
		/// </summary>
		private BEElectronicInvoiceLine Source
		{
			get;
		}

		/// <summary>
		/// EL41 明細行品名を表す文字列を返します。
		/// </summary>
		public string ProductName => this.Source.ItemInfo.Name ?? string.Empty;

		/// <summary>
		/// EL39 明細行数量を表す文字列を返します。
		/// </summary>
		public string Quantity
		{
			get
			{
				// The quantity is divided only when a base quantity unit is set and differs from
				// the line's unit. Example: quantity 12 with a price base quantity of 6 prints 2.
				// A price base quantity of zero would throw a DivideByZeroException here.
				if (this.Source.PriceDetails.BaseQuantityUnit != BaseQuantityUnit.Empty
					&& this.Source.QuantityUnit != this.Source.PriceDetails.BaseQuantityUnit)
				{
					// 数量単位と基準数量単位が異なるときは、基準数量で割った値を出力する
					return OutputTextTool.GetFormattedDecimalText(this.Source.Quantity / this.Source.PriceDetails.PriceBaseQuantity, andMark: true);
				}

				return OutputTextTool.GetFormattedDecimalText(this.Source.Quantity, andMark: true);
			}
		}

		/// <summary>
		/// EL40 明細行単価を表す文字列を返します。
		/// </summary>
		public string NetPrice
		{
			get
			{
				// The unit price is shown only when it is per single unit. For any other base
				// quantity, such as 6, the column is left blank rather than showing a price that
				// doesn't match the quantity column.
				if (this.Source.PriceDetails.PriceBaseQuantity != 1M)
				{
					return string.Empty;
				}

				return OutputTextTool.GetFormattedDecimalText(this.Source.PriceDetails.NetPrice, andMark: true);
			}
		}

		/// <summary>
		/// EL42 明細行金額（調整前）を表す文字列を返します。
		/// </summary>
		public string BeforeAdjustmentMoney => OutputTextTool.GetFormattedDecimalText(this.Source.NetAmount - this.AdjustmentMoneyValue, andMark: true);

		/// <summary>
		/// 明細行調整金額。
		/// </summary>
		private decimal AdjustmentMoneyValue
		{
			get
			{
				// A null Charges or Allowances list counts as zero. Charges raise the adjustment
				// and allowances lower it. Example: charges 300 and allowances 100 give +200.
				var charges = this.Source.Charges?.Sum(target => target.Amount) ?? decimal.Zero;
				var allowances = this.Source.Allowances?.Sum(target => target.Amount) ?? decimal.Zero;
				return charges - allowances;
			}
		}

		/// <summary>
		/// EL43 明細行調整金額を表す文字列を返します。
		/// </summary>
		public string AdjustmentMoney => OutputTextTool.GetFormattedDecimalText(this.AdjustmentMoneyValue, andMark: true);

		/// <summary>
		/// EL44 明細行金額（調整後）を表す文字列を返します。
		/// </summary>
		public string NetAmount => OutputTextTool.GetFormattedDecimalText(this.Source.NetAmount, andMark: true);

		/// <summary>
		/// EL45 明細行税区分を表す文字列を返します。
		/// </summary>
		public string TaxRate => (this.Source.TAXInfos?.Count >= 1) ? OutputTextTool.GetTaxRateText(this.Source.TAXInfos.First().TAXRate, this.Source.TAXInfos.First().TAXCategory) : string.Empty;

		/// <summary>
		/// コンストラクタです。
		/// </summary>
		/// <param name="source">明細行。</param>
		public DetailBodyOutputEntity(BEElectronicInvoiceLine source)
		{
			if (source == null)
			{
				throw new TormetoArgumentException("想定外の引数が指定されています。");
			}

			this.Source = source;
		}
	}

	/// <summary>
	/// 帳票の明細見出し行用クラス。
	/// </summary>
	class DetailHeaderBodyOutputEntity : IBodyOutputEntity
	{
		/// <summary>
		/// この帳票行の種類。
		/// </summary>
		public string RowType => "DetailHeader";

		/// <summary>
		/// 元となる日付。
		/// </summary>
		private IntDate Date
		{
			get;
		}

		/// <summary>
		/// 元となる識別子。
		/// </summary>
		private string DespatchAdviceReference
		{
			get;
		}

		/// <summary>
		/// EL37 明細見出し
		/// </summary>
		public string DetailHeader
		{
			get
			{
				var dateInfo = "日付：" + OutputTextTool.GetDateText(this.Date, andMark: true);
				var despatchAdviceReferenceInfo = string.IsNullOrEmpty(this.DespatchAdviceReference) ? string.Empty : "識別子：" + this.DespatchAdviceReference;
				// Empty parts are dropped before joining, so a missing identifier leaves no
				// trailing space. The date part always has its label, so it is never dropped, even
				// when the date is empty.
				return string.Join(" ", new[] { dateInfo, despatchAdviceReferenceInfo }.Where(target => string.IsNullOrEmpty(target) == false));
			}
		}

		/// <summary>
		/// コンストラクタです。
		/// </summary>
		/// <param name="date">日付。</param>
		/// <param name="despatchAdviceReference">識別子。</param>
		public DetailHeaderBodyOutputEntity(IntDate date, string despatchAdviceReference)
		{
			// Neither value is checked. A null identifier is treated the same as an empty one.
			this.Date = date;
			this.DespatchAdviceReference = despatchAdviceReference;
		}
	}

	/// <summary>
	/// 明細行と明細見出し行のフォーマット上必要な空欄行用クラス。
	/// </summary>
	class BlankBodyOutputEntity : IBodyOutputEntity
	{
		// 実質内容が明細見出し行のクラスと一緒なので、この帳票行の種類。
		public string RowType => "DetailHeader";

		// 明細見出しに対して空文字を返します。
		public string DetailHeader => string.Empty;
	}

	/// <summary>
	/// 税区分集計ヘッダ。
	/// </summary>
	class TaxBreakdownCaptionBodyOutputEntity : IBodyOutputEntity
	{
		// この帳票行の種類。
		public string RowType => "TaxBreakdownCaption";
	}

	/// <summary>
	/// 税区分集計用クラス。
	/// </summary>
	class TaxBreakDownBodyOutputEntity : IBodyOutputEntity
	{
		/// <summary>
		/// この帳票行の種類。
		/// </summary>
		public string RowType => "TaxBreakdown";

		/// <summary>
		/// 元となる税区分集計。
		/// </summary>
		private BETaxBreakdown Source
		{
			get;
		}

		/// <summary>
		/// EL46 税区分集計情報-税率
		/// </summary>
		public string TaxRate => OutputTextTool.GetTaxRateText(this.Source.TaxRate, this.Source.TAXCategory);

		/// <summary>
		/// EK01 税区分集計情報-課税対象額
		/// </summary>
		public string TaxableAmount => OutputTextTool.GetFormattedDecimalText(this.Source.TaxableAmount, andMark: true);

		/// <summary>
		/// EK02 税区分集計情報-税額
		/// </summary>
		public string TaxAmount => OutputTextTool.GetFormattedDecimalText(this.Source.TaxAmount, andMark: true);

		/// <summary>
		/// コンストラクタです。
		/// </summary>
		/// <param name="source">元になる税区分集計。</param>
		public TaxBreakDownBodyOutputEntity(BETaxBreakdown source)
		{
			if (source == null)
			{
				throw new TormetoArgumentException("想定外の引数が指定されています。");
			}

			this.Source = source;
		}
	}
}
