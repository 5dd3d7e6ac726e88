/*
 * Holds the summed figures of a breakdown sheet as a dictionary from column number to item, and
 * answers the base class's money and item-name queries from it. Each BEAnalysisSheetItem stores a
 * base amount and three internal-transaction elimination amounts. Its Money property is recomputed
 * on every read by CalcMoney from those four amounts, the item's type and the targeted
 * internal-transaction level. TransferMoney adds another sheet's stored amounts column by column,
 * so Money on the target reflects the transfer the next time it is read.
 */
using System;
using System.Collections.Generic;
using TORMETO.Acc.BusinessEntity;


namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 内訳表のビジネスエンティティです。
    /// </summary>
    [Serializable()]
    public class BEAnalysisSheet : BEFinancialStatementsBase
    {
        /// <summary>
        /// 集計結果の辞書
        /// Key:内訳表の列番号、Value：集計結果のアイテム
        /// </summary>
        [TORMETO.BaseFramework.ToStringParameter()]
        public Dictionary<Int32, BEAnalysisSheetItem> ItemDictionary
        {
            // GetMoney and HasMoney treat a null dictionary the same as a missing column: no
            // money.
            set;
            get;
        }

        /// <summary>
        /// 内訳表の項目名
        /// </summary>
        [TORMETO.BaseFramework.ToStringParameter()]
        public string ItemName
        {
            // GetItemName returns this only for the Kmk name type, and HasItemName compares
            // against it.
            set;
            get;
        }

        /// <summary>
        /// 副計算結果の出力種別
        /// </summary>
        internal CalculationOutputType CalculationOutputType
        {
            set;
            get;
        }

        /// <summary>
        /// 内容を他のオブジェクトに複写します。
        /// </summary>
        /// <param name="obj">複写先のオブジェクト</param>
        public void CopyTo(BEAnalysisSheet obj)
        {
            // Delegates to the base class copy.
            base.CopyTo(obj);
        }

        /// <summary>
        /// 内容を複写したオブジェクトを返します。
        /// </summary>
        /// <returns>オブジェクト</returns>
        public new BEAnalysisSheet Clone()
        {
            // new hides the base Clone so callers get a typed result; the cast relies on
            // base.Clone returning an object of this runtime type.
            return (BEAnalysisSheet)base.Clone();
        }

        /// <summary>
        /// 金額情報を取得します。
        /// </summary>
        /// <param name="moneyColumnIndex">金額列の添え字。</param>
        /// <returns>金額情報。</returns>
        public override decimal GetMoney(int moneyColumnIndex)
        {
            // A missing dictionary yields 0 rather than an exception.
            if (this.ItemDictionary == null)
            {
                return 0;
            }
            BEAnalysisSheetItem item;
            // A column number with no entry also yields 0.
            if (!this.ItemDictionary.TryGetValue(moneyColumnIndex, out item))
            {
                return 0;
            }

            // Money is computed on each read from the item's stored amounts, so the value follows
            // any later TransferMoney.
            return item.Money;
        }

        /// <summary>
        /// 金額情報が存在するかどうかを判定する。
        /// </summary>
        /// <param name="moneyColumnIndex">金額列の添え字。</param>
        /// <returns>金額情報が存在する場合：true、それ以外：false</returns>
        public override bool HasMoney(int moneyColumnIndex)
        {
            // A sheet with no dictionary reports no money for every column.
            if (this.ItemDictionary == null)
            {
                return false;
            }
            BEAnalysisSheetItem item;
            // && binds tighter than ||, so the result is (type is not one of the three elimination
            // types) || Money != 0; for example ItemRank1 with Money 0 gives true,
            // InTranEliminationRank1 with Money 0 gives false, and with Money 5 gives true.
            if (!this.ItemDictionary.TryGetValue(moneyColumnIndex, out item))
            {
                return false;
            }

            //金額ゼロ内部取引消の計上を省略しているため、金額ゼロの場合も考慮する
            return  item.Type != AnalysisSheetItemType.InTranEliminationRank1 &&
            item.Type != AnalysisSheetItemType.InTranEliminationRank2 &&
            item.Type != AnalysisSheetItemType.InTranEliminationTotalSum ||
            item.Money != 0;
        }

        /// <summary>
        /// 項目名を取得する。
        /// </summary>
        /// <param name="type">項目名の種別。</param>
        /// <returns>項目名。</returns>
        public override string GetItemName(FinancialStatementsItemNameType type)
        {
            // Any name type other than Kmk yields an empty string rather than null.
            if (type != FinancialStatementsItemNameType.Kmk)
            {
                return string.Empty;
            }

            return this.ItemName;
        }

        /// <summary>
        /// 引数に指定した文字列を構成要素としているかどうか判定する。
        /// </summary>
        /// <param name="itemName">アイテム名称。</param>
        /// <returns></returns>
        internal override bool HasItemName(string itemName)
        {
            // Uses string equality, so the match is exact and case-sensitive; two nulls also count
            // as equal.
            return this.ItemName == itemName;
        }

        /// <summary>
        /// 消去仕訳に従って金額を振替える。
        /// </summary>
        /// <param name="source">消去仕訳元の決算書データ。</param>
        internal override void TransferMoney(BEFinancialStatementsBase source)
        {
            // The as cast turns both a null source and a source of another statement type into an
            // early return with no change.
            var sourceAnalysisSheet = source as BEAnalysisSheet;
            if (sourceAnalysisSheet == null)
            {
                return;
            }

            // Walks the source's columns; the target's dictionary is only read, so no new columns
            // are added here.
            foreach (KeyValuePair<Int32, BEAnalysisSheetItem> kvp in sourceAnalysisSheet.ItemDictionary)
            {
                var columnNumber = kvp.Key;
                var sourceItem = kvp.Value;
                BEAnalysisSheetItem targetItem;
                // Source columns that this sheet lacks are skipped without error.
                if (this.ItemDictionary.TryGetValue(columnNumber, out targetItem))
                {
                    // Only the four stored amounts are added; Type and TargetInTranType of the
                    // target stay as they are, and a second call with the same source adds the
                    // amounts again.
                    targetItem.BaseMoney += sourceItem.BaseMoney;
                    targetItem.InTranEliminationMgrMoney += sourceItem.InTranEliminationMgrMoney;
                    targetItem.InTranEliminationBuGroupMoney += sourceItem.InTranEliminationBuGroupMoney;
                    targetItem.InTranEliminationBuMoney += sourceItem.InTranEliminationBuMoney;
                }
            }
        }

        /// <summary>
        /// 対象の表示名を取得します。
        /// </summary>
        /// <remarks>エラーメッセージ作成に使用する。</remarks>
        public override string DisplayEntity
        {
            // Fixed display name used when building error messages.
            get { return "内訳表"; }
        }
    }

    /// <summary>
    /// 内訳表のアイテム情報エンティティクラスです。
    /// </summary>
    public class BEAnalysisSheetItem
    {
        /// <summary>
        /// 主キー：【科目分類名】
        /// </summary>
        /// <remarks>レポート明細行の左側に出力する項目名称の区分を設定する「科目分類」が存在する。</remarks>
        public AnalysisSheetItemType Type
        {
            // Selects which CalcMoney formula applies: item, subtotal and total rows, elimination
            // rows, or the grand total.
            set;
            get;
        }

        /// <summary>
        /// 主キー：【会計・事業(BM)名称条件１】
        /// </summary>
        public MgrBuCondition MgrBuConditionRank1
        {
            set;
            get;
        }

        /// <summary>
        /// 主キー：【会計・事業(BM)名称条件２】
        /// </summary>
        public MgrBuCondition MgrBuConditionRank2
        {
            set;
            get;
        }

        /// <summary>
        /// 主キー：【会計・事業(BM)名称条件３】
        /// </summary>
        public MgrBuCondition MgrBuConditionRank3
        {
            set;
            get;
        }

        /// <summary>
        /// 金額
        /// </summary>
        /// <remarks>残高より取得したデータが設定される。</remarks>
        public decimal Money
        {
            // Recomputed on every read; there is no setter, so callers change the result by
            // setting the stored amounts, the type or TargetInTranType.
            get { return CalcMoney(this.TargetInTranType, this.Type, this.BaseMoney, this.InTranEliminationMgrMoney, this.InTranEliminationBuGroupMoney, this.InTranEliminationBuMoney); }
        }

        /// <summary>
        /// 集計対象の内部取引区分を取得または設定する。
        /// </summary>
        internal InTranType TargetInTranType { get; set; }

        /// <summary>
        /// 基本データの金額。
        /// </summary>
        internal decimal BaseMoney { get; set; }

        /// <summary>
        /// 会計内部取引消の金額。
        /// </summary>
        internal decimal InTranEliminationMgrMoney { get; set; }

        /// <summary>
        /// 事業グループ内部取引消の金額。
        /// </summary>
        internal decimal InTranEliminationBuGroupMoney { get; set; }

        /// <summary>
        /// 事業内部取引消の金額。
        /// </summary>
        internal decimal InTranEliminationBuMoney { get; set; }

        /// <summary>
        /// 現在金額を算出する。
        /// </summary>
        /// <param name="targetInTranType">集計対象の内部取引区分</param>
        /// <param name="analysisSheetType">内訳表の科目分類タイプ。</param>
        /// <param name="baseMoney">基本データの金額。</param>
        /// <param name="inTranEliminationMgrMoney">会計内部取引消の金額。</param>
        /// <param name="inTranEliminationBuGroupMoney">事業グループ内部取引消の金額。</param>
        /// <param name="inTranEliminationBuMoney">事業内部取引消の金額。</param>
        /// <returns>現在金額。</returns>
        internal static decimal CalcMoney(InTranType targetInTranType, AnalysisSheetItemType analysisSheetType,
            decimal baseMoney, decimal inTranEliminationMgrMoney, decimal inTranEliminationBuGroupMoney, decimal inTranEliminationBuMoney)
        {
            // rankMoney is the elimination amount of levels below the target, which is added back
            // into ordinary rows; inTranEliminationMoney is the amount at the target level itself.
            decimal rankMoney;
            decimal inTranEliminationMoney;

            switch (targetInTranType)
            {
                // Example with base 100, Mgr 10, BuGroup 20, Bu 30: rankMoney = 20 + 30 = 50 and
                // the elimination amount is 10.
                case InTranType.Mgr:
                    rankMoney = inTranEliminationBuGroupMoney + inTranEliminationBuMoney;
                    inTranEliminationMoney = inTranEliminationMgrMoney;
                    break;
                // With the same numbers: rankMoney = 30 (Bu only) and the elimination amount is
                // 20.
                case InTranType.BuGroup:
                    rankMoney = inTranEliminationBuMoney;
                    inTranEliminationMoney = inTranEliminationBuGroupMoney;
                    break;
                // Bu is the lowest level, so nothing lies below it and only its own 30 counts as
                // the elimination amount.
                case InTranType.Bu:
                    rankMoney = 0;
                    inTranEliminationMoney = inTranEliminationBuMoney;
                    break;
                // With no target level both parts are 0, so ordinary rows and TotalSum show the
                // base amount alone and elimination rows show 0.
                case InTranType.None:
                    rankMoney = 0;
                    inTranEliminationMoney = 0;
                    break;
                default:
                    // Any InTranType value outside the four cases throws a TormetoException, so
                    // reading Money on such an item fails.
                    throw new TORMETO.BaseFramework.TormetoException("想定しない内部取引区分が対象に設定されています。");
            }

            // With the Mgr numbers above: item, subtotal and Total rows give 100 + 50 = 150,
            // elimination rows give 10, and TotalSum gives 160.
            switch (analysisSheetType)
            {
                case AnalysisSheetItemType.ItemRank1:
                case AnalysisSheetItemType.ItemRank2:
                case AnalysisSheetItemType.ItemRank3:
                case AnalysisSheetItemType.SubTotalRank1:
                case AnalysisSheetItemType.SubTotalRank2:
                case AnalysisSheetItemType.Total:
                    return baseMoney + rankMoney;

                case AnalysisSheetItemType.InTranEliminationRank1:
                case AnalysisSheetItemType.InTranEliminationRank2:
                case AnalysisSheetItemType.InTranEliminationTotalSum:
                    // Elimination rows show only the elimination at the target level, never the
                    // base amount.
                    return inTranEliminationMoney;

                case AnalysisSheetItemType.TotalSum:
                    // The grand total is the only case that adds all three parts together.
                    return baseMoney + rankMoney + inTranEliminationMoney;
                default:
                    // A type outside the listed cases throws rather than returning 0.
                    throw new TORMETO.BaseFramework.TormetoException("想定していない内訳表の項目名細区分が設定されています。");
            }
        }
    }
}
