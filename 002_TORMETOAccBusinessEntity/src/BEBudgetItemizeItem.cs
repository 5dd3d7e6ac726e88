/*
 * Holds one itemised budget line: month, description, unit price, two quantity and unit pairs,
 * budget amount and internal transaction type. The string setters turn null into empty and trim
 * the end, so stored text is never null. Each property has a public static Validate method that
 * hands its checks to ValidateItemHelper. Validate calls all nine with throwOnError true and
 * catches each TormetoBEException separately, so every failing property adds a line to
 * m_InvalidMessage. The money and quantity bounds used are the same figures as the limits in
 * BudgetDefine.
 */
using System;
using System.Collections.Generic;
using System.Text;

using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
	/// <summary>
	/// 予算内訳項目クラスを表す。
	/// </summary>
	[Serializable]
	public class BEBudgetItemizeItem :  BusinessEntityBase, ICloneable, IMasterEntity
	{
		/// <summary>
		/// Lines from the last Validate call; empty before any call and after a call that passes.
		/// </summary>
		private string m_InvalidMessage = String.Empty;

		/// <summary>予算内訳項目 テーブル名日本語名称</summary>
		public const string MasterName = "内訳項目";

        /// <summary>月度 項目日本語名称</summary>
        public const string MonthCaption = "月度";
        private int m_Month;

        /// <summary>内訳内容 項目日本語名称</summary>
        public const string SummaryCaption = "内訳内容";
        /// <summary>内訳内容 最大桁数</summary>
        public const int SummaryLength = 36;
        private string m_Summary = String.Empty;

        /// <summary>単価 項目日本語名称</summary>
        public const string PriceCaption = "単価";
        private decimal m_Price;

        /// <summary>数量1 項目日本語名称</summary>
        public const string Quantity1Caption = "数量1";
        private decimal m_Quantity1;

        /// <summary>単位1 項目日本語名称</summary>
        public const string Unit1Caption = "単位1";
        /// <summary>単位1 最大桁数</summary>
        public const int Unit1Length = 4;
        private string m_Unit1 = String.Empty;

        /// <summary>数量2 項目日本語名称</summary>
        public const string Quantity2Caption = "数量2";
        private decimal m_Quantity2;

        /// <summary>単位2 項目日本語名称</summary>
        public const string Unit2Caption = "単位2";
        /// <summary>単位2 最大桁数</summary>
        public const int Unit2Length = 4;
        private string m_Unit2 = String.Empty;

        /// <summary>予算額 項目日本語名称</summary>
        public const string BudgetMoneyCaption = "予算額";
        private decimal m_BudgetMoney;

        /// <summary>内部取引区分 項目日本語名称</summary>
        public const string InTranTypeCaption = "内部取引区分";
        /// <summary>
        /// Holds the enum's default value until set; ValidateInTranType checks whatever value is
        /// held.
        /// </summary>
        private InTranType m_InTranType;

        /// <summary>月度を、整数で取得、設定します。</summary>
		public int Month
		{
            get { return this.m_Month; }
            set { this.m_Month = value; }
		}

        /// <summary>内訳内容を、文字列で取得、設定します。</summary>
        public string Summary
        {
            get { return this.m_Summary; }
            // Null becomes empty and trailing spaces are dropped, so "Rent  " is stored as "Rent"
            // and only those four characters count toward SummaryLength.
            set { this.m_Summary = (value ?? String.Empty).TrimEnd(); }
        }

        /// <summary>単価を、decimalで取得、設定します。</summary>
        public decimal Price
        {
            get { return this.m_Price; }
            set { this.m_Price = value; }
        }

        /// <summary>数量1を、decimalで取得、設定します。</summary>
        public decimal Quantity1
        {
            get { return this.m_Quantity1; }
            set { this.m_Quantity1 = value; }
        }

        /// <summary>単位1を、stringで取得、設定します。</summary>
        public string Unit1
        {
            get { return this.m_Unit1; }
            // Same normalisation as Summary, applied before the four-character length check.
            set { this.m_Unit1 = (value ?? String.Empty).TrimEnd(); }
        }

        /// <summary>数量2を、decimalで取得、設定します。</summary>
        public decimal Quantity2
        {
            get { return this.m_Quantity2; }
            set { this.m_Quantity2 = value; }
        }

        /// <summary>単位2を、stringで取得、設定します。</summary>
        public string Unit2
        {
            get { return this.m_Unit2; }
            set { this.m_Unit2 = (value ?? String.Empty).TrimEnd(); }
        }

        /// <summary>予算額 プロパティ</summary>
        public decimal BudgetMoney
        {
            get { return this.m_BudgetMoney; }
            set { this.m_BudgetMoney = value; }
        }

        /// <summary>内部取引区分 プロパティ</summary>
        [ToStringParameter]
        public InTranType InTranType
        {
            get { return this.m_InTranType; }
            set { this.m_InTranType = value; }
        }

        /// <summary>
        /// 予算内訳項目をオブジェクトの複製をする
        /// </summary>
        /// <param name="obj">コピー先</param>
        public void CopyTo(BEBudgetItemizeItem obj)
        {
            base.CopyTo(obj);
        }

        /// <summary>
        /// 予算内訳項目をオブジェクトの複製をする
        /// </summary>
        /// <returns>複製先のオブジェクト</returns>
        new public BEBudgetItemizeItem Clone()
        {
            return (BEBudgetItemizeItem)base.Clone();
        }

        /// <summary>
        /// 予算内訳項目の表示文字列を取得します。
        /// </summary>
        /// <remarks>
        /// 表示文字列の書式は以下の通り。<br />
        /// [マスタ名称]
        /// </remarks>
        /// <returns>表示文字列</returns>
        new public string DisplayEntity
        {
            get
            {
                StringBuilder displayMessage = new StringBuilder();
                // Only the master name is shown; no field values appear.
                displayMessage.Append(MasterName);
                return displayMessage.ToString();
            }
        }

        public string GetInvalidMessage()
        {
            // Text left by the last Validate call; unless Validate has been called first, this is
            // empty.
            return m_InvalidMessage;
        }
        /// <summary>
        /// 予算内訳項目エンティティの整合性をチェックします。
        /// </summary>
        /// <remarks>
        /// 予算内訳項目の各プロパティの整合性をチェックします。
        /// </remarks>
        /// <returns>整合性が検証されていればtrue、整合性に問題があればfalse</returns>
        public bool Validate()
        {
            System.Text.StringBuilder invalidMessage = new System.Text.StringBuilder();
            // Cleared up front so that a passing call does not leave an earlier failure in place.
            m_InvalidMessage = string.Empty;

            // Every check is wrapped separately, so a bad month does not stop the other eight from
            // being checked and reported.
            try
            {
                // Each check gets the property value itself as its tag.
                ValidateMonth(this.Month, true, this.Month);
            }
            catch (TormetoBEException ex)
            {
                invalidMessage.AppendLine(ex.Message);
            }

            try
            {
                ValidateSummary(this.Summary, true, this.Summary);
            }
            catch (TormetoBEException ex)
            {
                invalidMessage.AppendLine(ex.Message);
            }

            try
            {
                ValidatePrice(this.Price, true, this.Price);
            }
            catch (TormetoBEException ex)
            {
                invalidMessage.AppendLine(ex.Message);
            }

            try
            {
                ValidateQuantity1(this.Quantity1, true, this.Quantity1);
            }
            catch (TormetoBEException ex)
            {
                invalidMessage.AppendLine(ex.Message);
            }

            try
            {
                ValidateUnit1(this.Unit1, true, this.Unit1);
            }
            catch (TormetoBEException ex)
            {
                invalidMessage.AppendLine(ex.Message);
            }

            try
            {
                ValidateQuantity2(this.Quantity2, true, this.Quantity2);
            }
            catch (TormetoBEException ex)
            {
                invalidMessage.AppendLine(ex.Message);
            }

            try
            {
                ValidateUnit2(this.Unit2, true, this.Unit2);
            }
            catch (TormetoBEException ex)
            {
                invalidMessage.AppendLine(ex.Message);
            }

            try
            {
                ValidateBudgetMoney(this.BudgetMoney, true, this.BudgetMoney);
            }
            catch (TormetoBEException ex)
            {
                invalidMessage.AppendLine(ex.Message);
            }

            try
            {
                ValidateInTranType(this.InTranType, true, this.InTranType);
            }
            catch (TormetoBEException ex)
            {
                invalidMessage.AppendLine(ex.Message);
            }

            // Any appended line means at least one check failed; the joined text is then stored
            // and false returned.
            if (0 < invalidMessage.Length)
            {
                m_InvalidMessage = invalidMessage.ToString();
                return false;
            }
            return true;
        }

        /// <summary>
        /// 月度の整合性をチェックします。
        /// </summary>
        /// <param name="month">月度プロパティの値</param>
        /// <param name="throwOnError">エラー発生の有無を変更します。</param>
        /// <param name="tag">エラーが発生した場合に、そのエラーの発生源オブジェクト(例外のTag)に設定される値を指定します。</param>
        /// <returns>整合性が検証されていればtrue、整合性に問題があればfalse</returns>
        public static bool ValidateMonth(int month, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, delegate
            {
                // The bounds passed are 0 and 12; BEBudgetMonthlyItem.ValidateMonth passes 1 and
                // 12 for its month.
                EntityValidator.CheckGreater(month, 0, MonthCaption, tag);
                EntityValidator.CheckLessThan(month, 12, MonthCaption, tag);

            });
        }

        /// <summary>
        /// 内訳内容の整合性をチェックします。
        /// </summary>
        /// <param name="summary">内訳内容プロパティの値</param>
        /// <param name="throwOnError">エラー発生の有無を変更します。</param>
        /// <param name="tag">エラーが発生した場合に、そのエラーの発生源オブジェクト(例外のTag)に設定される値を指定します。</param>
        /// <returns>整合性が検証されていればtrue、整合性に問題があればfalse</returns>
        public static bool ValidateSummary(string summary, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, delegate
            {
                // The checks run null, then length against 36, then empty, so the empty check runs
                // last. An item whose Summary was never set holds an empty string, because the
                // field starts empty and the setter maps null to empty.
                EntityValidator.CheckNull(summary, SummaryCaption, tag);
                EntityValidator.CheckLength(summary, SummaryLength, SummaryCaption, tag);
                EntityValidator.CheckEmpty(summary, SummaryCaption, tag);
            });

        }

        /// <summary>
        /// 単価の整合性をチェックします。
        /// </summary>
        /// <param name="price">単価プロパティの値</param>
        /// <param name="throwOnError">エラー発生の有無を変更します。</param>
        /// <param name="tag">エラーが発生した場合に、そのエラーの発生源オブジェクト(例外のTag)に設定される値を指定します。</param>
        /// <returns>整合性が検証されていればtrue、整合性に問題があればfalse</returns>
        public static bool ValidatePrice(decimal price, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, delegate
            {
                // These bounds are BudgetDefine.MinimumMoney and MaximumMoney written out: eleven
                // nines below zero and twelve above, matching MaxDigitMinus (11) and MaxDigitPlus
                // (12).
                EntityValidator.CheckGreater(price, -99999999999m, PriceCaption, tag);
                EntityValidator.CheckLessThan(price, 999999999999m, PriceCaption, tag);
                // Passes 0 here, while the quantity checks pass 2; the bound literals here have no
                // decimals and the quantity bounds have two.
                EntityValidator.CheckZeroEnd(price, 0, PriceCaption, tag);
            });
        }

        /// <summary>
        /// 数量1の整合性をチェックします。
        /// </summary>
        /// <param name="quantity1">数量1プロパティの値</param>
        /// <param name="throwOnError">エラー発生の有無を変更します。</param>
        /// <param name="tag">エラーが発生した場合に、そのエラーの発生源オブジェクト(例外のTag)に設定される値を指定します。</param>
        /// <returns>整合性が検証されていればtrue、整合性に問題があればfalse</returns>
        public static bool ValidateQuantity1(decimal quantity1, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, delegate
            {
                // These bounds equal BudgetDefine.MinimumQuantity and MaximumQuantity, -999.99 and
                // 9999.99, so the negative side allows one digit fewer before the point.
                EntityValidator.CheckGreater(quantity1, -999.99m, Quantity1Caption, tag);
                EntityValidator.CheckLessThan(quantity1, 9999.99m, Quantity1Caption, tag);
                EntityValidator.CheckZeroEnd(quantity1, 2, Quantity1Caption, tag);
            });

        }

        /// <summary>
        /// 単位1の整合性をチェックします。
        /// </summary>
        /// <param name="unit1">単位1プロパティの値</param>
        /// <param name="throwOnError">エラー発生の有無を変更します。</param>
        /// <param name="tag">エラーが発生した場合に、そのエラーの発生源オブジェクト(例外のTag)に設定される値を指定します。</param>
        /// <returns>整合性が検証されていればtrue、整合性に問題があればfalse</returns>
        public static bool ValidateUnit1(string unit1, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, delegate
            {
                // Units get a null check and a length check but, unlike Summary, no empty check.
                EntityValidator.CheckNull(unit1, Unit1Caption, tag);
                EntityValidator.CheckLength(unit1, Unit1Length, Unit1Caption, tag);
            });
        }

        /// <summary>
        /// 数量2の整合性をチェックします。
        /// </summary>
        /// <param name="quantity2">数量2プロパティの値</param>
        /// <param name="throwOnError">エラー発生の有無を変更します。</param>
        /// <param name="tag">エラーが発生した場合に、そのエラーの発生源オブジェクト(例外のTag)に設定される値を指定します。</param>
        /// <returns>整合性が検証されていればtrue、整合性に問題があればfalse</returns>
		public static bool ValidateQuantity2(decimal quantity2, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, delegate
            {
                // Same bounds and decimal argument as ValidateQuantity1.
                EntityValidator.CheckGreater(quantity2, -999.99m, Quantity2Caption, tag);
                EntityValidator.CheckLessThan(quantity2, 9999.99m, Quantity2Caption, tag);
                EntityValidator.CheckZeroEnd(quantity2, 2, Quantity2Caption, tag);
            });
        }

        /// <summary>
        /// 単位2の整合性をチェックします。
        /// </summary>
        /// <param name="unit2">単位2プロパティの値</param>
        /// <param name="throwOnError">エラー発生の有無を変更します。</param>
        /// <param name="tag">エラーが発生した場合に、そのエラーの発生源オブジェクト(例外のTag)に設定される値を指定します。</param>
        /// <returns>整合性が検証されていればtrue、整合性に問題があればfalse</returns>
		public static bool ValidateUnit2(string unit2, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, delegate
            {
                // Same pair of checks as ValidateUnit1, against Unit2Length (4).
                EntityValidator.CheckNull(unit2, Unit2Caption, tag);
                EntityValidator.CheckLength(unit2, Unit2Length, Unit2Caption, tag);
            });
        }

        /// <summary>
        /// 予算額の整合性をチェックします。
        /// </summary>
        /// <param name="budgetMoney">予算額プロパティの値</param>
        /// <param name="throwOnError">エラー発生の有無を変更します。</param>
        /// <param name="tag">エラーが発生した場合に、そのエラーの発生源オブジェクト(例外のTag)に設定される値を指定します。</param>
        /// <returns>整合性が検証されていればtrue、整合性に問題があればfalse</returns>
        public static bool ValidateBudgetMoney(decimal budgetMoney, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, delegate
            {
                // Same bounds and decimal argument as ValidatePrice, matching the money limits in
                // BudgetDefine.
                EntityValidator.CheckGreater(budgetMoney, -99999999999m, BudgetMoneyCaption, tag);
                EntityValidator.CheckLessThan(budgetMoney, 999999999999m, BudgetMoneyCaption, tag);
                EntityValidator.CheckZeroEnd(budgetMoney, 0, BudgetMoneyCaption, tag);
            });
        }

        /// <summary>
        /// 内部取引区分の整合性をチェックします。
        /// </summary>
        /// <param name="inTranType">内部取引区分プロパティの値</param>
        /// <param name="throwOnError">エラー発生の有無を変更します。</param>
        /// <param name="tag">エラーが発生した場合に、そのエラーの発生源オブジェクト(例外のTag)に設定される値を指定します。</param>
        /// <returns>整合性が検証されていればtrue、整合性に問題があればfalse</returns>
		public static bool ValidateInTranType(InTranType inTranType, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, delegate
            {
                // The property accepts any value of the enum's underlying type, so this check
                // against typeof(InTranType) is where the held value is compared with the enum.
                EntityValidator.CheckEnum(inTranType, typeof(InTranType), InTranTypeCaption, tag);
            });
        }
	}
}
