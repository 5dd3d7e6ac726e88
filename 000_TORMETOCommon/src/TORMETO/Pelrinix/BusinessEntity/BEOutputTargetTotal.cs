/*
 * Supplies one balance-table column. Its value is each row's Hasseigaku, and its heading is chosen
 * from the business type and account given to the constructor. The heading is recomputed on every
 * read through the static GetKamokuName, while the column name stays the fixed "Total".
 */
using System;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 残高表の期間の発生額（B：仮受金・前受金・前払金の計上）の列です。
    /// </summary>
    [Serializable]
    public class BEOutputTargetTotal : IBalanceOutputTarget
    {
        /// <summary>コンストラクタ</summary>
        /// <param name="systemKubun">業務</param>
        /// <param name="kamoku">科目</param>
        public BEOutputTargetTotal(PelrinixKanApplicationType systemKubun, NSKamokuType kamoku)
        {
            this.SystemKubun = systemKubun;
            this.Kamoku = kamoku;
        }

        /// <summary>業務</summary>
        public PelrinixKanApplicationType SystemKubun { get; private set; }

        /// <summary>科目</summary>
        public NSKamokuType Kamoku { get; private set; }

        /// <summary>
        /// 業務と科目の名前です（売上側：仮受金・前受金、仕入側：仮払金・前払金）。
        /// </summary>
        public static string GetKamokuName(PelrinixKanApplicationType systemKubun, NSKamokuType kamoku)
        {
            // Only Shiharai counts as the purchase side; every other business type gets the
            // sales-side names.
            bool shiharai = systemKubun == PelrinixKanApplicationType.Shiharai;
            if (kamoku == NSKamokuType.KARIUKE)
            {
                return shiharai ? "仮払金" : "仮受金";
            }
            // Any account other than KARIUKE falls through to here. For example, Shiharai with
            // such an account gives 前払金.
            return shiharai ? "前払金" : "前受金";
        }

        /// <summary>列の名前</summary>
        public string Name { get { return "Total"; } }

        /// <summary>見出し</summary>
        public string Title { get { return GetKamokuName(this.SystemKubun, this.Kamoku); } }

        /// <summary>行のこの列の金額を返します。</summary>
        public decimal GetValue(BEBalance balance)
        {
            return balance.Hasseigaku;
        }
    }
}
