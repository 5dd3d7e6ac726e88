/*
 * Holds one row of the past-year results Excel report and recomputes the derived rows from the
 * KmkLine rows. Difference, KmkGroupLine and Calculation rows receive amounts through
 * MergeLineData, which adds or subtracts each matching month depending on debit/credit modes and
 * keeps the strictest lock type. CalcLine drives one pass over a whole row list: it zeroes the
 * Difference row and each KmkGroupLine row, then refills them. Join should run first, because the
 * group calculation and the merge read each row's Kmk relation, which Join fills from the master
 * lists with Empty fallbacks. Validate makes no checks, so the invalid message stays empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    ///<summary>
    ///<para>過年度実績Excel作成用帳票の帳票データです.</para>
    ///</summary>
    [Serializable()]
    public class BEPastZanReport : BusinessEntityBase, ICloneable, IBusinessEntityBase, IMasterEntity,
        IKmkMasterLock, IBuMasterLock, IMgrMasterLock
    {
        #region 定数
        /// <summary>会計IDの項目名</summary>
		public const string MgrIdCaption = "会計区分ID";

        /// <summary>事業IDの項目名</summary>
        public const string BuIdCaption = "事業ID";

		/// <summary>年区分の項目名</summary>
        public const string YearBeforeCaption = "年区分";

        /// <summary>仕訳区分の項目名</summary>
        public const string JournalClassCaption = "仕訳区分";

        /// <summary>行タイプの項目名</summary>
        public const string DataTypeCaption = "行タイプ";

        /// <summary>出力開始位置の項目名</summary>
        public const string IndentCountCaption = "出力開始位置";

        /// <summary>科目IDの項目名</summary>
        public const string KmkIdCaption = "科目ID";

        /// <summary>補助先IDの項目名</summary>
        public const string HojoIdCaption = "補助中科目ID";

        /// <summary>小科目IDの項目名</summary>
        public const string ShoIdCaption = "小科目ID";

        /// <summary>項目名の項目名</summary>
        public const string ItemNameCaption = "項目名";

        /// <summary>貸借区分の項目名</summary>
        public const string DrCrModeCaption = "貸借区分";

        /// <summary>集計科目属性グループ内にID情報の項目名</summary>
        public const string GroupTypeListCaption = "集計科目属性グループ";

        /// <summary>月次項目の項目名</summary>
        public const string MonthlyItemCaption = "月次項目";

        #endregion

        /// <summary>エラーメッセージを保持するメンバ</summary>
        private string m_InvalidMessage = string.Empty;

        private string m_ItemName = string.Empty;
        /// <summary>
        /// Debit is the default mode. MergeLineData compares it with the source row's account mode
        /// to decide whether amounts are added or subtracted.
        /// </summary>
        private DrCrMode m_DrCrMode = DrCrMode.Dr;
        private List<long> m_GroupTypeList = new List<long>();
        /// <summary>
        /// Starts empty. Merging only updates months already present here, so a row needs its month
        /// entries before it can receive totals.
        /// </summary>
        private List<BEPastZanMonthlyItem> m_MonthlyItem = new List<BEPastZanMonthlyItem>();

        /// <summary>
        /// Recomputes the Difference row and each KmkGroupLine row of one report, in list order.
        /// Only the first Difference row found is used. With no Difference row, KmkLine rows are
        /// left untouched and only group rows are computed.
        /// </summary>
        public static void CalcLine(List<BEPastZanReport> collection,BEComp beComp)
        {
            var difference = collection.Find(target => target.DataType == DataType.Difference);
            // Zeroing first lets the loop accumulate into the Difference row from scratch, so
            // running CalcLine twice gives the same totals instead of doubling them.
            if (difference != null) difference.ResetMoney();
            collection.ForEach(report =>
            {
                if (difference != null)
                {
                    if (report.DataType == DataType.KmkLine)
                    {
                        // A KmkLine flagged IsReflectTotal is summed into the Difference row,
                        // which also takes its lock types. Returning here moves on to the next
                        // row, like continue.
                        if (CheckSumKmk(report))
                        {
                            difference.MergeLineData(report);
                            return;
                        }

                        // Lines not reflected in the total still pass on their lock type by the
                        // same rule as MergeLineData: a non-None lock replaces the Difference
                        // row's value unless that value is already Reference.
                        if(report.KmkLockType != MasterLockType.None && difference.KmkLockType != MasterLockType.Reference)
                            difference.KmkLockType = report.KmkLockType;
                        if (report.MgrLockType != MasterLockType.None && difference.MgrLockType != MasterLockType.Reference)
                            difference.MgrLockType = report.MgrLockType;
                        if(report.BuLockType != MasterLockType.None && difference.BuLockType != MasterLockType.Reference)
                            difference.BuLockType = report.BuLockType;
                    }
                }

                // Group rows are rebuilt from the whole collection, and only unmodified KmkLine
                // rows feed them, so the result does not depend on where the group row sits in the
                // list.
                if (report.DataType == DataType.KmkGroupLine)
                {
                    CalculationKmkGroupLineRow(report, collection);
                    return;
                }
            });
        }

        /// <summary>
        /// True only for a non-null KmkLine row whose IsReflectTotal is set.
        /// </summary>
        private static bool CheckSumKmk(BEPastZanReport normalLine)
        {
            if (normalLine == null || normalLine.DataType != DataType.KmkLine) return false;
            return normalLine.IsReflectTotal;
        }

        /// <summary>
        /// Zeroes the group row, then sums rows found through the Kmk relation. A row whose
        /// KmkGroupId equals the group row's KmkId is merged directly when its group level is
        /// Level2. Otherwise the rows grouped under that row's KmkId are merged, one level deeper.
        /// Candidates include KmkGroupLine rows, but MergeLineData ignores any source that is not a
        /// KmkLine.
        /// </summary>
        private static void CalculationKmkGroupLineRow(BEPastZanReport report, List<BEPastZanReport> collection)
        {
            report.ResetMoney();
            List<BEPastZanReport>kmkList = collection.FindAll(target =>
                (target.DataType == DataType.KmkLine || target.DataType == DataType.KmkGroupLine));

            // グループラインは科目グループID＝created ID
            kmkList.FindAll(target => target.Kmk.KmkGroupId == report.KmkId).ForEach(report2 =>
            {
                // Example: child A (a Level2 KmkLine) and child B (not Level2) both sit under this
                // group, and rows C and D have KmkGroupId equal to B's KmkId. The group row ends
                // up with A + C + D, each signed by debit/credit, and B itself is not added.
                if (report2.Kmk.KmkGroupLevel == KmkGroupLevel.Level2)
                {
                    report.MergeLineData(report2);
                    return;
                }

                // createIdが一致しないため、科目グループIDとcreateIdが一致するリストから更に検索
                kmkList.FindAll(target => target.Kmk.KmkGroupId == report2.KmkId)
                    .ForEach(report3 =>
                    {
                        report.MergeLineData(report3);
                    });
            });
        }

        #region メソッド

        /// <summary>
        /// ロック対象科目か判定します。
        /// </summary>
        internal bool IsReferenceLock()
        {
            // Only the Kmk and Bu lock types count. A Mgr lock of Reference alone does not make
            // this true.
            if (KmkLockType == MasterLockType.Reference || BuLockType == MasterLockType.Reference) return true;
            return false;
        }

        private static BEPastZanReport CreateDummyReport()
        {
            BEPastZanReport dummy = new BEPastZanReport();

            for (int i = 0; i <= 12; i++)
            {
                dummy.MonthlyItem.Add(new BEPastZanMonthlyItem() { Month = i });
            }

            return dummy;
        }

        internal void ResetMoney()
        {
            // Zeroes Money and TaxMoney of every month but keeps the month entries themselves.
            MonthlyItem.ForEach(targetItem =>
            {
                targetItem.Money = decimal.Zero;
                targetItem.TaxMoney = decimal.Zero;
            });
        }

        /// <summary>
        /// Adds one KmkLine row into this row. Only Calculation, Difference and KmkGroupLine rows
        /// accept merges, and only KmkLine rows can be merged in. Any other pairing returns without
        /// change.
        /// </summary>
        internal void MergeLineData(BEPastZanReport normalLine)
        {
            if (this.DataType != DataType.Calculation && this.DataType != DataType.Difference && this.DataType != DataType.KmkGroupLine) return;
            if (normalLine == null || normalLine.DataType != DataType.KmkLine) return;

            // ロック種別は、より制約が厳しい方を付与する
            if(normalLine.KmkLockType != MasterLockType.None && KmkLockType != MasterLockType.Reference)
                KmkLockType = normalLine.KmkLockType;
            if(normalLine.MgrLockType != MasterLockType.None && MgrLockType != MasterLockType.Reference) 
                MgrLockType = normalLine.MgrLockType;
            if (normalLine.BuLockType != MasterLockType.None && BuLockType != MasterLockType.Reference)
                BuLockType = normalLine.BuLockType;

            // Once Kmk or Bu is Reference, this row's name is cleared and every month is zeroed.
            // Because Reference is never overwritten above, every later merge keeps the row blank
            // and zero.
            var ref_lock = IsReferenceLock();
            if (ref_lock) ItemName = string.Empty;
            MonthlyItem.ForEach(monthlyItem =>
            {
                if (ref_lock)
                {
                    monthlyItem.Money = decimal.Zero;
                    monthlyItem.TaxMoney = decimal.Zero;
                    return;
                }

                // Months are matched by Month value, not by position. A month missing from the
                // source leaves this month unchanged.
                BEPastZanMonthlyItem lineItem = normalLine.MonthlyItem.Find(targetItem => targetItem.Month == monthlyItem.Month);
                if (lineItem == null) return;

                var computeMode = this.DrCrMode;
                if (this.DataType == DataType.Difference)
                {
                    // 差額行は貸借共に表示するため、借方計上として反映する。
                    computeMode = DrCrMode.Dr;
                }
                // The same mode adds and a differing mode subtracts. Example: a Dr row merging a
                // Cr account line with Money 1000 and TaxMoney 100 moves by -1000 and -100. The
                // Difference row always counts as Dr, so credit accounts reduce it.
                if (computeMode == normalLine.Kmk.DrCrMode)
                {
                    monthlyItem.Money += lineItem.Money;
                    monthlyItem.TaxMoney += lineItem.TaxMoney;
                }
                else
                {
                    monthlyItem.Money -= lineItem.Money;
                    monthlyItem.TaxMoney -= lineItem.TaxMoney;
                }
            });
        }

        #endregion
        #region プロパティ

        /// <summary>主管理ID</summary>
        public int MgrId { get; set; }

        /// <summary>事業ID</summary>
        public int BuId { get; set; }

        /// <summary>年区分</summary>
        public YearBefore YearBefore { get; set; }

        /// <summary>仕訳区分</summary>
        public JournalClass JournalClass { get; set; }

        /// <summary>行タイプ</summary>
        public DataType DataType { get; set; }

        /// <summary>出力開始位置</summary>
        public IndentCount IndentCount { get; set; }

        /// <summary>科目ID</summary>
        [ToStringParameter]
        public int KmkId { get; set; }

        /// <summary>補助ID</summary>
        [ToStringParameter]
        public int HojoId { get; set; }

        /// <summary>小科目ID</summary>
        [ToStringParameter]
        public int ShoId { get; set; }

        /// <summary>項目名</summary>
        [ToStringParameter]
        public string ItemName
        {
            get { return m_ItemName; }
            set { m_ItemName = value; }
        }

        /// <summary>貸借区分</summary>
        public DrCrMode DrCrMode
        {
            get { return m_DrCrMode; }
            set { m_DrCrMode = value; }
        }

        /// <summary>集計科目属性グループ</summary>
        public List<long> GroupTypeList
        {
            get { return m_GroupTypeList; }
            set { m_GroupTypeList = value; }
        }

        /// <summary>月次項目</summary>
        public List<BEPastZanMonthlyItem> MonthlyItem
        {
            get { return m_MonthlyItem; }
            set { m_MonthlyItem = value; }
        }

        /// <summary>科目クラスにリレーション</summary>
        public BEKmk Kmk { get; set; }

        /// <summary>補助クラスにリレーション</summary>
        public BEHojoSimple Hojo { get; set; }
        
        /// <summary>小科目クラスにリレーション</summary>
        public BEHojoSimple Sho { get; set; }

        /// <summary>NPO会計用出力行(合計欄 or 空白)</summary>
        public NpcPaperType NpcPaperType { get; set; }

        /// <summary>合計を資金収支に反映するか？</summary>
        public bool IsReflectTotal { get; set; }

        /// <summary>主管理マスタロック種別</summary>
        public MasterLockType MgrLockType { get; set; }
        /// <summary>事業マスタロック種別</summary>
        public MasterLockType BuLockType { get; set; }
        /// <summary>科目マスタロック種別</summary>
        public MasterLockType KmkLockType { get; set; }

        #endregion
        #region BusinessEntityBase実装

        /// <summary>
        /// 指定したオブジェクトにパラメータをコピーする。
        /// </summary>
        /// <param name="obj">コピー先オブジェクト</param>
        public void CopyTo(BEPastZanReport obj)
        {
            base.CopyTo(obj);
        }

        /// <summary>
        /// ディープコピーを行う。
        /// </summary>
        /// <returns>ディープコピーされたオブジェクト</returns>
        public new BEPastZanReport Clone()
        {
            return (BEPastZanReport)base.Clone();
        }

        /// <summary>
        /// このオブジェクトを表す文字列を返す。
        /// </summary>
        public string DisplayEntity
        {
            get
            {
                // Returns the same fixed label for every instance; no field values are included.
                StringBuilder sb = new StringBuilder();
                sb.Append("過年度実績データ");

                return sb.ToString();
            }
        }

        /// <summary>
        /// 検証エラーメッセージを返します. 
        /// </summary>
        /// <returns>インスタンスのメッセージ</returns>
        public string GetInvalidMessage()
        {
            return m_InvalidMessage;
        }

        /// <summary>
        /// エンティティの状態検証機能
        /// </summary>
        public bool Validate()
        {
            // No checks are made, so every instance is reported valid and GetInvalidMessage
            // returns an empty string.
            return true;
        }

        #endregion
    }

    public static class BEPastZanReportExtension
    {
        /// <summary>
        /// Attaches the Kmk, Hojo and Sho relations to each row by looking up KmkId, HojoId and
        /// ShoId; Hojo and Sho both come from hojoList. An Id with no match gets the Empty object,
        /// so this call never leaves the relations null.
        /// </summary>
        public static void  Join(this List<BEPastZanReport>reportList,IList<BEKmk>kmkList,IList<BEHojoSimple>hojoList)
        {
            // ToDictionary throws ArgumentException if two masters share an Id, so the master
            // lists must have unique Ids.
            var kmk_D = kmkList.ToDictionary(k => k.Id);
            var hojo_D = hojoList.ToDictionary(k => k.Id);

            BEKmk kmk = null;
            BEHojoSimple hojo = null;
            BEHojoSimple sho = null;

            reportList.ForEach(target =>
            {
                target.Kmk = kmk_D.TryGetValue(target.KmkId, out kmk) ? kmk : BEKmk.Empty;
                target.Hojo = hojo_D.TryGetValue(target.HojoId, out hojo) ? hojo : BEHojoSimple.Empty;
                target.Sho = hojo_D.TryGetValue(target.ShoId, out sho) ? sho : BEHojoSimple.Empty;
            });
        }
    }
}
