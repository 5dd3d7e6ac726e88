/*
 * Holds one month's amount inside a report row. BEInTranAdjustedDataReport keeps a list of these
 * and matches them by Month when it adds rows together or resets them. Validation always passes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 月次項目のクラスです。
    /// </summary>
    [Serializable]
    public class BEInTranAdjustedDataMonthlyItem : BusinessEntityBase, ICloneable, IBusinessEntityBase, TORMETO.BaseFramework.IMasterEntity
    {
        /// <summary>
        /// Nothing in this class assigns this, so GetInvalidMessage always returns an empty string.
        /// </summary>
        private string m_InvalidMessage = string.Empty;

        /// <summary>
        /// These are caption strings for the Month and Money fields.
        /// </summary>
        public const string MonthCaption = "月度";
        public const string MoneyCaption = "金額";

        #region アクセサ

        /// <summary>
        /// 月度
        /// </summary>
        [ToStringParameter]
        public int Month { get; set; }

        /// <summary>
        /// 金額
        /// </summary>
        private decimal m_Money = 0;
        /// <summary>
        /// MergeLineData adds to or subtracts from this value, and ResetMoney sets it to 0.
        /// </summary>
        public decimal Money { get { return m_Money; } set { m_Money = value; } }

        #endregion アクセサ

        #region インタフェースメソッド

        /// <summary>
        /// 引数のオブジェクトにプロパティの値をコピーします。
        /// </summary>
        /// <param name="obj">コピー先のオブジェクト</param>
        public void CopyTo(BEInTranAdjustedDataMonthlyItem obj)
        {
            // All copying is left to the base class.
            base.CopyTo(obj);
        }

        /// <summary>
        /// オブジェクトのクローンを取得します。
        /// </summary>
        /// <returns>現在のオブジェクトのクローン</returns>
        public new BEInTranAdjustedDataMonthlyItem Clone()
        {
            // Hides the base Clone and casts its result to this type.
            return (BEInTranAdjustedDataMonthlyItem)base.Clone();
        }

        /// <summary>
        /// 表示用エンティティ名を取得します。
        /// </summary>
        public string DisplayEntity
        {
            get
            {
                // Always builds the same fixed label.
                StringBuilder sb = new StringBuilder();
                sb.Append("月次金額");
                return sb.ToString();
            }
        }

        /// <summary>
        /// エラーメッセージを返します。
        /// </summary>
        /// <returns>エラー</returns>
        public string GetInvalidMessage()
        {
            return m_InvalidMessage;
        }

        /// <summary>
        /// 検証処理を行います。
        /// </summary>
        /// <returns>検証結果</returns>
        public Boolean Validate()
        {
            // Performs no checks and always returns true.
            return true;
        }
        #endregion
    }
}
