/*
 * Represents one displayed line of the budget-versus-actual list. It holds the display type,
 * indent, lock flag, account and sub-account ids, names, a bracket setting, three money columns,
 * optional monthly items and notes. Kmk and Hojo are not loaded by this class: the Join extension
 * fills them for lines whose DisplayItemType is Kmk, from KmkId and from ShoId or CyuId, and
 * clears both on every other line. All other members are plain storage, and Validate never rejects
 * a row.
 */
using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 予算実績データ行 格納クラス
    /// </summary>
    [Serializable]
    public class BEBudgetCheckListDetail : BusinessEntityBase, IBusinessEntityBase
    {
        #region 行用属性
        /// <summary>
        /// Join sets this to the matching BEKmk, to BEKmk.Empty when KmkId is unknown, or to null
        /// on non-account lines, so readers must handle all three cases.
        /// </summary>
        BEKmk m_Kmk;
        /// <summary>
        /// Join looks up ShoId first and falls back to CyuId only when ShoId is 0. When both are 0
        /// it leaves this field as it was.
        /// </summary>
        BEHojoSimple m_Hojo;
        #endregion

        #region メンバ定義
        /// <summary>
        /// Chooses Join's path: only the Kmk value leads to lookups; every other value clears Kmk
        /// and Hojo.
        /// </summary>
        private DisplayItemType m_DisplayItemType;
        private Boolean m_Lock;
        private IndentCount m_IndentCount;
        private Int32 m_KmkId;
        /// <summary>
        /// CyuId and ShoId are both looked up in one dictionary keyed by BEHojoSimple.Id, so they
        /// share one key space.
        /// </summary>
        private Int32 m_CyuId;
        private Int32 m_ShoId;
        private Boolean m_IsMismatchKmk;
        private String m_ItemName;
        private String m_ItemNamePrefix;
        private String m_DistributionModeName;
        private MoneyColumnBracket m_MoneyColumnBracket;
        private Decimal m_BudgetMoney1;
        private Decimal m_BudgetMoney2;
        private Decimal m_BudgetMoney3;
        private List<BEBudgetMonthlyItem> m_BudgetMonthlyItemList;
        private String m_Notest;
        #endregion
        #region プロパティ

        /// <summary>
        /// 表示行用属性 
        /// </summary>
        public BEKmk Kmk
        {
            get { return m_Kmk; }
            // Plain setter; assigning a new KmkId afterwards does not refresh this reference.
            set { m_Kmk = value; }
        }

        /// <summary>
        /// 表示行用属性 
        /// </summary>
        public BEHojoSimple Hojo
        {
            get { return m_Hojo; }
            set { m_Hojo = value; }
        }
        /// <summary>
        /// 行タイプ
        /// </summary>
        public DisplayItemType DisplayItemType
        {
            get
            {
                return m_DisplayItemType;
            }
            set
            {
                m_DisplayItemType = value;
            }
        }
        /// <summary>
        /// データのロック状態
        /// </summary>
        public Boolean Lock
        {
            get
            {
                return m_Lock;
            }
            set
            {
                m_Lock = value;
            }
        }
        /// <summary>
        /// インデント数
        /// </summary>
        public IndentCount IndentCount
        {
            get
            {
                return m_IndentCount;
            }
            set
            {
                m_IndentCount = value;
            }
        }
        /// <summary>
        /// 科目ID
        /// </summary>
        public Int32 KmkId
        {
            get
            {
                return m_KmkId;
            }
            set
            {
                m_KmkId = value;
            }
        }
        /// <summary>
        /// 中科目ID
        /// </summary>
        public Int32 CyuId
        {
            get
            {
                return m_CyuId;
            }
            set
            {
                m_CyuId = value;
            }
        }
        /// <summary>
        /// 小科目ID
        /// </summary>
        public Int32 ShoId
        {
            get
            {
                return m_ShoId;
            }
            set
            {
                m_ShoId = value;
            }
        }
        /// <summary>
        /// Stored as the caller sets it; this class neither computes nor reads it.
        /// </summary>
        public Boolean IsMismatchKmk
        {
            get
            {
                return m_IsMismatchKmk;
            }
            set
            {
                m_IsMismatchKmk = value;
            }
        }
        /// <summary>
        /// 科目名称
        /// </summary>
        public String ItemName
        {
            get
            {
                return m_ItemName;
            }
            set
            {
                m_ItemName = value;
            }
        }
        /// <summary>
        /// 科目番号
        /// 予算科目集計表の「科目名称」欄に、「科目区分」「科目番号」が表示される
        /// </summary>
        public String ItemNamePrefix
        {
            get
            {
                return m_ItemNamePrefix;
            }
            set
            {
                // Stored apart from ItemName; this class does not join the prefix and the name.
                m_ItemNamePrefix = value;
            }
        }
        /// <summary>
        /// 配賦方法名称
        /// </summary>
        public String DistributionModeName
        {
            get
            {
                return m_DistributionModeName;
            }
            set
            {
                m_DistributionModeName = value;
            }
        }
        /// <summary>
        /// 金額列括弧
        /// </summary>
        public MoneyColumnBracket MoneyColumnBracket
        {
            get
            {
                return m_MoneyColumnBracket;
            }
            set
            {
                // Stored as given; no formatting is applied here.
                m_MoneyColumnBracket = value;
            }
        }
        /// <summary>
        /// 予算額
        /// </summary>
        public Decimal BudgetMoney1
        {
            get
            {
                return m_BudgetMoney1;
            }
            set
            {
                // Set directly; changing this does not recompute BudgetMoney3.
                m_BudgetMoney1 = value;
            }
        }
        /// <summary>
        /// 実績額
        /// </summary>
        public Decimal BudgetMoney2
        {
            get
            {
                return m_BudgetMoney2;
            }
            set
            {
                m_BudgetMoney2 = value;
            }
        }
        /// <summary>
        /// 比較増減
        /// </summary>
        public Decimal BudgetMoney3
        {
            // A separate field, not derived from BudgetMoney1 and BudgetMoney2 here, so whoever
            // changes either of those must update this one too.
            get
            {
                return m_BudgetMoney3;
            }
            set
            {
                m_BudgetMoney3 = value;
            }
        }
        /// <summary>
        /// 月次データ
        /// </summary>
        public List<BEBudgetMonthlyItem> BudgetMonthlyItemList
        {
            get
            {
                return m_BudgetMonthlyItemList;
            }
            set
            {
                // Per-row monthly items, kept apart from the list-level BudgetMonthlyItemList on
                // BEBudgetCheckList. Null until assigned.
                m_BudgetMonthlyItemList = value;
            }
        }
        /// <summary>
        /// データの備考
        /// </summary>
        public String Notes
        {
            get
            {
                // Notes is backed by m_Notest; the property and field names differ.
                return m_Notest;
            }
            set
            {
                m_Notest = value;
            }
        }
        #endregion

        #region IBusinessEntityBase メンバ

        /// <summary>
        /// Always empty, because Validate never fails.
        /// </summary>
        public String GetInvalidMessage()
        {
            return string.Empty;
        }
        /// <summary>
        /// Always true: rows are accepted with any ids, names or amounts.
        /// </summary>
        public Boolean Validate()
        {
            return true;
        }
        #endregion
        /// <summary>
        /// Typed wrapper over BusinessEntityBase.CopyTo that only accepts another
        /// BEBudgetCheckListDetail.
        /// </summary>
        public void CopyTo(BEBudgetCheckListDetail obj)
        {
            base.CopyTo(obj);
        }
        /// <summary>
        /// The cast throws InvalidCastException if base.Clone returns another type.
        /// </summary>
        public new BEBudgetCheckListDetail Clone()
        {
            return (BEBudgetCheckListDetail)base.Clone();
        }
    }
}
