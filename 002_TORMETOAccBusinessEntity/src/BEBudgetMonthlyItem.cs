/*
 * Holds one month of a budget: the month number, its budget amount and its actual amount. Validate
 * checks the month and the budget amount through the static ValidateMonth and ValidateMoney, each
 * in its own try block, and keeps the joined failure lines for GetInvalidMessage.
 */
using System;
using System.Collections.Generic;
using System.Text;

using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
	/// <summary>
	/// 予算月次項目のエンティティを表します。
	/// </summary>
	[Serializable]
	public class BEBudgetMonthlyItem : BusinessEntityBase, ICloneable, IMasterEntity
	{
		/// <summary>
		/// Lines from the last Validate call; empty before any call and after a passing one.
		/// </summary>
		private string m_InvalidMessage = String.Empty;

		/// <summary>予算月次項目 テーブル名日本語名称</summary>
		public const string MasterName = "月次項目";

        /// <summary>月度 項目日本語名称</summary>
        public const string MonthCaption = "月度";
        private int m_Month;

        /// <summary>月度予算額 項目日本語名称</summary>
        public const string MoneyCaption = "月度予算額";
        private decimal m_Money;

        /// <summary>月度実績額 項目日本語名称</summary>
        public const string MoneyResultCaption = "実績額";
        private decimal m_MoneyResult;


        /// <summary>月度を、整数で取得、設定します。</summary>
		public int Month
		{
            get { return this.m_Month; }
            set { this.m_Month = value; }
		}

        /// <summary>月度予算額を、decimalで取得、設定します。</summary>
        public decimal Money
        {
            get { return this.m_Money; }
            set { this.m_Money = value; }
        }

        /// <summary>月度実績額を、decimalで取得、設定します。</summary>
        public decimal MoneyResult
        {
            get { return this.m_MoneyResult; }
            set { this.m_MoneyResult = value; }
        }

        /// <summary>
        /// 予算月次項目をオブジェクトの複製をする
        /// </summary>
        /// <param name="obj">コピー先</param>
        public void CopyTo(BEBudgetMonthlyItem obj)
        {
            base.CopyTo(obj);
        }

        /// <summary>
        /// 予算月次項目をオブジェクトの複製をする
        /// </summary>
        /// <returns>複製先のオブジェクト</returns>
        new public BEBudgetMonthlyItem Clone()
        {
            // The cast relies on base.Clone returning a BEBudgetMonthlyItem; any other type would
            // throw InvalidCastException.
            return (BEBudgetMonthlyItem)base.Clone();
        }

        /// <summary>
        /// 予算月次項目の表示文字列を取得します。
        /// </summary>
        /// <remarks>
        /// 表示文字列の書式は以下の通り。<br />
        /// [マスタ名称]
        /// </remarks>
        /// <value>表示文字列</value>
        public string DisplayEntity
        {
            get
            {
                StringBuilder displayMessage = new StringBuilder();
                // Only the master name; the month and amounts are not part of the display text.
                displayMessage.Append(MasterName);
                return displayMessage.ToString();
            }
        }

        /// <summary>
        /// 妥当性チェックに失敗した項目のエラー情報を取得します。
        /// </summary>
        /// <returns>エラー情報。</returns>
        /// <remarks>
        /// エラー情報は改行(CRLF)で区切られています。 
        /// </remarks>
        public string GetInvalidMessage()
        {
            return m_InvalidMessage;
        }

        /// <summary>
        /// 予算月次項目エンティティの整合性をチェックします。
        /// </summary>
        /// <remarks>
        /// 予算月次項目のプロパティの整合性をチェックします。
        /// </remarks>
        /// <returns>整合性が検証されていればtrue、整合性に問題があればfalse</returns>
        public bool Validate()
        {
            StringBuilder invalidMessageBuilder = new StringBuilder();
            // Reset first so that an earlier failure is not reported after a passing call.
            m_InvalidMessage = string.Empty;

            // Separate try blocks let a bad month and a bad amount both be reported in one call.
            try
            {
                // The month value itself is the tag.
                ValidateMonth(this.Month, true, this.Month);
            }
            catch (TormetoBEException ex)
            {
                invalidMessageBuilder.AppendLine(ex.Message);
            }

            try
            {
                ValidateMoney(this.Money, true, this.Money);
            }
            catch (TormetoBEException ex)
            {
                invalidMessageBuilder.AppendLine(ex.Message);
            }

            // Any appended line means a check failed; the text is then stored and false returned.
            if (0 < invalidMessageBuilder.Length)
            {
                m_InvalidMessage = invalidMessageBuilder.ToString();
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
                // The bounds are 1 and 12, whereas BEBudgetItemizeItem.ValidateMonth passes 0 as
                // the lower bound.
                EntityValidator.CheckGreater(month, 1, MonthCaption, tag);
                EntityValidator.CheckLessThan(month, 12, MonthCaption, tag);
            });
        }

        /// <summary>
        /// 月度予算額の整合性をチェックします。
        /// </summary>
        /// <param name="money">月度予算額</param>
        /// <param name="throwOnError">エラー発生の有無を変更します。</param>
        /// <param name="tag">エラーが発生した場合に、そのエラーの発生源オブジェクト(例外のTag)に設定される値を指定します。</param>
        /// <returns>整合性が検証されていればtrue、整合性に問題があればfalse</returns>
        public static bool ValidateMoney(decimal money, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, delegate
            {
                // Only the decimal check runs, with 0 as in the other money checks; unlike
                // BEBudgetItemizeItem.ValidateBudgetMoney, no range is checked against the
                // BudgetDefine money limits.
                EntityValidator.CheckZeroEnd(money, 0, MoneyCaption, tag);
            });
        }
    }
}
