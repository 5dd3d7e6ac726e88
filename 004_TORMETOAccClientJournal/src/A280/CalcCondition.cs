/*
 * Holds the settings for one allocation calculation: date range, journal-class range, manager and
 * unit ids, the account, sub-account and department keys, and the allocation basis and pattern. It
 * also carries the calculation target, the split, temp-account and tax modes, and the summary and
 * journal date. The constructor sets defaults for the journal classes, base type, key list and
 * summary. Copying and cloning are done by BusinessEntityBase.
 */
using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClTools;

namespace TORMETO.Acc.Client.Journal.A280
{
    public class CalcCondition
        : BusinessEntityBase
    {
        public CalcCondition()
        {
            // By default the range runs from JournalClass.Zan through JournalClass.Close3.
            this.JournalClassFrom = JournalClass.Zan;
            this.JournalClassTo = JournalClass.Close3;

            // None is the starting value until a caller picks a base type.
            this.AllocationBaseType = AllocationBaseType.None;
            // The list is created once here and its setter is private, so callers fill this
            // instance instead of replacing it, and it is never null after construction.
            this.KmkHojoShoUniqueKeyList = new List<KmkHojoShoUniqueKey>();
            // Summary starts as an empty string, while CalculationCode and AllocationBasis get no
            // default and stay null until set.
            this.Summary = string.Empty;
        }

        /// <summary>
        /// 計算日付From
        /// </summary>
        public IntDate FromDate
        {
            get;
            set;
        }

        /// <summary>
        /// 計算日付To
        /// </summary>
        public IntDate ToDate
        {
            get;
            set;
        }

        /// <summary>
        /// 伝票区分From
        /// </summary>
        public JournalClass JournalClassFrom
        {
            get;
            set;
        }

        /// <summary>
        /// 伝票区分To
        /// </summary>
        public JournalClass JournalClassTo
        {
            get;
            set;
        }

        public int MgrId
        {
            get;
            set;
        }

        public int BuId
        {
            get;
            set;
        }

        /// <summary>
        /// 科目補助部門短縮Id一覧
        /// </summary>
        public List<KmkHojoShoUniqueKey> KmkHojoShoUniqueKeyList
        {
            get;
            private set;
        }

        /// <summary>
        /// 配賦基準区分
        /// </summary>
        public AllocationBaseType AllocationBaseType
        {
            get;
            set;
        }

        /// <summary>
        /// 配賦パターンId
        /// </summary>
        public int AllocationPatternId
        {
            get;
            set;
        }

        /// <summary>
        /// 配賦基準Id
        /// </summary>
        public int AllocationBasisId
        {
            get;
            set;
        }

        /// <summary>
        /// 計算に使う配賦基準
        /// </summary>
        public AllocationBasis AllocationBasis
        {
            // This object is kept apart from AllocationBasisId, and nothing in this class keeps
            // the two consistent.
            get;
            set;
        }

        /// <summary>
        /// 計算科目Id
        /// </summary>
        public int CalcKmkId
        {
            get;
            set;
        }

        /// <summary>
        /// 計算補助Id
        /// </summary>
        public int CalcHojoId
        {
            get;
            set;
        }

        /// <summary>
        /// 計算部門Id
        /// </summary>
        public int CalcShoId
        {
            get;
            set;
        }

        /// <summary>
        /// 計算部門コード
        /// </summary>
        public string CalculationCode
        {
            get;
            set;
        }

        public AllocationSplitMode AllocationSplitMode
        {
            get;
            set;
        }

        /// <summary>
        /// 配賦計算一時科目の使用モード
        /// </summary>
        public AllocationTempKmkUseMode AllocationTempKmkUseMode
        {
            get;
            set;
        }

        public TaxCalcMode TaxCalcMode
        {
            get;
            set;
        }

        /// <summary>
        /// 摘要
        /// </summary>
        public string Summary
        {
            get;
            set;
        }

        /// <summary>
        /// 起票日付
        /// </summary>
        public IntDate JournalDate
        {
            get;
            set;
        }

        public void CopyTo(CalcCondition obj)
        {
            // All member copying is left to BusinessEntityBase.CopyTo, and this overload adds no
            // fields of its own.
            base.CopyTo(obj);
        }

        public new CalcCondition Clone()
        {
            // Because this method is declared with new, code holding a BusinessEntityBase
            // reference calls the base Clone instead. The cast expects the base to return an
            // instance of the runtime type.
            return (CalcCondition)base.Clone();
        }
    }
}
