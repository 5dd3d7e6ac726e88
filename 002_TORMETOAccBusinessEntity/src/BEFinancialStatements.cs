/*
 * Holds one 決算書 row with three amount columns, a has-value flag for each column, and a dictionary
 * of item names keyed by FinancialStatementsItemNameType. It overrides the
 * BEFinancialStatementsBase members, so code that sees only the base type can read a column by
 * index (0 to 2), look up or search the item names, and copy the amounts between rows. Index and
 * lookup misses return neutral values such as 0, false or an empty string instead of throwing. The
 * money members are plain auto-properties and keep no link to one another.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    #region タイムテーブル「決算書」を定義しているクラスです。
    /// <summary>
    /// タイムテーブル「決算書」を定義しているクラスです。
    /// </summary>
    [Serializable]
    public class BEFinancialStatements : BEFinancialStatementsBase
    {
        #region プロパティの定義
        /// <summary>
        /// 金額１を取得／設定します。
        /// </summary>
        [ToStringParameter]
        public decimal Money1
        {
            get;
            set;
        }

        /// <summary>
        /// 金額２を取得／設定します。
        /// </summary>
        [ToStringParameter]
        public decimal Money2
        {
            get;
            set;
        }

        /// <summary>
        /// 金額３を取得／設定します。
        /// </summary>
        [ToStringParameter]
        public decimal Money3
        {
            get;
            set;
        }

        /// <summary>
        /// 金額１値有無を取得／設定します。
        /// </summary>
        public bool HasMoney1
        {
            get;
            set;
        }

        /// <summary>
        /// 金額２値有無を取得／設定します。
        /// </summary>
        public bool HasMoney2
        {
            get;
            set;
        }

        /// <summary>
        /// 金額３値有無を取得／設定します。
        /// </summary>
        public bool HasMoney3
        {
            get;
            set;
        }

        /// <summary>
        /// 項目名を保持したディクショナリを取得／設定します。
        /// </summary>
        public Dictionary<FinancialStatementsItemNameType, string> ItemNameDictionary
        {
            get;
            set;
        }
        #endregion

        #region メソッドの定義
        /// <summary>
        /// プロパティ値をコピーします。
        /// </summary>
        public void CopyTo(BEFinancialStatements obj)
        {
            // Passes the target straight to the base copy; this class adds no field-by-field
            // copying of its own.
            base.CopyTo(obj);
        }

        /// <summary>
        /// クローンを作成します。
        /// </summary>
        public new BEFinancialStatements Clone()
        {
            // The base clone is cast back to this type, so the object it returns must be a
            // BEFinancialStatements or the cast throws InvalidCastException.
            return (BEFinancialStatements)base.Clone();
        }

        /// <summary>
        /// 指定した金額列の金額を取得します。
        /// </summary>
        /// <param name="moneyColumnIndex">金額列ｲﾝﾃﾞｯｸｽ（0, 1, 2）</param>
        /// <returns>金額</returns>
        public override decimal GetMoney(int moneyColumnIndex)
        {
            // Indexes 0, 1 and 2 select Money1, Money2 and Money3. Any other index, negative ones
            // included, returns 0 instead of throwing, so a 0 result can mean a bad index or a
            // real zero amount; HasMoney with the same index tells these apart.
            if (moneyColumnIndex == 0)
            {
                return Money1;
            }
            else if (moneyColumnIndex == 1)
            {
                return Money2;
            }
            else if (moneyColumnIndex == 2)
            {
                return Money3;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// 指定した金額列が値ありを保持するかどうかを取得します。
        /// </summary>
        /// <param name="moneyColumnIndex">金額列ｲﾝﾃﾞｯｸｽ（0, 1, 2）</param>
        /// <returns>値ありだとtrue。それ以外ならfalse</returns>
        public override bool HasMoney(int moneyColumnIndex)
        {
            // Uses the same 0 to 2 mapping as GetMoney. An index outside that range reads as "no
            // value" (false) and does not throw.
            if (moneyColumnIndex == 0)
            {
                return HasMoney1;
            }
            else if (moneyColumnIndex == 1)
            {
                return HasMoney2;
            }
            else if (moneyColumnIndex == 2)
            {
                return HasMoney3;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 指定したタイプの項目名を取得します。
        /// </summary>
        /// <param name="type">タイプ</param>
        /// <returns>項目名</returns>
        public override string GetItemName(FinancialStatementsItemNameType type)
        {
            // A row whose dictionary was never assigned counts as having no names, so callers get
            // an empty string and never a NullReferenceException.
            if (ItemNameDictionary == null)
            {
                return string.Empty;
            }

            string itemName;
            // A key missing from the dictionary also gives an empty string. A key that is present
            // returns its stored value unchanged, which may itself be null or empty.
            if (ItemNameDictionary.TryGetValue(type, out itemName) == false)
            {
                return string.Empty;
            }

            return itemName;
        }

        /// <summary>
        /// 項目名に一致する値がディクショナリ内にあるかを判定します。
        /// </summary>
        /// <param name="itemName">項目名</param>
        /// <returns>あるかならtrue。それ以外ならfalse</returns>
        internal override bool HasItemName(string itemName)
        {
            if (ItemNameDictionary == null)
            {
                return false;
            }

            // Only non-empty stored names can match, and matching uses ordinal string equality.
            // For example, with values {"売上高", ""}, "売上高" gives true, while "" or null gives false
            // even though an empty value is stored.
            return ItemNameDictionary.Values.Any(target => ((string.IsNullOrEmpty(target) == false) && (target == itemName)));
        }

        /// <summary>
        /// 金額プロパティに元の金額プロパティをそのままコピーします。
        /// </summary>
        /// <param name="source">コピー元</param>
        internal override void TransferMoney(BEFinancialStatementsBase source)
        {
            // A null source, or a source of any other BEFinancialStatementsBase subtype, makes
            // this a silent no-op.
            BEFinancialStatements sourceCopy = source as BEFinancialStatements;
            if (sourceCopy == null)
            {
                return;
            }

            // Only the three amounts are copied. This row keeps its own HasMoney1 to HasMoney3
            // flags and its own ItemNameDictionary, so a copied amount can sit beside a false
            // has-value flag.
            Money1 = sourceCopy.Money1;
            Money2 = sourceCopy.Money2;
            Money3 = sourceCopy.Money3;
        }
        #endregion

        #region プロパティのオーバーライド
        /// <summary>
        /// エンティティの表示名を取得します。
        /// </summary>
        public override string DisplayEntity
        {
            get
            {
                // Returns a fixed label that does not depend on any property value.
                return "決算書";
            }
        }
        #endregion
    }
    #endregion
}
