/*
 * Holds one layout row of a financial statement: its layout position, display type, kmk and hojo
 * references, line flags, grouping and bracket settings. Reading money, building item names and
 * moving money are left to derived classes through the abstract members. The static Join overloads
 * attach BEKmk and BEHojoSimple objects to rows by matching KmkId and HojoId against dictionaries
 * keyed by Id. ItemCode later reads the Code of whichever reference fits the row's KmkDataType, so
 * for kmk rows Join has to run before ItemCode is read, or the code comes back empty. Validation
 * here always passes, and Clone and CopyTo defer to BusinessEntityBase.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 決算書作成(科目)取得用
    /// </summary>
    public abstract class BEFinancialStatementsBase : BusinessEntityBase, Interfaces.IFinancialStatementsResultRow, ILayer, IBusinessEntityBase, ICloneable, IMasterEntity
    {
        #region フィールド
        /// <summary>
        /// 決算書レイアウトId
        /// </summary>
        public const string LayoutIdCaption = "決算書レイアウトId";
        private int m_LayoutId;

        /// <summary>
        /// 出力区分
        /// </summary>
        public const string DisplayItemTypeCaption = "出力区分";
        private FsDisplayItemType m_DisplayItemType;

        /// <summary>
        /// 出力開始位置
        /// </summary>
        public const string IndentCaption = "出力開始位置";
        private IndentCount m_Indent;

        /// <summary>
        /// 集計階層データ位置
        /// </summary>
        public const string LayerCaption = "集計階層データ位置";
        private int m_Layer;

        /// <summary>
        /// 集計項目コード
        /// </summary>
        public const string ItemCodeCaption = "集計項目コード";
        private string m_ItemCode;

        /// <summary>
        /// 項目名プレフィックスタイプ
        /// </summary>
        public const string ItemNamePrefixTypeCaption = "項目名プレフィックスタイプ";
        private LayoutItemNamePrefixType m_ItemNamePrefixType;

        /// <summary>
        /// 項目名プレフィックス
        /// </summary>
        public const string ItemNamePrefixCaption = "項目名プレフィックス";
        private string m_ItemNamePrefix;

        /// <summary>
        /// 項目名サフィックス
        /// </summary>
        public string ItemNameSuffixCaption = "項目名サフィックス";
        private string m_ItemNameSuffix;

        /// <summary>
        /// 参照ロック
        /// </summary>
        public const string LockCaption = "参照ロック";
        private bool m_Lock;

        /// <summary>
        /// 科目データタイプ
        /// </summary>
        public const string KmkDataTypeCaption = "科目データタイプ";
        /// <summary>
        /// Starts as KmkLine, so a row whose data type is never set is read by ItemCode as a main
        /// kmk line and takes its code from Kmk.
        /// </summary>
        private DataType m_KmkDataType = DataType.KmkLine;

        /// <summary>
        /// 罫線
        /// </summary>
        public const string LineFlagsCaption = "罫線";
        private FinancialStatementsLineFlags m_LineFlags;

        /// <summary>
        /// 主科目ID
        /// </summary>
        public const string KmkIdCaption = "主科目ID";
        private int m_KmkId;

        /// <summary>
        /// 補助中科目ID
        /// </summary>
        public const string HojoIdCaption = "補助中科目ID";
        private int m_HojoId;

        /// <summary>
        /// 主科目の参照
        /// </summary>
        public const string KmkCaption = "主科目の参照";

        /// <summary>
        /// 補助中小科目の参照
        /// </summary>
        public const string HojoCaption = "補助中小科目の参照";

        /// <summary>
        /// 削除可能か？
        /// </summary>
        private bool m_Deletable;

        /// <summary>
        /// 帳票区分
        /// </summary>
        public const string PaperTypeCaption = "帳票区分";
        private NpcPaperType m_PaperType;

        /// <summary>
        /// 主科目ID (挿入位置)
        /// </summary>
        public const string InsertPositionKmkIdCaption = "主科目ID (挿入位置)";
        private int m_InsertPositionKmkId;

        /// <summary>
        /// 補助中小科目ID (挿入位置)
        /// </summary>
        public const string InsertPositionHojoIdCaption = "補助中小科目ID (挿入位置)";
        private int m_InsertPositionHojoId;

        /// <summary>
        /// 出力順位
        /// </summary>
        public const string OrderNumberCaption = "出力順位";
        private int m_OrderNumber;

        /// <summary>
        /// 集計グループの種類
        /// </summary>
        public const string GroupCategoryCaption = "集計グループの種類";
        private GroupCategory m_GroupCategory;

        /// <summary>
        /// 集計グループ
        /// </summary>
        public const string GroupTypeCaption = "集計グループ";
        private long m_GroupType;

        /// <summary>
        /// 金額欄括弧
        /// </summary>
        public const string MoneyColumnBracketCaption = "金額欄括弧";
        private MoneyColumnBracket m_MoneyColumnBracket;
        #endregion

        #region プロパティ
        /// <summary>
        /// 決算書レイアウトID
        /// </summary>
        [ToStringParameter]
        public int LayoutId
        {
            get { return m_LayoutId; }
            set { m_LayoutId = value; }
        }

        /// <summary>
        /// 出力区分
        /// </summary>
        [ToStringParameter]
        public FsDisplayItemType DisplayItemType
        {
            get { return m_DisplayItemType; }
            set { m_DisplayItemType = value; }
        }

        /// <summary>
        /// 出力開始位置
        /// </summary>
        public IndentCount Indent
        {
            get { return m_Indent; }
            set { m_Indent = value; }
        }

        /// <summary>
        /// 集計階層データ位置
        /// </summary>
        public int Layer
        {
            get { return m_Layer; }
            set { m_Layer = value; }
        }

        /// <summary>
        /// 集計項目コード
        /// </summary>
        public string ItemCode
        {
            get
            {
                // The code comes from a different place for each kind of row. Kmk rows take it
                // from the joined Kmk or Hojo reference, calculation rows return the stored
                // m_ItemCode, and any other display type returns an empty string.
                if (FinancialStatementsTool.IsKmkItem(this.DisplayItemType))
                {
                    // A locked kmk row hides its code and returns an empty string before the data
                    // type is looked at, even when Kmk or Hojo is set.
                    if (Lock)
                    {
                        return string.Empty;
                    }
                    // KmkGroupLine and KmkLine read the main kmk, while HojoLine, CyuLine and
                    // ShoLine all read the single Hojo reference. For example, a ShoLine row
                    // joined to a hojo whose Code is "12" returns "12".
                    switch (KmkDataType)
                    {
                        case DataType.KmkGroupLine:
                        case DataType.KmkLine:
                            // A null Kmk means Join has not run for this row, and the result is
                            // then an empty string rather than an exception.
                            return Kmk != null ? Kmk.Code : string.Empty;
                        case DataType.HojoLine:
                        case DataType.CyuLine:
                        case DataType.ShoLine:
                            return Hojo != null ? Hojo.Code : string.Empty;
                        default:
                            // Any other KmkDataType on a kmk row is treated as a broken state and
                            // throws InvalidOperationException, so adding a new DataType value
                            // means adding it to this switch.
                            throw new InvalidOperationException("科目行に想定していない集計行タイプが設定されています。");
                    }
                }
                else if (FinancialStatementsTool.IsCalculationItem(this.DisplayItemType))
                {
                    // Only here is the stored value read back, so a code assigned to a kmk row or
                    // a plain row is kept but never returned.
                    return m_ItemCode;
                }
                else
                {
                    return string.Empty;
                }
            }
            // The setter stores the value whatever the display type is; whether the getter shows
            // it depends on DisplayItemType at read time.
            set { m_ItemCode = value; }
        }

        /// <summary>
        /// 項目名プレフィックスタイプ
        /// </summary>
        public LayoutItemNamePrefixType ItemNamePrefixType
        {
            get { return m_ItemNamePrefixType; }
            set { m_ItemNamePrefixType = value; }
        }

        /// <summary>
        /// 項目名プレフィックス
        /// </summary>
        public string ItemNamePrefix
        {
            get { return m_ItemNamePrefix; }
            set { m_ItemNamePrefix = value; }
        }

        /// <summary>
        /// 項目名サフィックス
        /// </summary>
        public string ItemNameSuffix
        {
            get { return m_ItemNameSuffix; }
            set { m_ItemNameSuffix = value; }
        }

        /// <summary>
        /// 参照ロック
        /// </summary>
        public bool Lock
        {
            get { return m_Lock; }
            set { m_Lock = value; }
        }

        /// <summary>
        /// 科目データタイプ
        /// </summary>
        [ToStringParameter]
        public DataType KmkDataType
        {
            get { return m_KmkDataType; }
            set { m_KmkDataType = value; }
        }

        /// <summary>
        /// 罫線
        /// </summary>
        public FinancialStatementsLineFlags LineFlags
        {
            get { return m_LineFlags; }
            set { m_LineFlags = value; }
        }

        /// <summary>
        /// 主科目ID
        /// </summary>
        [ToStringParameter]
        public int KmkId
        {
            get { return m_KmkId; }
            set { m_KmkId = value; }
        }

        /// <summary>
        /// 補助中科目ID
        /// </summary>
        [ToStringParameter]
        public int HojoId
        {
            get { return m_HojoId; }
            set { m_HojoId = value; }
        }

        /// <summary>
        /// 主科目の参照
        /// </summary>
        public BEKmk Kmk { get; set; }

        /// <summary>
        /// 補助中科目の参照
        /// </summary>
        public BEHojoSimple Hojo { get; set; }

        /// <summary>
        /// 削除可能か？
        /// </summary>
        public bool Deletable
        {
            // Only HeadLine rows can report true. For any other display type the getter returns
            // false even after Deletable was set to true.
            get { return DisplayItemType == FsDisplayItemType.HeadLine ? m_Deletable : false; }
            set { m_Deletable = value; }
        }

        /// <summary>
        /// 帳票区分
        /// </summary>
        [ToStringParameter]
        public NpcPaperType PaperType
        {
            get
            {
                return m_PaperType;
            }
            set
            {
                m_PaperType = value;
            }
        }

        /// <summary>
        /// 主科目ID (挿入位置)
        /// </summary>
        public int InsertPositionKmkId
        {
            get
            {
                return m_InsertPositionKmkId;
            }
            set
            {
                m_InsertPositionKmkId = value;
            }
        }

        /// <summary>
        /// 補助中小科目ID (挿入位置)
        /// </summary>
        public int InsertPositionHojoId
        {
            get
            {
                return m_InsertPositionHojoId;
            }
            set
            {
                m_InsertPositionHojoId = value;
            }
        }

        /// <summary>
        /// 出力順位
        /// </summary>
        [ToStringParameter]
        public int OrderNumber
        {
            get { return m_OrderNumber; }
            set { m_OrderNumber = value; }
        }

        /// <summary>
        /// 集計グループの種類
        /// </summary>
        public GroupCategory GroupCategory
        {
            get { return m_GroupCategory; }
            set { m_GroupCategory = value; }
        }

        /// <summary>
        /// 集計グループ
        /// </summary>
        public long GroupType
        {
            get { return m_GroupType; }
            set { m_GroupType = value; }
        }

        /// <summary>
        /// 金額欄括弧
        /// </summary>
        public MoneyColumnBracket MoneyColumnBracket
        {
            get { return m_MoneyColumnBracket; }
            set { m_MoneyColumnBracket = value; }
        }

        /// <summary>
        /// 帳票金額欄タイプ（決算書・製造原価・株主資本変動計算書など）
        /// </summary>
        internal FinancialStatementsMoneyColumnType MoneyColumnType { get; set; }

        /// <summary>
        /// 科目合算の集計で、加算するかどうか（true加算、false減算）
        /// </summary>
        internal bool IsPlusCalculation { get; set; }

        /// <summary>
        /// 計算行（合計集計）の対象行を持っているかどうか
        /// </summary>
        /// <remarks>
        /// 計算行の内容が「集計行のみ」「有効データ行のみ」の場合に
        /// 本プロパティが true が場合は、有効データ行に科目行が存在する。
        /// （金額を持たない科目行も含めて）
        /// </remarks>
        internal bool HasCalculationTarget { get; set; }

        /// <summary>
        /// 0円フラグ
        /// true：0円表示（集計科目でない場合で金額が0のとき　或いは　補助あり科目内訳で"使用する"）
        /// false：通常
        /// </summary>
        internal bool Is0Yen { get; set; }

        /// <summary>
        /// Derived classes return the amount for a zero-based or one-based money column index as
        /// they define it; the base class never calls it itself.
        /// </summary>
        abstract public decimal GetMoney(int moneyColumnIndex);

        abstract public bool HasMoney(int moneyColumnIndex);

        abstract public string GetItemName(FinancialStatementsItemNameType type);

        abstract internal bool HasItemName(string itemName);

        /// <summary>
        /// Derived classes copy the amounts of the given source row into this row.
        /// </summary>
        abstract internal void TransferMoney(BEFinancialStatementsBase source);

        /// <summary>
        /// Derived classes supply the text that identifies this row.
        /// </summary>
        abstract public string DisplayEntity { get; }
        #endregion

        #region ■コンストラクタ
        protected BEFinancialStatementsBase()
        {
        }
        #endregion

        #region ■Validate
        /// <summary>
        /// 検証エラーが発生していないかどうかをチェックする
        /// </summary>
        /// <returns></returns>
        public string GetInvalidMessage()
        {
            // Always returns an empty string, because this base class keeps no validation message.
            return string.Empty;
        }

        /// <summary>
        /// 検証エラーの存在チェック
        /// エラーが無ければ、trueとなる。
        /// </summary>
        /// <returns></returns>
        public bool Validate()
        {
            // Always returns true, so rows of this type never fail validation at this level.
            return true;
        }
        #endregion

        #region ■このインスタンスのコピーを生成する
        /// <summary>
        /// このインスタンスのコピーを生成する
        /// </summary>
        /// <returns></returns>
        public BEFinancialStatementsBase Clone()
        {
            // Delegates to BusinessEntityBase.Clone and casts its result to this base type.
            return (BEFinancialStatementsBase)base.Clone();
        }

        /// <summary>
        /// 指定したインスタンスに、この値のコピーを行います
        /// </summary>
        /// <param name="obj">コピー先のインスタンス</param>
        public void CopyTo(BEFinancialStatementsBase obj)
        {
            // Copies through BusinessEntityBase.CopyTo; this class adds no fields of its own to
            // the copy.
            base.CopyTo(obj);
        }
        #endregion

        #region ■JOIN科目マスタ、補助科目マスタ
        /// <summary>
        /// 決算書のリストに、科目と補助科目を紐付けます。
        /// </summary>
        /// <typeparam name="TTarget">決算書・製造原価・株変計のBE</typeparam>
        /// <typeparam name="THojo">補助科目のBE</typeparam>
        /// <param name="financialStatementsEnumerable">決算書・製造原価・株変計のデータソース</param>
        /// <param name="kmkEnumerable">科目データソース</param>
        /// <param name="hojoEnumerable">補助科目データソース</param>
        /// <remarks>決算書・製造原価・株変計では、補助科目に補助中小科目を利用します。</remarks>
        public static void Join<TTarget, THojo>(
            IEnumerable<TTarget> financialStatementsEnumerable,
            IEnumerable<BEKmk> kmkEnumerable,
            IEnumerable<THojo> hojoEnumerable)
            where TTarget : BEFinancialStatementsBase
            where THojo : BEHojoSimple
        {
            // ToDictionary throws ArgumentException when two kmk or two hojo entries share an Id,
            // so each source has to hold unique Ids before Join is called.
            var kmkDict = kmkEnumerable.ToDictionary(kmk => kmk.Id);
            var hojoDict = hojoEnumerable.ToDictionary(hojo => hojo.Id);

            foreach (var financialStatements in financialStatementsEnumerable)
            {
                BEKmk kmk = null;
                THojo hojo = null;
                // HojoId is checked before KmkId, and a row with a hojo never looks up its kmk.
                // For example, HojoId 5 with KmkId 3 finds hojo 5, and Kmk becomes BEKmk.Empty
                // even though KmkId is set.
                if (financialStatements.HojoId != 0)
                {
                    hojoDict.TryGetValue(financialStatements.HojoId, out hojo);
                }
                else if (financialStatements.KmkId != 0)
                {
                    kmkDict.TryGetValue(financialStatements.KmkId, out kmk);
                }
                // Zero Ids and Ids missing from the dictionaries fall back to the Empty instances,
                // so after Join neither reference is null and ItemCode reads the Empty object's
                // Code.
                financialStatements.Kmk = kmk ?? BEKmk.Empty;
                financialStatements.Hojo = hojo ?? BEHojoSimple.Empty;
            }
        }

        /// <summary>
        /// Same matching as the overload above, but for a sequence of row lists, such as one list
        /// per statement. The dictionaries are built once and shared by all lists.
        /// </summary>
        public static void Join<TTarget, THojo>(
            IEnumerable<List<TTarget>> financialStatementsEnumerable,
            IEnumerable<BEKmk> kmkEnumerable,
            IEnumerable<THojo> hojoEnumerable)
            where TTarget : BEFinancialStatementsBase
            where THojo : BEHojoSimple
        {
            var kmkDict = kmkEnumerable.ToDictionary(kmk => kmk.Id);
            var hojoDict = hojoEnumerable.ToDictionary(hojo => hojo.Id);

            foreach (var financialStatementsList in financialStatementsEnumerable)
            {
                // List.ForEach walks each inner list in turn, with the same hojo-before-kmk
                // priority and the same Empty fallback as the flat overload.
                financialStatementsList.ForEach(financialStatements =>
                {
                    BEKmk kmk = null;
                    THojo hojo = null;
                    if (financialStatements.HojoId != 0)
                    {
                        hojoDict.TryGetValue(financialStatements.HojoId, out hojo);
                    }
                    else if (financialStatements.KmkId != 0)
                    {
                        kmkDict.TryGetValue(financialStatements.KmkId, out kmk);
                    }
                    financialStatements.Kmk = kmk ?? BEKmk.Empty;
                    financialStatements.Hojo = hojo ?? BEHojoSimple.Empty;
                });
            }
        }
        #endregion
    }
}
