/*
 * Describes one axis row of a trial-balance layout. It records where the row sits (layout id,
 * order, paper type, indent) and what it shows (display type, account ids, resolved entities,
 * stored code and name, prefix and suffix). It also records whether the row is locked or
 * deletable. Its text getters derive code and name from DisplayItemType, KmkDataType, Lock and the
 * attached Kmk or Hojo, which Join fills in from id lookups. The ITrialBalanceResultRow members
 * for amounts, validation and brackets return fixed values, so this type carries layout only and
 * no figures.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>試算表レイアウトの集計軸を表すBEです。</summary>
    [Serializable()]
    public class BETrialBalanceItem : BusinessEntityBase, Acc.BusinessEntity.Interfaces.ITrialBalanceResultRow
    {
        #region 試算表レイアウトID
        /// <summary>
        /// This is also the whole text returned by DisplayEntity.
        /// </summary>
        public const string MasterName = "試算表集計軸";
        public const string LayoutIdCaption = @"試算表レイアウトID";
        /// <summary>試算表レイアウトIDを取得/設定します。</summary>
        [ToStringParameter()]
        public int LayoutId { get; set; }
        #endregion

        #region 出力順位
        public const string OrderNumberCaption = @"出力順位";
        private int m_OrderNumber;
        /// <summary>出力順位を取得/設定します。</summary>
        [ToStringParameter()]
        public int OrderNumber
        {
            get { return m_OrderNumber; }
            set { m_OrderNumber = value; }
        }
        #endregion

        #region 帳票区分
        public const string PaperTypeCaption = @"帳票区分";
        private NpcPaperType m_PaperType;
        /// <summary>帳票区分を取得/設定します。</summary>
        public NpcPaperType NpcPaperType
        {
            get { return m_PaperType; }
            set { m_PaperType = value; }
        }
        #endregion

        #region 出力区分
        public const string DisplayItemTypeCaption = @"出力区分";
        private DisplayItemType m_DisplayItemType;
        /// <summary>出力区分を取得/設定します。</summary>
        public DisplayItemType DisplayItemType
        {
            get { return m_DisplayItemType; }
            set { m_DisplayItemType = value; }
        }
        #endregion

        #region 出力開始位置
        public const string IndentCaption = @"出力開始位置";
        private IndentCount m_Indent = 0;
        /// <summary>出力開始位置を取得/設定します。</summary>
        public IndentCount Indent
        {
            get { return m_Indent; }
            set { m_Indent = value; }
        }
        #endregion

        #region 項目名プレフィックス
        public const string ItemNamePrefixCaption = @"項目名プレフィックス";
        private string m_ItemNamePrefix;
        /// <summary>項目名プレフィックスを取得/設定します。</summary>
        public string ItemNamePrefix
        {
            get { return m_ItemNamePrefix; }
            set { m_ItemNamePrefix = value; }
        }
        #endregion

        #region 項目名サフィックス
        public string ItemNameSuffixCaption = "項目名サフィックス";
        private string m_ItemNameSuffix;
        /// <summary>項目名サフィックスを取得/設定します。</summary>
        public string ItemNameSuffix
        {
            get { return m_ItemNameSuffix; }
            set { m_ItemNameSuffix = value; }
        }
        #endregion

        #region 集計グループの種類
        public const string GroupCategoryCaption = @"集計グループの種類";
        private GroupCategory m_GroupCategory;
        /// <summary>集計グループの種類(科目群or部門or担当者)を取得/設定します。</summary>
        [ToStringParameter()]
        public GroupCategory GroupCategory
        {
            get { return m_GroupCategory; }
            set { m_GroupCategory = value; }
        }
        #endregion

        #region 分類タイプ
        public const string GroupTypeCaption = @"分類タイプ";
        private long m_GroupType;
        /// <summary>分類タイプ(GroupCategoryを補正したもの)を取得/設定します。</summary>
        [ToStringParameter()]
        public long GroupType
        {
            get { return m_GroupType; }
            set { m_GroupType = value; }
        }
        #endregion

        #region 集計項目コード
        public const string ItemCodeCaption = @"集計項目コード";
        private string m_ItemCode;
        /// <summary>集計項目コードを取得/設定します。</summary>
        public string ItemCode
        {
            get
            {
                // Here Lock is checked before DisplayItemType, so a locked row returns empty for
                // every display type. In BETrialBalanceBase, only Kmk rows honour the lock in
                // ItemCode.
                if (this.Lock)
                {
                    //参照ロック中の場合は表示しない
                    return string.Empty;
                }
                switch (this.DisplayItemType)
                {
                    case DisplayItemType.Kmk:
                        switch (this.KmkDataType)
                        {
                            case DataType.KmkGroupLine:
                            case DataType.KmkLine:
                                if (this.Kmk == null) return string.Empty;
                                return this.Kmk.Code;
                            case DataType.HojoLine:
                            case DataType.CyuLine:
                            case DataType.ShoLine:
                                if (this.Hojo == null) return string.Empty;
                                return this.Hojo.Code;
                            default: throw new InvalidOperationException("科目行想定していない集計行タイプが設定されています。");
                        }
                    case DisplayItemType.Calculation:
                    case DisplayItemType.HeadLine:
                        // HeadLine rows also return the stored code here, whereas
                        // BETrialBalanceBase returns empty for them. The field has no initializer,
                        // so an unset code comes back as null.
                        return this.m_ItemCode;
                    default:
                        return string.Empty;
                }
            }
            set { this.m_ItemCode = value; }
        }
        #endregion

        #region 集計項目名
        public const string ItemNameCaption = @"集計項目名";
        /// <summary>
        /// The ItemName setter does not enforce this length; it stores any length as given.
        /// </summary>
        public const int ItemNameLength = 40;
        private string m_ItemName = string.Empty;
        /// <summary>
        /// 集計項目名
        /// </summary>
        [ToStringParameter()]
        public string ItemName
        {
            // A locked row reads empty. A Kmk row reads Kmk.Name for group and main lines, or
            // Hojo.Name for the three sub-account lines; it reads empty when that entity is null
            // and throws for any other KmkDataType. Calculation and HeadLine rows return the
            // stored name.
            get
            {
                if (this.Lock)
                {
                    //参照ロック中の場合は表示しない
                    return string.Empty;
                }
                switch (this.DisplayItemType)
                {
                    case DisplayItemType.Kmk:
                        switch (this.KmkDataType)
                        {
                            case DataType.KmkGroupLine:
                            case DataType.KmkLine:
                                if (this.Kmk == null) return string.Empty;
                                return this.Kmk.Name;
                            case DataType.HojoLine:
                            case DataType.CyuLine:
                            case DataType.ShoLine:
                                if (this.Hojo == null) return string.Empty;
                                return this.Hojo.Name;
                            default: throw new InvalidOperationException("科目行想定していない集計行タイプが設定されています。");
                        }
                    case DisplayItemType.Calculation:
                    case DisplayItemType.HeadLine:
                        // A null stored name becomes empty and trailing whitespace is trimmed, so
                        // a stored "Cash  " reads "Cash".
                        return (this.m_ItemName ?? string.Empty).TrimEnd((char[])null);
                    default:
                        return string.Empty;
                }
            }
            set { this.m_ItemName = value; }
        }
        //ポリモーフィズム対策(導入によくわからない変数保有により不整合を起こす為、ここでは適当に値を入れるだけ)
        public string ItemFormalName
        {
            // This is always empty regardless of type or lock, so the interface member has a value
            // without this class holding a formal name of its own.
            get { return string.Empty; }
        }
        #endregion

        #region 科目データタイプ
        public const string KmkDataTypeCaption = @"科目データタイプ";
        private DataType m_KmkDataType = DataType.KmkLine;
        /// <summary>科目データタイプを取得/設定します。</summary>
        [ToStringParameter()]
        public DataType KmkDataType
        {
            get { return m_KmkDataType; }
            set { m_KmkDataType = value; }
        }
        #endregion

        #region 主科目ID
        public const string KmkIdCaption = @"主科目ID";
        private int m_KmkId;
        /// <summary>主科目IDを取得/設定します。</summary>
        [ToStringParameter()]
        public int KmkId
        {
            get { return m_KmkId; }
            set { m_KmkId = value; }
        }
        #endregion

        #region 補助中科目ID
        public const string HojoIdCaption = @"補助中科目ID";
        private int m_HojoId;
        /// <summary>補助中科目IDを取得/設定します。</summary>
        [ToStringParameter()]
        public int HojoId
        {
            get { return m_HojoId; }
            set { m_HojoId = value; }
        }
        #endregion

        #region 主科目の参照
        public const string KmkCaption = @"主科目の参照";
        /// <summary>科目情報エンティティを取得/設定します。</summary>
        public BEKmk Kmk { get; set; }
        #endregion

        #region 補助中小科目の参照
        public const string HojoCaption = @"補助中小科目の参照";
        /// <summary>補助科目情報エンティティを取得/設定します。</summary>
        public BEHojoSimple Hojo { get; set; }
        #endregion

        #region 科目不整合フラグ
        /// <summary>科目不整合フラグを取得/設定します。</summary>
        public bool IsMismatchKmk { get; set; }
        #endregion

        #region 削除可能
        private bool m_Deletable;
        /// <summary>削除可能を取得/設定します。</summary>
        public bool Deletable
        {
            // Only HeadLine rows report deletable. The stored flag is ignored for every other
            // display type but kept, so it takes effect if the row later becomes a HeadLine.
            get { return (this.DisplayItemType == DisplayItemType.HeadLine) && this.m_Deletable; }
            set { this.m_Deletable = value; }
        }
        #endregion

        #region 参照ロック
        public const string LockCaption = @"参照ロック";
        /// <summary>
        /// Setting Lock blanks ItemCode and ItemName for every display type, while the stored code
        /// and name themselves are kept.
        /// </summary>
        private bool m_Lock;
        /// <summary>参照ロック中かどうかを設定/取得します。</summary>
        public bool Lock
        {
            get { return m_Lock; }
            set { m_Lock = value; }
        }
        #endregion

        #region 項目名プレフィックスタイプ
        /// <summary>項目名プレフィックスタイプを取得/設定します。</summary>
        public LayoutItemNamePrefixType ItemNamePrefixType { get; set; }
        #endregion

        #region 金額欄括弧
        public const string MoneyColumnBracketCaption = @"金額欄括弧";

        /// <summary>金額欄括弧を取得/設定します。</summary>
        public MoneyColumnBracket MoneyColumnBracket
        {
            get
            {
                // This property is read-only and always returns None; no field backs it.
                return MoneyColumnBracket.None;
            }
        }
        #endregion

        #region ITrialBalanceResultRow のメンバ

        /// <summary>
        /// 無効なメッセージを取得します。
        /// </summary>
        /// <returns>無効なメッセージ</returns>
        public string GetInvalidMessage()
        {
            // Nothing in this class assigns m_InvalidMessage after its initializer, so this
            // returns an empty string.
            return this.m_InvalidMessage;
        }

        /// <summary>
        /// プロパティの値が正しいかを判定します。
        /// </summary>
        /// <returns>正しいかどうか</returns>
        public bool Validate()
        {
            // No checks are made, so every instance is reported valid and GetInvalidMessage stays
            // empty.
            return true;
        }
        #endregion

        /// <summary>
        /// 自身のコピーを作成する。
        /// </summary>
        /// <param name="obj">操作対象</param>
        public void CopyTo(BETrialBalanceItem obj)
        {
            // This delegates entirely to the BusinessEntityBase copy; the typed parameter only
            // narrows what callers may pass.
            base.CopyTo(obj);
        }

        /// <summary>
        /// 自身をコピーした新たなインスタンスを返します。
        /// </summary>
        /// <returns>コピーした新たなインスタンス</returns>
        public new BETrialBalanceItem Clone()
        {
            // new hides the base Clone, so only callers holding a BETrialBalanceItem reference get
            // this typed result. The base result is cast to this type.
            return (BETrialBalanceItem)base.Clone();
        }

        /// <summary>
        /// Debug表示用文字列を取得します。
        /// </summary>
        public string DisplayEntity
        {
            get
            {
                // The text contains only MasterName and no ids, so every instance shows the same
                // debug text.
                StringBuilder strbld = new StringBuilder();
                strbld.Append(MasterName);

                return strbld.ToString(); ;
            }
        }

        /// <summary>
        /// 科目連携取得用の通常モードかどうかを返します。
        /// </summary>
        public bool OutputNormalMode
        {
            get
            {
                // Non-Kmk rows are never in normal mode. Main and group lines need a non-null Kmk
                // with the 名称様式無効 expansion flag set. All three sub-account line types return true
                // here, whereas BETrialBalanceBase returns false for CyuLine and ShoLine. Other
                // KmkDataType values throw.
                if (this.DisplayItemType != DisplayItemType.Kmk) return false;
                switch (this.KmkDataType)
                {
                    case DataType.KmkGroupLine:
                    case DataType.KmkLine:
                        return (this.Kmk != null) && this.Kmk.IsExpansionType(KmkExpansionFlags.名称様式無効);
                    case DataType.HojoLine:
                    case DataType.CyuLine:
                    case DataType.ShoLine:
                        return true;
                    default:
                        throw new InvalidOperationException("科目行に想定していない行タイプが設定されています。");
                }
            }
        }

        /// <summary>
        /// This row type has no amounts: money and ratio are zero, and the Has checks return false
        /// for every column index.
        /// </summary>
        public decimal GetMoney(int columnIndex)
        {
            return decimal.Zero;
        }

        public decimal GetRatio(int columnIndex)
        {
            return decimal.Zero;
        }

        public bool HasMoney(int moneyColumnIndex)
        {
            return false;
        }

        public bool HasRatio(int moneyColumnIndex)
        {
            return false;
        }

        /// <summary>
        /// 試算表の集計項目のリストとそれにひもづく補助科目のリストを科目情報でジョインさせます。
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="itemList"></param>
        /// <param name="kmkList"></param>
        /// <param name="hojoList"></param>
        public static void Join<T>(List<BETrialBalanceItem> itemList, IList<BEKmk> kmkList, IList<T> hojoList)
            where T : BEHojoSimple
        {
            // The id dictionaries are built once, and ToDictionary throws ArgumentException on
            // duplicate Ids before any item is changed. Unlike the BETrialBalanceBase overloads,
            // this takes concrete List and IList types.
            var kmkDict = kmkList.ToDictionary(kmk => kmk.Id);
            var hojoDict = hojoList.ToDictionary(hojo => hojo.Id);

            // List.ForEach visits items in list order, and the lambda changes only the item it is
            // given.
            itemList.ForEach(item =>
            {
                BEKmk kmk = null;
                T hojo = null;

                // A non-zero HojoId wins and KmkId is then not looked up, so such an item ends
                // with Kmk set to BEKmk.Empty.
                if (item.HojoId != 0)
                {
                    hojoDict.TryGetValue(item.HojoId, out hojo);
                }
                else if (item.KmkId != 0)
                {
                    kmkDict.TryGetValue(item.KmkId, out kmk);
                }

                // Both references are always replaced, and a zero or unmatched id gives the Empty
                // instance. For example, HojoId 7 with no sub-account 7 leaves Hojo =
                // BEHojoSimple.Empty and Kmk = BEKmk.Empty.
                item.Kmk = kmk ?? BEKmk.Empty;
                item.Hojo = hojo ?? BEHojoSimple.Empty;
            });
        }

        private string m_InvalidMessage = string.Empty;
    }
}
