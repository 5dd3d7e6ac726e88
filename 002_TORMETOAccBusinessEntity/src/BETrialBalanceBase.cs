/*
 * Abstract base for a trial-balance result row. It holds the row's layout placement, display type
 * and account ids, plus the main-account or sub-account entity resolved from those ids. The
 * ItemName, ItemFormalName and ItemCode getters derive their text from DisplayItemType,
 * KmkDataType, Lock and whichever entity is attached, so those values must be set, usually through
 * Join, before the text is read. The money, ratio and zero-yen members return zero or false here
 * and are virtual, so derived rows can supply real figures. The static Join overloads attach
 * entities to many rows by id in one pass.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>試算表の集計行を表すBEの基底クラスです。</summary>
    [Serializable]
    public abstract class BETrialBalanceBase : BusinessEntityBase, Acc.BusinessEntity.Interfaces.ITrialBalanceResultRow
    {
        #region 試算表レイアウトID
        public const string LayoutIdCaption = @"試算表レイアウトId";
        private int m_LayoutId = 0;
        /// <summary>試算表レイアウトIDを取得/設定します。</summary>
        [ToStringParameter()]
        public int LayoutId
        {
            get { return m_LayoutId; }
            set { m_LayoutId = value; }
        }
        #endregion

        #region 出力区分
        public const string DisplayItemTypeCaption = @"出力区分";
        /// <summary>
        /// Together with the KmkDataType default of KmkLine, a newly created row is treated as a
        /// main-account line, so its ItemName and ItemCode read empty until Kmk is assigned.
        /// </summary>
        private DisplayItemType m_DisplayItemType = DisplayItemType.Kmk;
        /// <summary>出力区分を取得/設定します。</summary>
        [ToStringParameter()]
        public DisplayItemType DisplayItemType
        {
            get { return m_DisplayItemType; }
            set { m_DisplayItemType = value; }
        }
        #endregion

        #region 出力開始位置
        public const string IndentCaption = @"出力開始位置";
        private IndentCount m_Indent;
        /// <summary>出力開始位置を取得/設定します。</summary>
        public IndentCount Indent
        {
            get { return m_Indent; }
            set { m_Indent = value; }
        }
        #endregion

        /// <summary>帳票に出力する集計項目名/明細行科目名を取得します。</summary>
        private string m_ItemName = string.Empty;
        public string ItemNameSuffixCaption = "項目名サフィックス";

        /// <summary>集計項目名を取得/設定します。</summary>
        public const string ItemNameCaption = "集計項目名";
        /// <summary>
        /// The getter works in this order: a locked row yields empty text first. A Kmk row then
        /// takes its name from Kmk for group and main lines, or from Hojo for the three sub-account
        /// line types. Calculation and HeadLine rows use the stored name, and any other display
        /// type yields empty. For example, a Kmk row with KmkDataType CyuLine reads Hojo.Name even
        /// if Kmk is also set.
        /// </summary>
        [ToStringParameter]
        public string ItemName
        {
            get
            {
                // Lock is tested before DisplayItemType, so a locked row shows no name for any
                // display type and never reaches the throw below.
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
                                // The null check covers rows whose entities were never joined.
                                // After Join the property holds BEKmk.Empty, so the name comes
                                // from that instance.
                                if (this.Kmk == null) return string.Empty;
                                return this.Kmk.Name;
                            case DataType.HojoLine:
                            case DataType.CyuLine:
                            case DataType.ShoLine:
                                if (this.Hojo == null) return string.Empty;
                                return this.Hojo.Name;
                            // A KmkDataType outside the five listed values makes the getter throw,
                            // so reading ItemName on such a row fails instead of returning text.
                            default: throw new InvalidOperationException("科目行想定していない集計行タイプが設定されています。");
                        }
                    case DisplayItemType.Calculation:
                    case DisplayItemType.HeadLine:
                        {
                            // A null stored name becomes empty and trailing whitespace is removed,
                            // so a stored "Sales total   " reads "Sales total"; leading spaces are
                            // kept.
                            return (this.m_ItemName ?? string.Empty).TrimEnd((char[])null);
                        }
                    default:
                        return string.Empty;
                }
            }
            set { this.m_ItemName = value; }
        }

        /// <summary>略称名/省略科目名を取得します。</summary>
        public string ItemFormalName
        {
            get
            {
                // As in ItemName, the lock check comes first, so a locked row has an empty formal
                // name even for sub-account lines.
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
                                // Unlike ItemName, this uses null-conditional access. There is no
                                // Calculation or HeadLine branch, so those rows always get an
                                // empty formal name.
                                return this.Kmk?.FormalName ?? string.Empty;

                            case DataType.HojoLine:
                            case DataType.CyuLine:
                            case DataType.ShoLine:
                                return this.Hojo?.FormalName ?? string.Empty;

                            default: throw new InvalidOperationException("科目行に想定していない集計行タイプが設定されています。");
                        }
                    default:
                        return string.Empty;
                }
            }
        }

        #region 集計項目コード
        public const string ItemCodeCaption = @"集計項目コード";
        private string m_ItemCode = null;
        /// <summary>集計項目コードを取得/設定します。</summary>
        public string ItemCode
        {
            get 
            {
                // Lock is checked only inside the Kmk branch. A locked Calculation row therefore
                // still returns its stored code, and a HeadLine row returns empty whether it is
                // locked or not.
                switch (this.DisplayItemType)
                {
                    case DisplayItemType.Kmk:
                        if (this.Lock)
                        {
                            //参照ロック中の場合は表示しない
                            return string.Empty;
                        }
                        switch (this.KmkDataType)
                        {
                            case DataType.KmkGroupLine:
                            case DataType.KmkLine:
                                // The entity choice matches ItemName: main and group lines read
                                // Kmk.Code, the three sub-account line types read Hojo.Code, and
                                // any other KmkDataType throws.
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
                        // m_ItemCode starts as null, so a Calculation row whose code was never set
                        // returns null here, not an empty string.
                        return this.m_ItemCode;
                    default:
                        return string.Empty;
                }
            }
            set { this.m_ItemCode = value; }
        }
        #endregion

        #region 項目名プレフィックスタイプ
        public const string ItemNamePrefixTypeCaption = @"項目名プレフィックスタイプ";
        private LayoutItemNamePrefixType m_ItemNamePrefixType;
        /// <summary>項目名プレフィックスタイプを取得/設定します。</summary>
        public LayoutItemNamePrefixType ItemNamePrefixType
        {
            get { return m_ItemNamePrefixType; }
            set { m_ItemNamePrefixType = value; }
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
        private string m_ItemNameSuffix;
        /// <summary>項目名サフィックスを取得/設定します。</summary>
        public string ItemNameSuffix
        {
            get { return m_ItemNameSuffix; }
            set { m_ItemNameSuffix = value; }
        }
        #endregion

        #region 参照ロック
        public const string LockCaption = @"参照ロック";
        private bool m_Lock;
        /// <summary>参照ロック中かどうかを設定/取得します。</summary>
        public bool Lock
        {
            get { return m_Lock; }
            set { m_Lock = value; }
        }
        #endregion

        #region 科目データタイプ
        public const string KmkDataTypeCaption = @"科目データタイプ";
        private DataType m_KmkDataType = DataType.KmkLine;
        /// <summary>
        /// TDataTypeを取得/設定します。
        /// </summary>
        [ToStringParameter()]
        public DataType KmkDataType
        {
            get { return this.m_KmkDataType; }
            set { this.m_KmkDataType = value; }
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
        private int m_HojoId = 0;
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

        #region 削除可能
        private bool m_Deletable;
        /// <summary>削除可能を取得/設定します。</summary>
        public bool Deletable
        {
            // This reads true only for HeadLine rows whose stored flag is set. For example,
            // setting Deletable to true on a Kmk row still reads back false. The stored value is
            // kept, so it takes effect if DisplayItemType later becomes HeadLine.
            get { return (this.DisplayItemType == DisplayItemType.HeadLine) && this.m_Deletable; }
            set { this.m_Deletable = value; }
        }
        #endregion

        #region 帳票区分
        public const string PaperTypeCaption = @"帳票区分";
        private NpcPaperType m_PaperType;

        /// <summary>帳票区分を取得/設定します。</summary>
        [ToStringParameter()]
        public NpcPaperType PaperType
        {
            get { return m_PaperType; }
            set { m_PaperType = value; }
        }
        #endregion

        #region 主科目ID (挿入位置)
        public const string InsertPositionKmkIdCaption = @"主科目ID (挿入位置)";
        private int m_InsertPositionKmkId = 0;
        /// <summary>主科目ID (挿入位置)を取得/設定します。</summary>
        public int InsertPositionKmkId
        {
            get { return m_InsertPositionKmkId; }
            set { m_InsertPositionKmkId = value; }
        }
        #endregion

        #region 補助中小科目ID (挿入位置)
        public const string InsertPositionHojoIdCaption = @"補助中小科目ID (挿入位置)";
        private int m_InsertPositionHojoId = 0;
        /// <summary>補助中小科目ID (挿入位置)を取得/設定します。</summary>
        public int InsertPositionHojoId
        {
            get { return m_InsertPositionHojoId; }
            set { m_InsertPositionHojoId = value; }
        }
        #endregion
        #region 出力順位
        public const string OrderNumberCaption = @"出力順位";
        private int m_OrderNumber = 0;
        /// <summary>出力順位を取得/設定します。</summary>
        [ToStringParameter()]
        public int OrderNumber
        {
            get { return m_OrderNumber; }
            set { m_OrderNumber = value; }
        }
        #endregion
        #region 集計グループの種類
        public const string GroupCategoryCaption = @"集計グループの種類";
        private GroupCategory m_GroupCategory;
        /// <summary>集計グループの種類(科目群or部門or担当者)を取得/設定します。</summary>
        public GroupCategory GroupCategory
        {
            get { return this.m_GroupCategory; }
            set { this.m_GroupCategory = value; }
        }
        #endregion
        #region 集計グループ
        public const string GroupTypeCaption = @"集計グループ";
        /// <summary>
        /// GroupType is stored independently of GroupCategory, and nothing in this class keeps the
        /// two in step.
        /// </summary>
        private long m_GroupType = 0;
        /// <summary>集計グループ(GroupCategoryを補正したもの)を取得/設定します。</summary>
        public long GroupType
        {
            get { return this.m_GroupType; }
            set { this.m_GroupType = value; }
        }
        #endregion
        #region 金額欄括弧
        public const string MoneyColumnBracketCaption = @"金額欄括弧";
        private MoneyColumnBracket m_MoneyColumnBracket;

        /// <summary>金額欄括弧を取得/設定します。</summary>
        public MoneyColumnBracket MoneyColumnBracket
        {
            get
            {
                return this.m_MoneyColumnBracket;
            }
            set
            {
                this.m_MoneyColumnBracket = value;
            }
        }
        #endregion

        #region 科目不整合フラグ
        private bool m_IsMisMatchKmk = false;
        /// <summary>科目不整合フラグを取得/設定します。</summary>
        public bool IsMismatchKmk
        {
            get { return this.m_IsMisMatchKmk; }
            set { this.m_IsMisMatchKmk = value; }
        }
        #endregion

        /// <summary>
        /// 無効なメッセージを取得します。
        /// </summary>
        /// <returns>無効なメッセージ</returns>
        public abstract string GetInvalidMessage();

        /// <summary>
        /// プロパティの値が正しいかを判定します。
        /// </summary>
        /// <returns>正しいかどうか</returns>
        public abstract bool Validate();


        /// <summary>
        /// Debug表示用文字列を取得します。
        /// </summary>
        public abstract string DisplayEntity { get; }

        /// <summary>
        /// 金額0円のみ表示区分用セットアップ処理
        /// </summary>
        internal virtual bool Is0Yen
        {
            // These zero-yen checks and IsPlusCalculation all return false unless a derived class
            // overrides them.
            get { return false; }
        }

        internal virtual bool IsPlusCalculation(DrCrMode drCrMode)
        {
            return false;
        }

        internal virtual bool Is0YenZan(BEZanCalc zanCalc)
        {
            return false;
        }

        /// <summary>
        /// 金額0円のみ表示区分用セットアップ処理
        /// </summary>
        /// <param name="budgetCalcEnumeable">予算範囲計算結果IEnumerable</param>
        /// <param name="calcType">集計算出区分</param>
        internal virtual bool Is0YenBudget(IEnumerable<BEBudgetCalc> budgetCalcEnumeable, CalcType calcType)
        {
            return false;
        }

        /// <summary>
        /// This does nothing in the base class, so calling it on a row type that does not override
        /// it leaves both rows unchanged.
        /// </summary>
        internal virtual void TransferMoney(BETrialBalanceBase source)
        {
        }

        /// <summary>
        /// 科目連携取得用の通常モードかどうかを返します。
        /// </summary>
        public bool OutputNormalMode
        {
            get
            {
                // Only Kmk rows can be in normal mode; Calculation and HeadLine rows return false
                // before KmkDataType is examined. Main and group lines also need a non-null Kmk
                // with the 名称様式無効 expansion flag set. HojoLine is always true, and CyuLine and
                // ShoLine are always false; BETrialBalanceItem differs here and returns true for
                // all three sub-account line types.
                if (this.DisplayItemType != DisplayItemType.Kmk) return false;
                switch (this.KmkDataType)
                {
                    case DataType.KmkGroupLine:
                    case DataType.KmkLine:
                        return (this.Kmk != null) && this.Kmk.IsExpansionType(KmkExpansionFlags.名称様式無効);
                    case DataType.HojoLine:
                        return true;
                    case DataType.CyuLine:
                    case DataType.ShoLine:
                        return false;
                    default:
                        throw new InvalidOperationException("科目行に想定していない行タイプが設定されています。");
                }
            }
        }

        /// <summary>
        /// The base row has no amounts: GetMoney and GetRatio return zero, and HasMoney and
        /// HasRatio return false for every column index, including out-of-range ones.
        /// </summary>
        public virtual decimal GetMoney(int moneyColumnIndex)
        {
            return decimal.Zero;
        }

        public virtual decimal GetRatio(int moneyColumnIndex)
        {
            return decimal.Zero;
        }

        public virtual bool HasMoney(int moneyColumnIndex)
        {
            return false;
        }

        public virtual bool HasRatio(int moneyColumnIndex)
        {
            return false;
        }

        /// <summary>
        /// Resolves the Kmk and Hojo references of every row from id lookups. Both entity sequences
        /// are turned into dictionaries keyed by Id once, so each row needs at most one dictionary
        /// lookup instead of a scan. The row sequence is enumerated a single time.
        /// </summary>
        public static void Join<TTarget, THojo>(IEnumerable<TTarget> trialBalanceEnumerable, IEnumerable<BEKmk> kmkEnumerable, IEnumerable<THojo> hojoEnumerable)
            where TTarget : BETrialBalanceBase
            where THojo : BEHojoSimple
        {
            // ToDictionary throws ArgumentException if two entities share an Id, so the entity
            // sequences must not contain duplicate ids. This happens before any row is touched.
            var kmkDict = kmkEnumerable.ToDictionary(kmk => kmk.Id);
            var hojoDict = hojoEnumerable.ToDictionary(hojo => hojo.Id);

            foreach (var trialBalance in trialBalanceEnumerable)
            {
                BEKmk kmk = null;
                THojo hojo = null;

                // HojoId takes precedence. A row with both ids set is matched only against the
                // sub-account dictionary and its KmkId is not looked up, so it ends with Kmk set
                // to BEKmk.Empty.
                if (trialBalance.HojoId != 0)
                {
                    hojoDict.TryGetValue(trialBalance.HojoId, out hojo);
                }
                else if (trialBalance.KmkId != 0)
                {
                    kmkDict.TryGetValue(trialBalance.KmkId, out kmk);
                }

                // Both references are always overwritten. An id of zero, or an id missing from the
                // dictionary, yields the Empty instance, and any previously assigned entity is
                // replaced. For example, a row with KmkId 12 and no entity 12 gets Kmk =
                // BEKmk.Empty and Hojo = BEHojoSimple.Empty.
                trialBalance.Kmk = kmk ?? BEKmk.Empty;
                trialBalance.Hojo = hojo ?? BEHojoSimple.Empty;
            }
        }

        /// <summary>
        /// This applies the same matching rules as the flat overload to rows grouped in lists. The
        /// dictionaries are built once and shared across all the lists.
        /// </summary>
        public static void Join<TTarget, THojo>(IEnumerable<List<TTarget>> trialBalanceEnumerable, IEnumerable<BEKmk> kmkEnumerable, IEnumerable<THojo> hojoEnumerable)
            where TTarget : BETrialBalanceBase
            where THojo : BEHojoSimple
        {
            var kmkDict = kmkEnumerable.ToDictionary(kmk => kmk.Id);
            var hojoDict = hojoEnumerable.ToDictionary(hojo => hojo.Id);

            foreach (var balanceList in trialBalanceEnumerable)
            {
                // List.ForEach runs the lambda for each row in list order. A null list inside the
                // outer sequence throws NullReferenceException here.
                balanceList.ForEach(trialBalance =>
                    {
                        BEKmk kmk = null;
                        THojo hojo = null;

                        if (trialBalance.HojoId != 0)
                        {
                            hojoDict.TryGetValue(trialBalance.HojoId, out hojo);
                        }
                        else if (trialBalance.KmkId != 0)
                        {
                            kmkDict.TryGetValue(trialBalance.KmkId, out kmk);
                        }

                        trialBalance.Kmk = kmk ?? BEKmk.Empty;
                        trialBalance.Hojo = hojo ?? BEHojoSimple.Empty;
                    });
            }
        }

    }
}
