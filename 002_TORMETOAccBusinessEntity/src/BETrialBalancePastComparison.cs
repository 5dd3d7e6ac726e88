/*
 * Represents one row of the comparative financial statements, holding an amount and a ratio per
 * year column in ItemDictionary, keyed by YearColumnType. A report column index is turned into a
 * key by rebuilding the column list from ComparePeriod and IsOutputDifferenceAndRatio on every
 * call. Both properties must therefore be set before any accessor is used, and they must match how
 * the dictionary was filled. The internal overrides judge zero rows and plus calculations from the
 * amounts, and copy amounts over from another row of the same type.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 比較財務諸表Entity
    /// </summary>
    [Serializable]
    public class BETrialBalancePastComparison : BETrialBalanceBase, IBusinessEntityBase
    {
        #region プロパティ
        /// <summary>
        /// 比較財務諸表項目辞書
        /// </summary>
        public Dictionary<YearColumnType, BETrialBalancePastComparisonItem> ItemDictionary { get; set; }

        /// <summary>
        /// 比較期数
        /// </summary>
        [ToStringParameter]
        public ComparePeriod ComparePeriod { get; set; }

        /// <summary>
        /// 増減と構成比も表示するか
        /// </summary>
        [ToStringParameter]
        public bool IsOutputDifferenceAndRatio { get; set; }

        /// <summary>
        /// Entityの表示名
        /// </summary>
        public override string DisplayEntity
        {
            get
            {
                return "比較財務諸表";
            }
        }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public BETrialBalancePastComparison() { }
        #endregion

        #region メソッド
        /// <summary>
        /// Entityにて発生したException情報を取得する
        /// </summary>
        /// <returns></returns>
        public override string GetInvalidMessage()
        {
            return string.Empty;
        }

        /// <summary>
        /// Entityにて発生したException情報を取得する
        /// </summary>
        /// <returns></returns>
        public override bool Validate()
        {
            return true;
        }

        /// <summary>
        /// 指定したEntityのプロパティに情報をコピーする
        /// </summary>
        /// <param name="obj">コピー先となるBusinessEntityBase</param>
        public void CopyTo(BETrialBalancePastComparison obj)
        {
            base.CopyTo(obj);
        }

        /// <summary>
        /// Object.MemberwiseCloneをこのクラス用に変換
        /// </summary>
        /// <remarks>シャローコピーです</remarks>
        public new BETrialBalancePastComparison Clone()
        {
            // Shallow clone: the copy shares ItemDictionary and its items with the original.
            return (BETrialBalancePastComparison)base.Clone();
        }

        /// <summary>
        /// 列番号を指定して金額を取得する
        /// </summary>
        /// <param name="moneyColumnIndex">列番号</param>
        /// <returns>金額</returns>
        public override decimal GetMoney(int moneyColumnIndex)
        {
            // 列辞書のKey値一覧を取得
            List<YearColumnType> list = TrialBalancePastComparisonTool.GetYearColumnTypeList(
                this.ComparePeriod, this.IsOutputDifferenceAndRatio);
            // Columns past the end of the layout read as zero. For example, a three-period layout
            // without differences has three columns, so index 3 returns zero.
            if (list.Count <= moneyColumnIndex)
            {
                // 取得可能なkey・列番号より大きい場合は0円を返す
                return decimal.Zero;
            }

            BETrialBalancePastComparisonItem beTrialBalancePastComparisonItem;
            // When differences are output, one key can sit at two column positions, so both
            // positions return the same item. For Three, Before1Year sits at positions 1 and 3.
            if (!this.ItemDictionary.TryGetValue(list[moneyColumnIndex], out beTrialBalancePastComparisonItem))
            {
                /* キーが存在しない場合 ⇒ 0円を返す */
                return decimal.Zero;
            }

            // 金額を返す
            return beTrialBalancePastComparisonItem.Money;
        }

        /// <summary>
        /// 列番号を指定して割合を取得する
        /// </summary>
        /// <param name="moneyColumnIndex">列番号</param>
        /// <returns>割合</returns>
        public override decimal GetRatio(int moneyColumnIndex)
        {
            // 列辞書のKey値一覧を取得
            List<YearColumnType> list = TrialBalancePastComparisonTool.GetYearColumnTypeList(
                this.ComparePeriod, this.IsOutputDifferenceAndRatio);

            // Same range check as GetMoney.
            if (list.Count <= moneyColumnIndex)
            {
                // 取得可能なkey・列番号より大きい場合は0円を返す
                return decimal.Zero;
            }

            BETrialBalancePastComparisonItem beTrialBalancePastComparisonItem;
            if (!this.ItemDictionary.TryGetValue(list[moneyColumnIndex], out beTrialBalancePastComparisonItem))
            {
                /* キーが存在しない場合 ⇒ 0円を返す */
                return decimal.Zero;
            }

            // The stored Ratio of that year column is returned as is; nothing is computed here.
            return beTrialBalancePastComparisonItem.Ratio;
        }

        /// <summary>
        /// 列番号を指定して金額を取得できるか
        /// </summary>
        /// <param name="moneyColumnIndex">列番号</param>
        /// <returns>金額を取得できるか</returns>
        public override bool HasMoney(int moneyColumnIndex)
        {
            // 列辞書のKey値一覧を取得
            List<YearColumnType> list = TrialBalancePastComparisonTool.GetYearColumnTypeList(
                this.ComparePeriod, this.IsOutputDifferenceAndRatio);
            if (list.Count <= moneyColumnIndex)
            {
                // 取得可能なkey・列番号より大きい場合は取得できない
                return false;
            }

            BETrialBalancePastComparisonItem beTrialBalancePastComparisonItem;
            // A column is available whenever its key is in the dictionary, whatever its amount.
            return this.ItemDictionary.TryGetValue(list[moneyColumnIndex], out beTrialBalancePastComparisonItem) != false;
        }

        /// <summary>
        /// 列番号を指定して割合が取得できるか
        /// </summary>
        /// <param name="moneyColumnIndex">列番号</param>
        /// <returns>割合を取得できるか</returns>
        public override bool HasRatio(int moneyColumnIndex)
        {
            // 列辞書のKey値一覧を取得
            List<YearColumnType> list = TrialBalancePastComparisonTool.GetYearColumnTypeList(
                this.ComparePeriod, this.IsOutputDifferenceAndRatio);
            if (list.Count <= moneyColumnIndex)
            {
                // 取得可能なkey・列番号より大きい場合は取得できない
                return false;
            }

            BETrialBalancePastComparisonItem beTrialBalancePastComparisonItem;
            // Ratio availability follows the same rule as HasMoney, so the two always agree.
            return this.ItemDictionary.TryGetValue(list[moneyColumnIndex], out beTrialBalancePastComparisonItem)!= false;
        }
        #endregion

        #region protectedメソッド
        /// <summary>
        /// 0円明細Or0円科目Or0円補助か
        /// </summary>
        internal override bool Is0Yen
        {
            get
            {
                // Only amounts are checked and ratios are ignored. An empty dictionary counts as
                // zero.
                return this.ItemDictionary.Values.All(item => item.Money == decimal.Zero);
            }
        }

        /// <summary>
        /// 集計なら常時プラスかどうか
        /// </summary>
        /// <returns>集計なら常時プラスかどうか</returns>
        internal override bool IsPlusCalculation(DrCrMode drCrMode)
        {
            if (this.DisplayItemType != DisplayItemType.Calculation)
            {
                return false;
            }

            if (this.ItemDictionary == null || this.ItemDictionary.Count == 0)
            {
                return false;
            }

            // 当期の金額
            BETrialBalancePastComparisonItem item;
            // Only the current-period amount decides the sign; past years are not considered.
            if (!this.ItemDictionary.TryGetValue(YearColumnType.Current, out item))
            {
                // 当期の金額が取得できない場合は、そのまま抜ける。
                return false;
            }

            decimal money = item.Money;
            // Debit mode flips the sign, so a current amount of 200 becomes -200 and the row is
            // not plus. Zero counts as plus.
            if (drCrMode == DrCrMode.Dr)
            {
                money *= decimal.MinusOne;
            }

            return money >= decimal.Zero;
        }

        /// <summary>
        /// 特定の金額を移送する
        /// </summary>
        /// <param name="source">移送元行</param>
        internal override void TransferMoney(BETrialBalanceBase source)
        {
            var sourcePastComparisonBalance = source as BETrialBalancePastComparison;
            // A source of another row type is ignored.
            if (sourcePastComparisonBalance == null)
            {
                return;
            }

            foreach (var sourceItem in sourcePastComparisonBalance.ItemDictionary)
            {
                var columnNumber = sourceItem.Key;

                var pastComparisonItem = sourceItem.Value;
                BETrialBalancePastComparisonItem selfPastComparisonItem;
                // Only the amount is copied, and only for years present on both rows. The stored
                // Ratio is left as it was.
                if (this.ItemDictionary.TryGetValue(columnNumber, out selfPastComparisonItem))
                {
                    // 年列が存在しているかをチェック
                    selfPastComparisonItem.Money = pastComparisonItem.Money;
                }
            }
        }
        #endregion
    }
}
