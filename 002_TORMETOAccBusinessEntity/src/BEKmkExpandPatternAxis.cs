/*
 * Holds one row of an account expansion pattern axis: its output order, paper type, display item
 * type, data type, parent order numbers, main account and sub-account IDs, plus a stored item code
 * and item name. Each row also keeps references to a BEKmk and a BEHojoSimple entity. The static
 * Join overloads fill those references by looking up the stored IDs in dictionaries built from the
 * supplied account lists. The ItemName getter then reads the name from those references for
 * account rows, so Join has to run before names are read. ItemCode and ItemName both hide the
 * stored value depending on DisplayItemType and Lock.
 */
namespace TORMETO.Acc.BusinessEntity
{
    using TORMETO.BaseFramework;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// 科目展開パターン軸情報を保持するクラスです。
    /// </summary>
    [Serializable]
    public class BEKmkExpandPatternAxis : BusinessEntityBase, ICloneable, IMasterEntity
    {
        /// <summary>物理テーブル名称</summary>
        public const string PhysicalTableName = "KmkExpandPatternAxis";

        /// <summary>出力順位項目名</summary>
        public const string OrderNumberCaption = "出力順位";
        private int m_OrderNumber;
        /// <summary>
        /// 出力順位を取得/設定します。
        /// </summary>
        public int OrderNumber { get => m_OrderNumber; set => m_OrderNumber = value; }

        /// <summary>帳票区分項目名</summary>
        public const string PaperTypeCaption = "帳票区分";
        private NpcPaperType m_PaperType;
        /// <summary>
        /// 帳票区分を取得/設定します。
        /// </summary>
        [ToStringParameter]
        public NpcPaperType PaperType { get => m_PaperType; set => m_PaperType = value; }

        /// <summary>出力区分項目名</summary>
        public const string DisplayItemTypeCaption = "出力区分";
        private DisplayItemType m_DisplayItemType;
        /// <summary>
        /// 出力区分を取得/設定します。
        /// </summary>
        [ToStringParameter]
        public DisplayItemType DisplayItemType { get => m_DisplayItemType; set => m_DisplayItemType = value; }

        /// <summary>科目データタイプ項目名</summary>
        public const string KmkDataTypeCaption = "科目データタイプ";
        private DataType m_KmkDataType;
        /// <summary>
        /// 科目データタイプを取得/設定します。
        /// </summary>
        [ToStringParameter]
        public DataType KmkDataType { get => m_KmkDataType; set => m_KmkDataType = value; }

        /// <summary>親出力順位(見出し科目なし)項目名</summary>
        public const string ParentOrderNumberCaption = "親出力順位 (見出し科目無)";
        private int m_ParentOrderNumber;
        /// <summary>
        /// 親出力順位 (見出し科目無)を取得/設定します。
        /// </summary>
        [ToStringParameter]
        public int ParentOrderNumber { get => m_ParentOrderNumber; set => m_ParentOrderNumber = value; }

        /// <summary>親出力順位(見出し科目あり)項目名</summary>
        public const string ParentOrderNumberWithKmkGroupCaption = "親出力順位 (見出し科目有)";
        private int m_ParentOrderNumberWithKmkGroup;
        /// <summary>
        /// 親出力順位 (見出し科目有)を取得/設定します。
        /// </summary>
        [ToStringParameter]
        public int ParentOrderNumberWithKmkGroup { get => m_ParentOrderNumberWithKmkGroup; set => m_ParentOrderNumberWithKmkGroup = value; }

        /// <summary>主科目ID項目名</summary>
        public const string KmkIdCaption = "主科目ID";
        private int m_KmkId;
        /// <summary>
        /// 主科目IDを取得/設定します。
        /// </summary>
        [ToStringParameter]
        public int KmkId { get => m_KmkId; set => m_KmkId = value; }

        /// <summary>補助中小科目ID項目名</summary>
        public const string HojoIdCaption = "補助中小科目ID";
        private int m_HojoId;
        /// <summary>
        /// 補助中小科目IDを取得/設定します。
        /// </summary>
        [ToStringParameter]
        public int HojoId { get => m_HojoId; set => m_HojoId = value; }

        /// <summary>項目コード</summary>
        private string m_ItemCode = string.Empty;
        /// <summary>
        /// The item code is exposed only for calculation rows; the stored value is kept but hidden
        /// for every other display type.
        /// </summary>
        public string ItemCode
        {
            // Example: m_ItemCode "A01" with DisplayItemType.Kmk reads as empty, and with
            // DisplayItemType.Calculation reads as "A01".
            get
            {
                // 「計算行」以外は、「空」を返却
                if(DisplayItemType != DisplayItemType.Calculation)
                {
                    return string.Empty;
                }
                return m_ItemCode;
            }
            // The setter stores the value whatever the display type, so changing DisplayItemType
            // to Calculation afterwards exposes a code that was set earlier.
            set => m_ItemCode = value;
        }

        /// <summary>項目名称項目名</summary>
        public const string ItemNameCaption = "項目名";
        /// <summary>項目名称の桁数</summary>
        public const int ItemNameLength = 40;
        private string m_ItemName = string.Empty;
        /// <summary>
        /// 項目名称を取得/設定します。
        /// </summary>
        [ToStringParameter]
        public string ItemName
        {
            // Checks run in a fixed order: Lock first, then account rows, then the stored name. A
            // locked row therefore reads as empty even when it is an account row with a resolved
            // reference.
            get
            {
                // 参照ロック時は、空で返す
                if(this.Lock == true)
                {
                    return string.Empty;
                }

                // 「科目行」であれば「参照している主科目・中科目から」名称を取得して返す
                if(this.DisplayItemType == DisplayItemType.Kmk)
                {
                    // For account rows KmkDataType selects the source: group and main account
                    // lines read Kmk.Name, and sub, middle and small lines read Hojo.Name. If the
                    // matching reference is still null, for example because Join has not run, the
                    // name reads as empty.
                    switch(KmkDataType)
                    {
                        case DataType.KmkGroupLine:
                        case DataType.KmkLine:
                            if(this.Kmk == null)
                            {
                                return string.Empty;
                            }
                            return this.Kmk.Name;

                        case DataType.HojoLine:
                        case DataType.CyuLine:
                        case DataType.ShoLine:
                            if(this.Hojo == null)
                            {
                                return string.Empty;
                            }
                            return this.Hojo.Name;

                        // Any other data type on an account row is treated as an invalid state,
                        // and reading ItemName throws instead of returning a name.
                        default:
                            throw new InvalidOperationException("科目行想定していない集計行タイプが設定されています。");
                    }
                }

                // 「計算行」「空行」「見出し行」の場合は保持している名称を返す(右詰めされているので、スペースでTrimEnd)
                string result;
                // The stored name is padded on the right, so only trailing spaces are removed:
                // "Sales   " reads as "Sales", while leading spaces stay.
                if(m_ItemName == null)
                {
                    result = string.Empty;
                }
                else
                {
                    result = m_ItemName.TrimEnd();
                }

                return result;
            }
            set => m_ItemName = value;
        }

        /// <summary>参照ロック項目名</summary>
        public const string LockCaption = "参照ロック";
        /// <summary>
        /// When true, ItemName reads as empty regardless of display type or references; the stored
        /// name itself is left untouched.
        /// </summary>
        private bool m_Lock;
        /// <summary>
        /// 参照ロックを取得/設定します。
        /// </summary>
        public bool Lock { get => m_Lock; set => m_Lock = value; }

        /// <summary>主科目の参照項目名</summary>
        public const string KmkCaption = "主科目の参照";
        /// <summary>
        /// Join always overwrites this reference, with the found entity or BEKmk.Empty. Assigning
        /// it directly changes the name shown for group and main account lines.
        /// </summary>
        private BEKmk m_Kmk;
        /// <summary>
        /// 主科目を取得/設定します。
        /// </summary>
        public BEKmk Kmk { get => m_Kmk; set => m_Kmk = value; }

        /// <summary>補助中小科目の参照項目名</summary>
        public const string HojoCaption = "補助中小科目の参照";
        private BEHojoSimple m_Hojo;
        /// <summary>
        /// 補助科目(編集不可)を取得/設定します。
        /// </summary>
        public BEHojoSimple Hojo { get => m_Hojo; set => m_Hojo = value; }

        private string m_InvalidMessage = string.Empty;

        /// <summary>
        /// エラーメッセージを取得します。
        /// </summary>
        /// <returns></returns>
        public string GetInvalidMessage()
        {
            return m_InvalidMessage;
        }

        /// <summary>
        /// クラスの複製を行います。
        /// </summary>
        /// <param name="obj" >複製先のクラス</param>
        public void CopyTo(BEKmkExpandPatternAxis obj)
        {
            // All copying is done by BusinessEntityBase; this overload only narrows the target
            // type.
            base.CopyTo(obj);
        }

        /// <summary>
        /// クラスの複製を行います。
        /// </summary>
        public new BEKmkExpandPatternAxis Clone()
        {
            return (BEKmkExpandPatternAxis)base.Clone();
        }

        public string DisplayEntity => string.Empty;
        public bool Validate()
        {
            return true;
        }

        #region Entity同士を結合

        /// <summary>
        /// 科目展開パターン軸一覧と科目一覧、補助科目一覧をもとに、総合結合を行い、
        /// 科目展開パターン軸一覧の科目情報、補助科目情報を更新します。
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="axisEnumerable">科目展開パターン軸一覧</param>
        /// <param name="kmkEnumeraeble">科目一覧</param>
        /// <param name="hojoEnumerable">補助科目一覧</param>
        public static void Join<T>(IEnumerable<BEKmkExpandPatternAxis> axisEnumerable
                                  , IEnumerable<BEKmk> kmkEnumeraeble
                                  , IEnumerable<T> hojoEnumerable) where T : BEHojoSimple
        {
            // 結合の前準備を行う
            Dictionary<int, BEKmk> kmkDict = kmkEnumeraeble.ToDictionary(kmk => kmk.Id);
            // ToDictionary throws if two input entities share an Id. Both dictionaries are built
            // before the loop, so a duplicate fails the call before any axis row is changed.
            Dictionary<int, T> hojoDict = hojoEnumerable.ToDictionary(hojo => hojo.Id);

            foreach(BEKmkExpandPatternAxis axis in axisEnumerable)
            {
                BEKmk foundKmk = null;
                T foundHojo = null;

                // HojoId takes precedence. Example: HojoId 12 and KmkId 3 search only the
                // sub-account dictionary, so Kmk ends as BEKmk.Empty even when account 3 exists.
                // When both IDs are 0, neither dictionary is searched.
                if(axis.HojoId != 0)
                {
                    // 補助科目ID != 0の場合は、補助科目を検索もとに結合
                    hojoDict.TryGetValue(axis.HojoId, out foundHojo);
                }
                else if(axis.KmkId != 0)
                {
                    // 主科目ID != 0の場合は、主科目を検索もとに結合
                    kmkDict.TryGetValue(axis.KmkId, out foundKmk);
                }

                // 見つからない場合は、ヌルが入ってくるため、空のEntityを設定しなおし
                axis.Kmk = foundKmk != null ? foundKmk : BEKmk.Empty;
                // Both references are assigned on every row, so any earlier values are replaced
                // even when nothing matches.
                axis.Hojo = foundHojo != null ? foundHojo : BEHojoSimple.Empty;
            }
        }

        /// <summary>
        /// 科目展開パターン軸一覧と科目一覧、補助科目一覧をもとに、総合結合を行い、
        /// 科目展開パターン軸一覧の科目情報、補助科目情報を更新します。
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="axisListEnumerable">科目展開パターン軸一覧</param>
        /// <param name="kmkEnumerable">科目一覧</param>
        /// <param name="hojoEnumerable">補助科目一覧</param>
        public static void Join<T>(IEnumerable<List<BEKmkExpandPatternAxis>> axisListEnumerable
                                  , IEnumerable<BEKmk> kmkEnumerable
                                  , IEnumerable<T> hojoEnumerable) where T : BEHojoSimple
        {
            // 結合の前準備を行う
            Dictionary<int, BEKmk> kmkDict = kmkEnumerable.ToDictionary(kmk => kmk.Id);
            // Builds the same lookups as the single-list overload, once for all nested lists, with
            // the same duplicate-Id failure before any row is changed.
            Dictionary<int, T> hojoDict = hojoEnumerable.ToDictionary(hojo => hojo.Id);

            foreach(List<BEKmkExpandPatternAxis> axisList in axisListEnumerable)
            {
                // Each inner list is processed in place with the same rules: HojoId first, then
                // KmkId, and an Empty entity for anything not found.
                axisList.ForEach(kmkExpandAxis =>
                {
                    BEKmk foundKmk = null;
                    T foundHojo = null;

                    if(kmkExpandAxis.HojoId != 0)
                    {
                        // 補助科目ID != 0の場合は、補助科目を検索もとに結合
                        hojoDict.TryGetValue(kmkExpandAxis.HojoId, out foundHojo);
                    }
                    else if(kmkExpandAxis.KmkId != 0)
                    {
                        // 主科目ID != 0の場合は、主科目を検索もとに結合
                        kmkDict.TryGetValue(kmkExpandAxis.KmkId, out foundKmk);
                    }

                    // 見つからない場合は、ヌルが入ってくるため、空のEntityを設定しなおし
                    kmkExpandAxis.Kmk = foundKmk != null ? foundKmk : BEKmk.Empty;
                    // As in the other overload, both references are overwritten on every row.
                    kmkExpandAxis.Hojo = foundHojo != null ? foundHojo : BEHojoSimple.Empty;
                });
            }
        }
        #endregion
    }
}
