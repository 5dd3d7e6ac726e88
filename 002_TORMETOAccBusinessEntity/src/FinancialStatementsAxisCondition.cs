/*
 * Declares two entities used to build a 決算書 axis. BEFinancialStatementsAxisCondition carries the
 * inputs: the header, the layout, edit, inventory-edit and footnote lists, the account,
 * sub-account and attribute-group lists, the company, display flags and AxisOptionFlags.
 * BEFinancialStatementsAxis describes one axis row: its layout position, display item type, layer,
 * indent and grouping, the account or sub-account it points at, calculation settings, and child
 * and calculation item lists. Neither Validate method checks anything; both return true. The row's
 * ItemCode is worked out from DisplayItemType, so what is read back depends on the row's kind and
 * not only on what was assigned.
 */
using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 決算書軸の作成条件を定義しているクラスです。
    /// </summary>
    public class BEFinancialStatementsAxisCondition : BusinessEntityBase
    {
        #region エンティティ毎の宣言等

        #region プロパティ        

        /// <summary>
        /// 決算書ヘッダを取得/設定します。
        /// </summary>
        public BEFinancialStatementsHeader Header { get; set; }

        /// <summary>
        /// 決算書レイアウトを取得/設定します。
        /// </summary>
        public List<BEFinancialStatementsLayout> LayoutList { get; set; }

        /// <summary>
        /// 決算書編集を取得/設定します。
        /// </summary>
        public List<BEFinancialStatementsEdit> EditList { get; set; }

        /// <summary>
        /// 棚卸資産表編集を取得/設定します。
        /// </summary>
        public List<BEInventoryEdit> InventoryEditList { get; set; }

        /// <summary>
        /// 脚注を取得/設定します。
        /// </summary>
        public List<BEFootNotes> FootNotesList { get; set; }

        /// <summary>
        /// 評価減表示区分を取得/設定します。
        /// </summary>
        public ValuationDisplayType ValuationDisplayType { get; set; }

        /// <summary>
        /// 摘要出力区分を取得/設定します。
        /// </summary>
        public RemarkOutput RemarkOutput { get; set; }

        /// <summary>
        /// 科目の拡張情報を取得/設定します。
        /// </summary>
        public KmkExpandCondition KmkExpandCondition { get; set; }

        /// <summary>
        /// 棚卸科目の拡張情報を取得/設定します。
        /// </summary>
        public KmkExpandCondition KmkExpandConditionINV { get; set; }

        /// <summary>
        /// 科目リストを取得/設定します。
        /// </summary>
        public List<BEKmk> KmkList { get; set; }

        /// <summary>
        /// 補助科目リストを取得/設定します。
        /// </summary>
        public List<BEHojo> HojoList { get; set; }

        /// <summary>
        /// 科目属性グループリストを取得/設定します。
        /// </summary>
        public List<BEKmkAttributeGroup> KmkAttributeGroupList { get; set; }

        /// <summary>
        /// 会社を取得/設定します。
        /// </summary>
        public BEComp Comp { get; set; }

        /// <summary>
        /// 軸オプションを取得/設定します。
        /// </summary>
        public AxisOptionFlags Option { get; set; }
        #endregion
        #region メソッドの定義
        #region IBusinessEntityBase メンバ         
        /// <summary>
        /// Declared at its empty initial value and never assigned in this class, so
        /// GetInvalidMessage returns an empty string.
        /// </summary>
        private String m_InvalidMessage = String.Empty;

        /// <summary>
        /// 不正な値を含む入力値の説明を取得します。
        /// </summary>
        /// <returns>説明</returns>
        public String GetInvalidMessage()
        {
            return m_InvalidMessage;
        }

        /// <summary>
        /// エンティティの全プロパティ値を評価します。
        /// </summary>
        /// <returns>評価の結果</returns>
        public Boolean Validate()
        {
            // Returns true without checking the header, lists or options, so a null Header or a
            // null list is not reported here.
            return true;
        }
        #endregion IBusinessEntityBase メンバ
        #region 本クラスで使用するメソッド
        /// <summary>
        /// プロパティ値をコピーします。
        /// </summary>
        /// <param name="obj">コピー先のインスタンス。</param>
        public void CopyTo(BEFinancialStatementsAxisCondition obj)
        {
            // Delegates entirely to the base copy. The list properties are not copied field by
            // field here.
            base.CopyTo(obj);
        }
        /// <summary>
        /// クローンを作成します。
        /// </summary>
        new public BEFinancialStatementsAxisCondition Clone()
        {
            // The base clone is cast back to this type, and the cast throws if the clone is of any
            // other type.
            return (BEFinancialStatementsAxisCondition)base.Clone();
        }
        #endregion 本クラスで使用するメソッド

        #endregion メソッドの定義
        #endregion エンティティ毎の宣言等


    }

    #region タイムテーブル「決算書軸」を定義しているクラスです。
    /// <summary>
    /// タイムテーブル「決算書軸」を定義しているクラスです。
    /// </summary>
    [Serializable]
    internal class BEFinancialStatementsAxis : BusinessEntityBase, IBusinessEntityBase, ILayer
    {
        #region IBusinessEntityBase メンバ

        /// <summary>
        /// 不正な値を含む入力値の説明を取得します。
        /// </summary>
        /// <returns>説明</returns>
        public string GetInvalidMessage()
        {
            // Returns the private field declared below, which this class only initialises to an
            // empty string.
            return m_InvalidMessage;
        }

        /// <summary>
        /// エンティティの全プロパティ値を評価します。
        /// </summary>
        /// <returns>評価の結果</returns>
        public bool Validate()
        {
            // No axis property is checked; every instance counts as valid.
            return true;
        }
        #endregion

        #region メソッドの定義

        /// <summary>
        /// プロパティ値をコピーします。
        /// </summary>
        public void CopyTo(BEFinancialStatementsAxis obj)
        {
            // Delegates to the base copy. Nothing here copies ChildItemList or
            // CalculationItemList.
            base.CopyTo(obj);
        }

        /// <summary>
        /// クローンを作成します。
        /// </summary>
        new public BEFinancialStatementsAxis Clone()
        {
            // The result of the base clone is cast back to this type.
            return (BEFinancialStatementsAxis)base.Clone();
        }
        #endregion

        #region プロパティの定義

        /// <summary>
        /// 決算書レイアウトＩＤを取得／設定します。
        /// </summary>
        [ToStringParameter]
        public int LayoutId { set; get; }

        /// <summary>
        /// 順序番号を取得／設定します。
        /// </summary>
        [ToStringParameter]
        public int OrderNumber { set; get; }

        /// <summary>
        /// 帳票区分を取得／設定します。
        /// </summary>
        [ToStringParameter]
        public NpcPaperType NpcPaperType { set; get; }

        /// <summary>
        /// 太字で出力する行かどうかを取得／設定します(折りたたんだ区分でも残します)。
        /// </summary>
        public bool IsBold { set; get; }

        /// <summary>
        /// 表示項目区分を取得／設定します。
        /// </summary>
        [ToStringParameter]
        public FsDisplayItemType DisplayItemType { set; get; }

        /// <summary>
        /// インデントを取得／設定します。
        /// </summary>
        public IndentCount Indent { set; get; }

        /// <summary>
        /// レイヤを取得／設定します。
        /// </summary>
        public int Layer{ set; get; }

        /// <summary>
        /// グループ集計区分を取得／設定します。
        /// </summary>
        public GroupCategory GroupCategory{set;get;}

        /// <summary>
        /// グループタイプを取得／設定します。
        /// </summary>
        public long GroupType { set; get; }

        /// <summary>
        /// Backing field for GetInvalidMessage. Nothing in this class writes to it.
        /// </summary>
        private String m_InvalidMessage = String.Empty;
        /// <summary>
        /// Holds the code assigned through ItemCode, but the getter returns it only for calculation
        /// rows.
        /// </summary>
        private String m_ItemCode = String.Empty;
        /// <summary>
        /// Created once with the object. The list has no setter, so callers fill it in place and
        /// never receive null from ChildItemList.
        /// </summary>
        private List<BEChildItem> m_ChildItemList = new List<BEChildItem>();
        /// <summary>
        /// Created once and exposed read-only, like the child item list. Items are added to the
        /// existing list rather than replacing it.
        /// </summary>
        private List<BECalculationItem> m_CalculationItemList = new List<BECalculationItem>();
        
        /// <summary>
        /// 科目コードを取得/設定します。
        /// </summary>
        public String ItemCode
        {
            set
            {
                m_ItemCode = value;
            }
            get
            {
                // Account rows return a code from the linked objects and ignore the stored value.
                // The sub-account code takes precedence over the account code, and with neither
                // linked the result is empty. For example, an account row with both Kmk and Hojo
                // set returns Hojo.Code.
                if (FinancialStatementsTool.IsKmkItem(this.DisplayItemType))
                {
                    if (Hojo != null)
                    {
                        return Hojo.Code;
                    }
                    if (Kmk != null)
                    {
                        return Kmk.Code;
                    }
                    return string.Empty;
                }
                else if (FinancialStatementsTool.IsCalculationItem(this.DisplayItemType))
                {
                    // Only calculation rows return what was assigned. For a row whose
                    // DisplayItemType is neither an account item nor a calculation item, an
                    // assigned code reads back as an empty string.
                    return m_ItemCode;
                }
                return string.Empty;
            }
        }
        /// <summary>
        /// 項目名称付加区分を取得／設定します。
        /// </summary>
        public LayoutItemNamePrefixType ItemNamePrefixType { get; set; }

        /// <summary>
        /// 項目名称のSuffixを取得／設定します。
        /// </summary>
        public String ItemNameSuffix { set; get; }

        /// <summary>
        /// 数値表示マイナス符号区分を取得／設定します。
        /// </summary>
        public DrCrMode DrCrMode { set; get; }

        /// <summary>
        /// 計算結果表示区分を取得／設定します。
        /// </summary>
        public CalculationOutputType CalculationOutputType { set; get; }

        /// <summary>
        /// 科目データ区分を取得／設定します。
        /// </summary>
        public DataType KmkDataType { set; get; }

        /// <summary>
        /// 科目IDを取得／設定します。
        /// </summary>
        public int KmkId { set; get; }

        /// <summary>
        /// 補助科目IDを取得／設定します。
        /// </summary>
        public int HojoId { set; get; }

        /// <summary>
        /// 科目情報を取得/設定します。
        /// </summary>
        public BEKmk Kmk { set; get; }
        /// <summary>
        /// 補助科目情報を取得/設定します。
        /// </summary>
        public BEHojo Hojo { set; get; }
        /// <summary>
        /// 項目名を保持するディクショナリを取得/設定します。
        /// </summary>
        public Dictionary<FinancialStatementsItemNameType, string> ItemNameDictionary { set; get; }

        /// <summary>
        /// 計算方式を取得/設定します。
        /// </summary>
        public CalcWay CalcWay { set; get; }

        /// <summary>
        /// 子要素リストを取得します。
        /// </summary>
        public List<BEChildItem> ChildItemList
        {
            get
            {
                // Returns the same list instance every time, so changes made through one reference
                // are visible through all others.
                return m_ChildItemList;
            }
        }

        /// <summary>
        /// 計算項目リストを取得します。
        /// </summary>
        public List<BECalculationItem> CalculationItemList
        {
            get
            {
                // Returns the one list created with the object. Callers add items to it in place.
                return m_CalculationItemList;
            }
        }

        /// <summary>
        /// 全科目を再計算するかどうかを取得/設定します。
        /// </summary>
        public bool AutomaticallyCalculates { get; set; }

        /// <summary>
        /// "棚卸資産期首高"のデータ集計方法が"取得価額"の場合の値を取得/設定します。
        /// </summary>
        public decimal AcquisitionPrice { get; set; }

        /// <summary>
        /// 削除可能の値を取得/設定します。
        /// </summary>
        public bool Deletable { get; set; }
        
        /// <summary>
        /// 挿入位置にあたる科目IDを取得/設定します。
        /// </summary>
        public int InsertPositionKmkId { set; get; }

        /// <summary>
        /// 挿入位置にあたる補助科目IDを取得/設定します。
        /// </summary>
        public int InsertPositionHojoId { set; get; }

        #endregion
    }
    #endregion
}
