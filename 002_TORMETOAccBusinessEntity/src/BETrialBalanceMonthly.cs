/*
 * Represents one row of either the monthly trial balance or the monthly budget-comparison report.
 * Per-month amounts are held in ItemDictionary, keyed by a 1-based column number. ProgramType
 * decides how a report column index is read: in the monthly trial balance one column is one month,
 * and in the other layout each month spans four columns (budget, actual, difference, ratio), split
 * apart with Math.DivRem. AssembleMonthly detaches a copy of every row per paper type and runs one
 * shared TrialBalanceAssembleTool over each list of copies. Is0Yen, IsPlusCalculation and
 * TransferMoney override base-class hooks that inspect or overwrite these per-month amounts.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 月次推移表Entity
    /// </summary>
    [Serializable]
    public class BETrialBalanceMonthly : BETrialBalanceBase
    {
        #region プロパティ
        /// <summary>
        /// 列辞書
        /// </summary>
        [ToStringParameter]
        public Dictionary<int, BETrialBalanceMonthlyItem> ItemDictionary { get; set; }

        /// <summary>
        /// 帳票タイプ
        /// </summary>
        internal TrialBalanceType ProgramType { get; set; }

        /// <summary>
        /// Entityの表示名
        /// </summary>
        public override string DisplayEntity
        {
            get
            {
                return "月次推移表";
            }
        }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public BETrialBalanceMonthly() { }
        #endregion

        #region 機能メソッド
        /// <summary>
        /// 列番号を指定して金額を取得する
        /// </summary>
        /// <param name="moneyColumnIndex">列番号</param>
        /// <returns>金額</returns>
        public override decimal GetMoney(int moneyColumnIndex)
        {
            // In the monthly trial balance a column index maps straight to a month key through
            // GetColumnNumber, so index 0 becomes key 1. The other report type falls through to
            // the four-columns-per-month layout below.
            if (this.ProgramType == TrialBalanceType.TrialBalanceMonthly)
            {
                // 帳票種別が月次推移表の場合

                // 列番号から期数字に変換する
                int columnNumber = TrialBalanceMonthlyTool.GetColumnNumber(moneyColumnIndex);

                // 列辞書に存在するか
                BETrialBalanceMonthlyItem beTrialBalanceMonthlyItem;
                // A month with no entry reads as zero instead of throwing, so rows whose
                // dictionary lacks some months can still be read column by column.
                if (!this.ItemDictionary.TryGetValue(columnNumber, out beTrialBalanceMonthlyItem))
                {
                    /* キーが存在しない場合 ⇒ 0円を返す */
                    return decimal.Zero;
                }

                // 金額を返す
                return beTrialBalanceMonthlyItem.Money;
            }

            // 列番号から期数字とBERowindexに変換する
            int index;
            // Each month occupies BudgetComparisonMonthlyReportColumnCount (4) columns. The
            // quotient picks the month and the remainder picks the sub-column. For example, index
            // 6 gives quotient 1, which is key 2, and remainder 2, which selects Difference.
            int columnNo = TrialBalanceMonthlyTool.GetColumnNumber(Math.DivRem(moneyColumnIndex, TrialBalanceMonthlyTool.BudgetComparisonMonthlyReportColumnCount, out index));
            // The ratio sub-column holds a percentage rather than an amount, so the money accessor
            // yields zero there; GetRatio serves that column instead.
            if (index == TrialBalanceMonthlyTool.RatioIndex)
            {
                /* 割合の場合 ⇒ 0円を返す */
                return decimal.Zero;
            }

            // 列辞書に存在するか
            BETrialBalanceMonthlyItem beTrialBalanceMonthlyItem2;
            // The month key is checked only after the sub-column, so a ratio column returns zero
            // even when its month exists.
            if (!this.ItemDictionary.TryGetValue(columnNo, out beTrialBalanceMonthlyItem2))
            {
                /* キーが存在しない場合 ⇒ 0円を返す */
                return decimal.Zero;
            }

            // 元データのBERowindexから対象の値の取得
            if (index == TrialBalanceMonthlyTool.BudgetIndex)
            {
                // Remainder 0 is the budget of that month.
                return beTrialBalanceMonthlyItem2.Budget;
            }
            else if (index == TrialBalanceMonthlyTool.MoneyIndex)
            {
                return beTrialBalanceMonthlyItem2.Money;
            }
            else if (index == TrialBalanceMonthlyTool.DifferenceIndex)
            {
                // Difference is derived by the item as Budget minus Money, not stored.
                return beTrialBalanceMonthlyItem2.Difference;
            }
            else
            {
                // Only a negative column index reaches this branch, because DivRem then returns a
                // negative remainder; every remainder from 0 to 3 is handled above.
                return decimal.Zero;
            }
        }

        /// <summary>
        /// 列番号を指定して割合を取得する
        /// </summary>
        /// <param name="moneyColumnIndex">列番号</param>
        /// <returns>割合</returns>
        public override decimal GetRatio(int moneyColumnIndex)
        {
            // In the monthly trial balance the ratio of a month is its change against the previous
            // month, which TrialBalanceMonthlyTool.CalculateRatio writes into IncreaseRatio.
            if (this.ProgramType == TrialBalanceType.TrialBalanceMonthly)
            {
                // 帳票種別が月次推移表の場合
                // 列番号から期数字に変換する
                int columnNumber = TrialBalanceMonthlyTool.GetColumnNumber(moneyColumnIndex);

                // 列辞書に存在するか
                BETrialBalanceMonthlyItem beTrialBalanceMonthlyItem;
                if (!this.ItemDictionary.TryGetValue(columnNumber, out beTrialBalanceMonthlyItem))
                {
                    /* キーが存在しない場合 ⇒ 0円を返す */
                    return decimal.Zero;
                }

                // 増減比を返す
                return beTrialBalanceMonthlyItem.IncreaseRatio;
            }

            // 列番号を期数字とBERowindexに変換する
            int index;
            // Uses the same four-column split as GetMoney, but only remainder 3 carries a ratio.
            // For example, index 7 gives key 2 and remainder 3.
            int columnNo = TrialBalanceMonthlyTool.GetColumnNumber(Math.DivRem(moneyColumnIndex, TrialBalanceMonthlyTool.BudgetComparisonMonthlyReportColumnCount, out index));
            if (index != TrialBalanceMonthlyTool.RatioIndex)
            {
                /* 割合が以外の場合 ⇒ 0円を返す */
                return decimal.Zero;
            }

            // 列辞書に存在するか
            BETrialBalanceMonthlyItem beTrialBalanceMonthlyItem2;
            if (!this.ItemDictionary.TryGetValue(columnNo, out beTrialBalanceMonthlyItem2))
            {
                /* キーが存在しない場合 ⇒ 0円を返す */
                return decimal.Zero;
            }

            // Ratio is the actual amount as a percentage of the budget, and zero when the budget
            // is zero.
            return beTrialBalanceMonthlyItem2.Ratio;
        }

        /// <summary>
        /// 列番号を指定して金額を取得できるか
        /// </summary>
        /// <param name="moneyColumnIndex">列番号</param>
        /// <returns>金額を取得できるか</returns>
        public override bool HasMoney(int moneyColumnIndex)
        {
            // For the monthly trial balance, HasMoney and HasRatio give the same answer, since
            // each month entry carries both an amount and an increase ratio.
            if (this.ProgramType == TrialBalanceType.TrialBalanceMonthly)
            {
                // 帳票種別が月次推移表の場合
                // 列番号から期数字に変換する
                int columnNumber = TrialBalanceMonthlyTool.GetColumnNumber(moneyColumnIndex);

                // 列辞書に存在するか
                return this.ItemDictionary.ContainsKey(columnNumber);
            }

            // 列番号から期数字とBERowindexに変換する
            int index;
            int columnNo = TrialBalanceMonthlyTool.GetColumnNumber(Math.DivRem(moneyColumnIndex, TrialBalanceMonthlyTool.BudgetComparisonMonthlyReportColumnCount, out index));
            // Mirrors GetMoney. The ratio sub-column never reports money; the other sub-columns
            // report it when the month key exists, even if the amount is zero.
            if (index == TrialBalanceMonthlyTool.RatioIndex)
            {
                /* 割合の場合 ⇒ 取得できない */
                return false;
            }

            // 列辞書に存在するか
            return this.ItemDictionary.ContainsKey(columnNo);
        }

        /// <summary>
        /// 列番号を指定して割合が取得できるか
        /// </summary>
        /// <param name="moneyColumnIndex">列番号</param>
        /// <returns>割合を取得できるか</returns>
        public override bool HasRatio(int moneyColumnIndex)
        {
            // 列番号から期数字に変換する。
            if (this.ProgramType == TrialBalanceType.TrialBalanceMonthly)
            {
                // 帳票種別が月次推移表の場合
                // 列番号から期数字に変換する
                int columnNumber = TrialBalanceMonthlyTool.GetColumnNumber(moneyColumnIndex);

                // 列辞書に存在するか
                return this.ItemDictionary.ContainsKey(columnNumber);
            }

            int index;
            int columnNo = TrialBalanceMonthlyTool.GetColumnNumber(Math.DivRem(moneyColumnIndex, TrialBalanceMonthlyTool.BudgetComparisonMonthlyReportColumnCount, out index));
            // Mirrors GetRatio: only remainder 3 can report a ratio, and only when its month key
            // exists.
            if (index != TrialBalanceMonthlyTool.RatioIndex)
            {
                /* 割合が以外の場合 ⇒ 取得できない */
                return false;
            }

            // 列辞書に存在するか
            return this.ItemDictionary.ContainsKey(columnNo);
        }

        /// <summary>
        /// Entityにて発生したException情報を取得する
        /// </summary>
        /// <returns></returns>
        public override string GetInvalidMessage()
        {
            // This row defines no validation message, and Validate below always succeeds.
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
        public void CopyTo(BETrialBalanceMonthly obj)
        {
            // All copying is left to the base implementation.
            base.CopyTo(obj);
        }

        /// <summary>
        /// Object.MemberwiseCloneをこのクラス用に変換
        /// </summary>
        /// <remarks>シャローコピーです</remarks>
        public new BETrialBalanceMonthly Clone()
        {
            // The base clone is shallow, so the copy shares ItemDictionary and its items with the
            // original. CloneForAssemble is the method that gives a row its own dictionary.
            return (BETrialBalanceMonthly)base.Clone();
        }

        /// <summary>
        /// 集計処理用の前準備メソッド
        /// </summary>
        /// <param name="beTrialBalanceMonthly">集計行のもと</param>
        /// <returns>集計用に作成された集計行</returns>
        private static BETrialBalanceMonthly CloneForAssemble(BETrialBalanceMonthly beTrialBalanceMonthly)
        {
            // Builds a detached row for aggregation. Scalar fields are copied one by one, and
            // ItemDictionary becomes a new dictionary holding the same item objects. Adding or
            // removing keys on the copy therefore leaves the source untouched, but changing an
            // item's amounts affects both rows. CalcType and LastMoneySetColumnNumber are not
            // among the copied values.
            return new BETrialBalanceMonthly
            {
                LayoutId = beTrialBalanceMonthly.LayoutId,
                DisplayItemType = beTrialBalanceMonthly.DisplayItemType,
                Indent = beTrialBalanceMonthly.Indent,
                ItemName = beTrialBalanceMonthly.ItemName,
                ItemCode = beTrialBalanceMonthly.ItemCode,
                ItemNamePrefixType = beTrialBalanceMonthly.ItemNamePrefixType,
                ItemNamePrefix = beTrialBalanceMonthly.ItemNamePrefix,
                ItemNameSuffix = beTrialBalanceMonthly.ItemNameSuffix,
                Lock = beTrialBalanceMonthly.Lock,
                KmkDataType = beTrialBalanceMonthly.KmkDataType,
                KmkId = beTrialBalanceMonthly.KmkId,
                HojoId = beTrialBalanceMonthly.HojoId,
                Kmk = beTrialBalanceMonthly.Kmk,
                Hojo = beTrialBalanceMonthly.Hojo,
                Deletable = beTrialBalanceMonthly.Deletable,
                PaperType = beTrialBalanceMonthly.PaperType,
                InsertPositionKmkId = beTrialBalanceMonthly.InsertPositionKmkId,
                InsertPositionHojoId = beTrialBalanceMonthly.InsertPositionHojoId,
                OrderNumber = beTrialBalanceMonthly.OrderNumber,
                GroupCategory = beTrialBalanceMonthly.GroupCategory,
                GroupType = beTrialBalanceMonthly.GroupType,
                MoneyColumnBracket = beTrialBalanceMonthly.MoneyColumnBracket,
                IsMismatchKmk = beTrialBalanceMonthly.IsMismatchKmk,
                ProgramType = beTrialBalanceMonthly.ProgramType,
                ItemDictionary = new Dictionary<int, BETrialBalanceMonthlyItem>(beTrialBalanceMonthly.ItemDictionary)
            };
        }

        /// <summary>
        /// 集計処理メソッド
        /// </summary>
        /// <param name="condition">条件指示情報</param>
        /// <param name="biTrialBalanceMonthly">月次推移表の集計集約情報</param>
        /// <param name="assembleRangeList">集計範囲情報</param>
        /// <returns>月次推移表の集計集約情報</returns>
        public static BITrialBalanceMonthlyResult AssembleMonthly(BEAccCondition condition, BITrialBalanceMonthlyResult biTrialBalanceMonthly, List<AssembleInfo> assembleRangeList)
        {
            // 出力用の集約情報を定義
            BITrialBalanceMonthlyResult biTrialBalanceMonthlyResult = new BITrialBalanceMonthlyResult()
            {
                LastMoneySetColumnNumber = biTrialBalanceMonthly.LastMoneySetColumnNumber,
                TrialBalanceMonthlyDict = new Dictionary<NpcPaperType, List<BETrialBalanceMonthly>>()
            };

            // 集計用のツールをインスタンス化
            var tool = new TrialBalanceAssembleTool<BETrialBalanceMonthly>(
                condition,
                biTrialBalanceMonthly.LastMoneySetColumnNumber,
                assembleRangeList);

            // 集約情報分のループ
            foreach (var dict in biTrialBalanceMonthly.TrialBalanceMonthlyDict)
            {
                // 行リストを集計処理用の型に変換する(変換時に集計処理用の前作業を行います)
                List<BETrialBalanceMonthly> assembleTarget = dict.Value.ConvertAll(
                    row => { return CloneForAssemble(row); });

                // 集計処理を行う
                tool.Exectute(assembleTarget);

                // 集計範囲情報を集約
                biTrialBalanceMonthlyResult.TrialBalanceMonthlyDict.Add(dict.Key, assembleTarget);
            }

            // The result carries the input's LastMoneySetColumnNumber and, under the same
            // paper-type key, the list of processed copies. The input lists themselves are left in
            // place, though their item objects are shared with the copies. One tool instance is
            // reused for every paper type.
            return biTrialBalanceMonthlyResult;
        }
        #endregion

        #region 内部プロパティ
        /// <summary>
        /// 集計金額の集計タイプ
        /// </summary>
        internal CalcType CalcType { get; set; }

        /// <summary>
        /// 対象の金額列indexのうち最終ヶ月の列index
        /// </summary>
        internal int LastMoneySetColumnNumber { get; set; }
        #endregion

        #region protectedメソッド
        /// <summary>
        /// 0円明細Or0円科目Or0円補助か
        /// </summary>
        internal override bool Is0Yen
        {
            get
            {
                // True when every month has both a zero actual and a zero budget. An empty
                // dictionary also counts as zero, because All returns true when there are no
                // elements.
                return this.ItemDictionary.Values.All(
                    item => item.Money == decimal.Zero && item.Budget == decimal.Zero);
            }
        }

        /// <summary>
        /// 集計なら常時プラスかどうか
        /// </summary>
        /// <returns>集計なら常時プラスかどうか</returns>
        internal override bool IsPlusCalculation(DrCrMode drCrMode)
        {
            // Only calculation rows can be judged always plus; any other row returns false.
            if (this.DisplayItemType != DisplayItemType.Calculation)
            {
                return false;
            }

            // Without month entries there is no amount to judge, so the row is not treated as
            // plus.
            if (this.ItemDictionary == null || this.ItemDictionary.Count == 0)
            {
                return false;
            }

            decimal money;
            switch (this.CalcType)
            {
                // The occurrence type sums every month, counting null items as zero. For example,
                // months of 100 and -30 give 70.
                case CalcType.Occur:
                    // 発生タイプ ⇒ DictionaryのMoneyを全部足す
                    money = this.ItemDictionary.Values.Sum(item => item != null ? item.Money : decimal.Zero);
                    break;
                // The balance type judges only the closing balance, read from the month at
                // LastMoneySetColumnNumber.
                case CalcType.Total:
                    // 残高タイプ ⇒ 残高の最後の月確認
                    BETrialBalanceMonthlyItem item2;
                    if (!this.ItemDictionary.TryGetValue(this.LastMoneySetColumnNumber, out item2))
                    {
                        // 最後の月が取得出来ない場合出来ないので、そのまま抜ける。
                        return false;
                    }

                    money = item2.Money;
                    break;
                default:
                    // Any other CalcType on a calculation row is reported as an unexpected
                    // setting.
                    throw new TormetoException("想定していない集計金額が集計行に設定されています。");
            }

            // In debit mode the sign is flipped before the test, so the 70 above becomes -70 and
            // the row is not plus. A total of exactly zero always counts as plus.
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
            var sourceMonthlyBalance = source as BETrialBalanceMonthly;
            // A source of another row type has no monthly dictionary, so nothing is transferred.
            if (sourceMonthlyBalance == null)
            {
                return;
            }

            foreach (var sourceItem in sourceMonthlyBalance.ItemDictionary)
            {
                var columnNumber = sourceItem.Key;

                var monthlyItem = sourceItem.Value;
                BETrialBalanceMonthlyItem selfMonthlyItem;
                // Only months already present on this row are overwritten with the source budget
                // and amount. Months found only in the source are ignored, and IncreaseRatio is
                // left as it was.
                if (this.ItemDictionary.TryGetValue(columnNumber, out selfMonthlyItem))
                {
                    // 月列が存在しているかをチェック
                    selfMonthlyItem.Budget = monthlyItem.Budget;
                    selfMonthlyItem.Money = monthlyItem.Money;
                }
            }
        }
        #endregion
    }
}
