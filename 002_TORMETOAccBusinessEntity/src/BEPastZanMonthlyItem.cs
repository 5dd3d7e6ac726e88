/*
 * Holds one month's figures for a past-year actual record: the month, the tax calculation mode,
 * the amount and the tax amount. Validate accepts every instance and GetInvalidMessage returns the
 * initial empty string, so no field here is range-checked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// BEPastZanMonthlyItemエンティティクラスです。
    /// </summary>
    [Serializable()]
    public class BEPastZanMonthlyItem : BusinessEntityBase, IMasterEntity
    {
        #region メンバー

        #region ラベル定義

        /// <summary>
        /// 月度のキャプションを定義します。
        /// </summary>
        public const string MonthCaption = "月度";
        /// <summary>
        /// 税計算モードのキャプションを定義します。
        /// </summary>
        public const string TaxCalcModeCaption = "税計算モード";

        /// <summary>
        /// 金額のキャプションを定義します。
        /// </summary>
        public const string MoneyCaption = "金額";

        /// <summary>
        /// 消費税額のキャプションを定義します。
        /// </summary>
        public const string TaxMoneyCaption = "消費税額";

        #endregion ラベル定義

        #endregion メンバー

        #region プロパティ

        #region 共通項目

        /// <summary>
        /// 月度を取得または設定します。
        /// </summary>
        [ToStringParameter]
        public int Month { get; set; }

        /// <summary>
        /// 税計算モードを取得または設定します。
        /// </summary>
        public TaxCalcMode TaxCalcMode { get; set; }

        /// <summary>
        /// Starts at 0, and the setter applies no sign or scale rule.
        /// </summary>
        private decimal m_Money = 0;

        /// <summary>
        /// 金額を取得または設定します。
        /// </summary>
        public decimal Money
        {
            get
            {
                return this.m_Money;
            }
            set
            {
                this.m_Money = value;
            }
        }

        /// <summary>
        /// Starts at 0 and is stored as given, separately from Money.
        /// </summary>
        private decimal m_TaxMoney = 0;

        /// <summary>
        /// 消費税額を取得または設定します。
        /// </summary>
        public decimal TaxMoney
        {
            get
            {
                return this.m_TaxMoney;
            }
            set
            {
                this.m_TaxMoney = value;
            }
        }

        #endregion 共通項目

        #endregion プロパティ

        #region メソッド

        /// <summary>
        /// 受取ったオブジェクトにプロパティ値をコピーします。
        /// </summary>
        /// <param name="obj">受取る側のオブジェクト</param>
        public void CopyTo(BEPastZanMonthlyItem obj)
        {
            // Copying is left entirely to the base class.
            base.CopyTo(obj);
        }

        /// <summary>
        /// 自身のコピーを作成します。
        /// </summary>
        /// <returns>コピーを返します。</returns>
        public new BEPastZanMonthlyItem Clone()
        {
            // The cast succeeds only when the base clone keeps the runtime type
            // BEPastZanMonthlyItem.
            return (BEPastZanMonthlyItem)base.Clone();
        }

        #region エンティティ実装

        /// <summary>
        /// エンティティの画面表示名を取得します。
        /// </summary>
        public string DisplayEntity
        {
            get
            {
                var sb = new StringBuilder();
                // A fixed label that is the same for every month and amount.
                sb.Append("月次金額");

                return sb.ToString();
            }
        }

        /// <summary>
        /// InvalidMessage項目の内容を返します。
        /// </summary>
        /// <returns></returns>
        public string GetInvalidMessage()
        {
            // Nothing in this class writes m_InvalidMessage, so this returns its initial empty
            // string.
            return this.m_InvalidMessage;
        }

        #endregion エンティティ実装

        #region 共通Validate

        /// <summary>
        /// プロパティの値チェックを行います。
        /// </summary>
        /// <returns>エラーなし＝true／エラーあり＝false</returns>
        public bool Validate()
        {
            // Returns true without examining Month, TaxCalcMode, Money or TaxMoney.
            return true;
        }

        #endregion 共通Validate

        #region プライベート

        private string m_InvalidMessage = string.Empty;

        #endregion プライベート

        #endregion メソッド
    }
}
