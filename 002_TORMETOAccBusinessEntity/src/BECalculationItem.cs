/*
 * Holds the settings of one calculation item as plain get/set properties: a list of long
 * group-type values, an int link number, two bool flags and a DrCrMode value. Each property is
 * paired with a public caption constant that carries its Japanese display label. No property
 * validates or derives anything, so callers are responsible for keeping the values consistent with
 * each other.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    public class BECalculationItem
    {
        #region 分類タイプリスト
        public const string GroupTypeListCaption = @"分類タイプリスト";
        /// <summary>
        /// This field has no initializer, so GroupTypeList reads null until a caller assigns a
        /// list. The setter stores the caller's list reference, so later changes the caller makes
        /// to that list show through this property.
        /// </summary>
        private List<long> m_GroupTypeList;
        /// <summary>分類タイプリストを取得/設定します。</summary>
        public List<long> GroupTypeList
        {
            get { return m_GroupTypeList; }
            set { m_GroupTypeList = value; }
        }
        #endregion
        #region 科目属性連結番号
        public const string KmkAttributeLinkNumberCaption = @"科目属性連結番号";
        private int m_KmkAttributeLinkNumber;
        /// <summary>科目属性連結番号を取得/設定します。</summary>
        public int KmkAttributeLinkNumber
        {
            get { return m_KmkAttributeLinkNumber; }
            set { m_KmkAttributeLinkNumber = value; }
        }
        #endregion
        #region 正負
        public const string IsPlusValueCaption = @"正負";
        private bool m_IsPlusValue;

        /// <summary>
        /// データ加算/減算を取得/設定します。
        /// </summary>
        public bool IsPlusValue
        {
            get { return m_IsPlusValue; }
            set { m_IsPlusValue = value; }
        }
        #endregion
        #region 発生額の貸借集約区分
        public const string CalculationItemMoneyModeCaption = @"発生額の貸借集約区分";
        private bool m_CalculationItemMoneyMode;
        /// <summary>計算項目データ取得方法を取得/設定します。</summary>
        public bool CalculationItemMoneyMode
        {
            get { return m_CalculationItemMoneyMode; }
            set { m_CalculationItemMoneyMode = value; }
        }
        #endregion

        #region 集計項目貸借区分
        public const string DrCrModeCaption = @"集計項目貸借区分";
        private DrCrMode m_DrCrMode;
        /// <summary>集計項目貸借区分を取得/設定します。</summary>
        public DrCrMode DrCrMode
        {
            get { return m_DrCrMode; }
            set { m_DrCrMode = value; }
        }
        #endregion
    }
}
