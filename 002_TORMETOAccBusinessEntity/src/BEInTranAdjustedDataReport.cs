/*
 * Represents one row of the internal-transaction elimination adjustment report: its row type,
 * account ids, debit/credit mode, master lock states and monthly amounts. CalcLine recomputes the
 * derived rows in a list. It zeroes the Difference row and refills it from account rows marked
 * IsReflectTotal, and it rebuilds each account-group row from the account rows one or two levels
 * below it. MergeLineData does the per-row arithmetic: it carries lock states up, then adds or
 * subtracts each month's amount depending on debit/credit mode. Kmk must be set on account and
 * group rows first, as the Join extension does, because both paths read Kmk fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 内部取引消去調整データレポート行クラスです。
    /// </summary>
    [Serializable]
    public class BEInTranAdjustedDataReport : BusinessEntityBase, ICloneable, IBusinessEntityBase, TORMETO.BaseFramework.IMasterEntity, IKmkMasterLock, IBuMasterLock, IMgrMasterLock
    {
        /// <summary>
        /// Nothing in this class assigns this, so GetInvalidMessage returns an empty string.
        /// </summary>
        private string m_InvalidMessage = string.Empty;
        /// <summary>
        /// MergeLineData clears this when the row ends up reference-locked.
        /// </summary>
        private string m_ItemName = string.Empty;

        /// <summary>
        /// These are caption strings for the row's fields.
        /// </summary>
        public const string DataTypeCaption = "行タイプ";
        public const string IndentCountCaption = "出力開始位置";
        public const string KmkIdCaption = "科目ID";
        public const string HojoIdCaption = "補助中科目ID";
        public const string ShoIdCaption = "小科目ID";
        public const string ItemNameCaption = "項目名";
        public const string DrCrModeCaption = "貸借区分";
        public const string GroupTypeListCaption = "集計科目属性グループ";
        public const string MonthlyItemCaption = "月次項目";

        #region アクセサ

        /// <summary>
        /// 行タイプ
        /// </summary>
        public DataType DataType { get; set; }

        /// <summary>
        /// 出力開始位置
        /// </summary>
        public IndentCount IndentCount { get; set; }

        /// <summary>
        /// 科目ID
        /// </summary>
        [ToStringParameter]
        public int KmkId { get; set; }

        /// <summary>
        /// 補助科目ID
        /// </summary>
        [ToStringParameter]
        public int HojoId { get; set; }

        /// <summary>
        /// 小科目ID
        /// </summary>
        [ToStringParameter]
        public int ShoId { get; set; }

        /// <summary>
        /// A new row defaults to debit. MergeLineData compares this mode with the source account's
        /// mode, except on Difference rows.
        /// </summary>
        private DrCrMode m_DrCrMode = DrCrMode.Dr;

        /// <summary>
        /// 項目名
        /// </summary>
        [ToStringParameter]
        public string ItemName { get { return m_ItemName; } set { m_ItemName = value; } }

        /// <summary>
        /// 貸借区分
        /// </summary>
        public DrCrMode DrCrMode { get { return m_DrCrMode; } set { m_DrCrMode = value; } }

        /// <summary>
        /// 集計科目属性のグループリスト
        /// </summary>
        private List<long> m_GroupTypeList = new List<long>();
        /// <summary>
        /// Nothing in this class reads this list.
        /// </summary>
        public List<long> GroupTypeList { get { return m_GroupTypeList; } set { m_GroupTypeList = value; } }

        /// <summary>
        /// 月次項目
        /// </summary>
        private List<BEInTranAdjustedDataMonthlyItem> m_MonthlyItem = new List<BEInTranAdjustedDataMonthlyItem>();
        /// <summary>
        /// MergeLineData updates only the months already present in this list. A month with no
        /// match in the source row is skipped.
        /// </summary>
        public List<BEInTranAdjustedDataMonthlyItem> MonthlyItem { get { return m_MonthlyItem; } set { m_MonthlyItem = value; } }

        /// <summary>
        /// 科目情報
        /// </summary>
        public BEKmk Kmk { get; set; }

        /// <summary>
        /// 補助科目情報
        /// </summary>
        public BEHojoSimple Hojo { get; set; }

        /// <summary>
        /// 小科目情報
        /// </summary>
        public BEHojoSimple Sho { get; set; }

        /// <summary>
        /// 申告書用雛形区分
        /// </summary>
        public NpcPaperType NpcPaperType { get; set; }

        /// <summary>
        /// 合計表へ反映するか
        /// </summary>
        public bool IsReflectTotal { get; set; }

        /// <summary>
        /// 管理番号ロック
        /// </summary>
        public MasterLockType MgrLockType { get; set; }

        /// <summary>
        /// 部門ロック
        /// </summary>
        public MasterLockType BuLockType { get; set; }

        /// <summary>
        /// 科目ロック
        /// </summary>
        public MasterLockType KmkLockType { get; set; }

        #endregion アクセサ

        #region インタフェースメソッド

        /// <summary>
        /// 引数のオブジェクトにプロパティの値をコピーします。
        /// </summary>
        /// <param name="obj">コピー先のオブジェクト</param>
        public void CopyTo(BEInTranAdjustedDataReport obj)
        {
            // All copying is left to the base class.
            base.CopyTo(obj);
        }

        /// <summary>
        /// オブジェクトのクローンを取得します。
        /// </summary>
        /// <returns>現在のオブジェクトのクローン</returns>
        public new BEInTranAdjustedDataReport Clone()
        {
            // Hides the base Clone and casts its result to this type.
            return (BEInTranAdjustedDataReport)base.Clone();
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
                sb.Append("内部取引消去調整データ");
                return sb.ToString();
            }
        }

        /// <summary>
        /// エラーメッセージを返します。
        /// </summary>
        /// <returns>エラー</returns>
        public string GetInvalidMessage()
        {
            // Returns the message field, which this class never sets.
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

        /// <summary>
        /// 行集計を行います。
        /// </summary>
        /// <param name="collection">データ格納用のリスト</param>
        /// <param name="beComp">会社設定情報</param>
        /// <param name="inTranKind">内部取引区分</param>
        public static void CalcLine(List<BEInTranAdjustedDataReport> collection, BEComp beComp, InTranKind inTranKind)
        {
            // Only the first Difference row is used. If there is none, no difference is built, but
            // group rows are still recomputed.
            BEInTranAdjustedDataReport difference = collection.Find(target => target.DataType == DataType.Difference);
            if (difference != null)
            {
                // Zeroed first so that calling CalcLine again replaces the totals instead of
                // adding to them.
                difference.ResetMoney();
            }

            // Makes a single pass in list order. Group rows can be recomputed at any point in it,
            // because they read account-row amounts, which CalcLine never changes.
            collection.ForEach(delegate(BEInTranAdjustedDataReport report)
            {
                if (difference != null && report.DataType == DataType.KmkLine)
                {
                    // Rows marked IsReflectTotal add their amounts to the difference. Other
                    // account rows only pass on their lock states.
                    if (CheckSumKmk(report))
                    {
                        difference.MergeLineData(report);
                    }
                    else
                    {
                        // Once the difference row's lock is Reference it never changes. Until
                        // then, any non-None lock on an account row overwrites it.
                        if (report.KmkLockType != MasterLockType.None && difference.KmkLockType != MasterLockType.Reference)
                        {
                            difference.KmkLockType = report.KmkLockType;
                        }

                        if (report.MgrLockType != MasterLockType.None && difference.MgrLockType != MasterLockType.Reference)
                        {
                            difference.MgrLockType = report.MgrLockType;
                        }

                        if (report.BuLockType != MasterLockType.None && difference.BuLockType != MasterLockType.Reference)
                        {
                            difference.BuLockType = report.BuLockType;
                        }
                    }
                }

                // 科目＋集計科目行合計計算
                if (report.DataType == DataType.KmkGroupLine)
                {
                    // inTranKind and beComp are not used anywhere in this pass.
                    CalculationKmkGroupLineRow(report, collection);
                }
            });
        }

        /// <summary>
        /// 合計項目へ反映対象とするか
        /// </summary>
        /// <param name="normalLine"></param>
        /// <returns></returns>
        private static bool CheckSumKmk(BEInTranAdjustedDataReport normalLine)
        {
            // Null rows and rows that are not account rows never count toward the total.
            if (normalLine == null || normalLine.DataType != DataType.KmkLine)
            {
                return false;
            }

            return normalLine.IsReflectTotal;
        }

        /// <summary>
        /// 科目＋集計科目行合計計算
        /// </summary>
        /// <param name="report">科目＋集計科目行</param>
        /// <param name="collection">合致を行う全科目行リスト</param>
        private static void CalculationKmkGroupLineRow(BEInTranAdjustedDataReport report, List<BEInTranAdjustedDataReport> collection)
        {
            // The row is zeroed, then refilled from its children. An account child (its KmkGroupId
            // equals this KmkId and its level is None) is merged directly. For a group child, the
            // rows under that group are merged instead, because MergeLineData ignores any source
            // that is not an account row. Example: group 100 contains account A and group 200, and
            // group 200 contains account B, so A and B are summed. Anything deeper than two levels
            // is not reached.
            report.ResetMoney();

            // 科目＋集計科目行に該当する科目行を抽出
            List<BEInTranAdjustedDataReport> kmkList = collection.FindAll(
                       target =>
                           target.DataType == DataType.KmkLine || target.DataType == DataType.KmkGroupLine);

            // 子集計科目属性を取得
            kmkList.FindAll(target => target.Kmk.KmkGroupId == report.KmkId)
                .ForEach(report2 =>
                {
                    // 子集計科目属性レベルが０（科目）か
                    if (report2.Kmk.KmkGroupLevel == KmkGroupLevel.None)
                    {
                        // 科目データを加算
                        report.MergeLineData(report2);
                    }
                    else
                    {
                        // 子集計科目属性の科目を取得
                        kmkList.FindAll(target => target.Kmk.KmkGroupId == report2.KmkId)
                            .ForEach(report3 =>
                            {
                                // 科目データを加算
                                report.MergeLineData(report3);
                            });
                    }
                });
        }

        /// <summary>
        /// ダミーの内部取引消去調整データレポート行を作成します。
        /// </summary>
        /// <returns>ダミーの内部取引消去調整データレポート行</returns>
        private static BEInTranAdjustedDataReport CreateDummyReport()
        {
            BEInTranAdjustedDataReport outline = new BEInTranAdjustedDataReport();

            // Because the loop bound is inclusive, it creates 13 items, for months 0 through 12.
            for (int i = 0; i <= 12; i++)
            {
                outline.MonthlyItem.Add(new BEInTranAdjustedDataMonthlyItem() { Month = i });
            }

            return outline;
        }

        /// <summary>
        /// 科目か部門が参照ロック
        /// </summary>
        /// <returns>結果</returns>
        internal bool IsReferenceLock()
        {
            // 科目か部門が参照ロックの場合はTrue
            if (KmkLockType == MasterLockType.Reference || BuLockType == MasterLockType.Reference)
            {
                // The management-number lock plays no part in this test.
                return true;
            }

            return false;
        }

        /// <summary>
        /// Sets every month's amount to 0 but keeps the items themselves, the lock states and
        /// ItemName.
        /// </summary>
        internal void ResetMoney()
        {
            this.MonthlyItem.ForEach(delegate(BEInTranAdjustedDataMonthlyItem targetItem)
            {
                targetItem.Money = 0;
            });
        }

        /// <summary>
        /// 科目行の集計を行う。
        /// </summary>
        /// <param name="normalLine">科目行BE</param>
        internal void MergeLineData(BEInTranAdjustedDataReport normalLine)
        {
            // Only Calculation, Difference and KmkGroupLine rows accumulate amounts. Any other row
            // type returns without changes.
            if (DataType != DataType.Calculation && DataType != DataType.Difference && DataType != DataType.KmkGroupLine)
            {
                return;
            }

            // Only account rows contribute, so merging a group row into another row adds nothing.
            if (normalLine == null || normalLine.DataType != DataType.KmkLine)
            {
                return;
            }

            // Locks are carried up the same way as in CalcLine: a Reference lock is kept, and
            // otherwise any non-None source lock overwrites.
            if (normalLine.KmkLockType != MasterLockType.None && this.KmkLockType != MasterLockType.Reference)
            {
                this.KmkLockType = normalLine.KmkLockType;
            }

            if (normalLine.MgrLockType != MasterLockType.None && this.MgrLockType != MasterLockType.Reference)
            {
                this.MgrLockType = normalLine.MgrLockType;
            }

            if (normalLine.BuLockType != MasterLockType.None && this.BuLockType != MasterLockType.Reference)
            {
                this.BuLockType = normalLine.BuLockType;
            }

            // 参照ロック状態を取得
            var refLock = IsReferenceLock();
            // Once the account or department lock is Reference, the row shows no name and every
            // merge zeroes its amounts.
            if (refLock)
            {
                this.ItemName = string.Empty;
            }

            this.MonthlyItem.ForEach(delegate(BEInTranAdjustedDataMonthlyItem monthlyItem)
             {
                 if (refLock)
                 {
                     // Sets the amount to 0 instead of adding the source amount.
                     monthlyItem.Money = 0;
                     return;
                 }

                 // Matches months by number and uses the first source item with that Month.
                 BEInTranAdjustedDataMonthlyItem item = normalLine.MonthlyItem.Find(targetItem => targetItem.Month == monthlyItem.Month);
                 if (item == null) return;

                 DrCrMode mode = this.DrCrMode;
                 // A Difference row always treats itself as debit, whatever its own DrCrMode is.
                 if (this.DataType == DataType.Difference)
                 {
                     mode = DrCrMode.Dr;
                 }

                 // 科目の借貸区分(貸方(貸方項目から見た科目情報)or借方(借方項目から見た科目情報)
                 if (mode == normalLine.Kmk.DrCrMode)
                 {
                     // Example: on a debit target, a debit account's 500 adds and a credit
                     // account's 300 subtracts, leaving 200.
                     monthlyItem.Money += item.Money;
                 }
                 else
                 {
                     monthlyItem.Money -= item.Money;
                 }
             });
        }
    }
}
