/*
 * Describes one column of an electronic disclosure system data page: its column number, the kind
 * of item it totals, and the business, service group and site it is tied to. Validate runs one
 * static validator per property and collects every failure into m_InvalidMessage. Three of the
 * validators take Type and require the business, service group and site to be set or left null
 * according to it. Changing Type can therefore make otherwise unchanged properties invalid.
 * BEWamDataCondition holds a list of these entries and validates each one.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 項目明細区分
    /// </summary>
    /// <remarks>
    /// 項目明細区分列挙体
    /// </remarks>
    [XmlType(IncludeInSchema = false)]
    public enum WamDataItemType
    {
        /// <summary>
        /// 合計拠点
        /// </summary>
        TotalComp = 0,
        /// <summary>
        /// 合計サービス
        /// </summary>
        TotalMgr = 1,
        /// <summary>
        /// 補助科目
        /// </summary>
        Hojo = 2,
        /// <summary>
        /// 部門
        /// </summary>
        DepOrTax = 3,
        /// <summary>
        /// 科目
        /// </summary>
        Kmk = 4
    }

    /// <summary>
    /// 電子開示システム事業区分タイプ
    /// </summary>
    /// <remarks>電子開示システム事業区分タイプ</remarks>
    [XmlType(IncludeInSchema = false)]
    public enum WamMgrType
    {
        /// <summary>指定なし(検索条件の既定値)</summary>
        None = -1,
        /// <summary>
        /// 事業
        /// </summary>
        Mgr = 0,
        /// <summary>
        /// サービス
        /// </summary>
        Bu = 1
    }

    /// <summary>
    /// Rules that Validate enforces for each Type: TotalComp needs WamMgrType Mgr, a valid WamBu,
    /// and a null WamMgr and WamBuGroup. TotalMgr needs a WamMgrType other than Mgr and all three
    /// entities null. Hojo, DepOrTax and Kmk need a WamMgrType other than Mgr, a valid WamMgr and
    /// WamBuGroup, and a null WamBu.
    /// </summary>
    public class WamDataPageEntry : BusinessEntityBase
    {
        #region プロパティ
        /// <summary>
        /// 列番号
        /// </summary>
        public int ColumnNumber { get; set; }

        /// <summary>
        /// 項目明細区分
        /// </summary>
        public WamDataItemType Type { get; set; }


        /// <summary>
        /// 電子開示システム事業区分タイプ
        /// </summary>
        public WamMgrType WamMgrType
        {
            get;
            set;
        }

        /// <summary>
        /// 電子開示システム事業区分
        /// </summary>
        public BEWamMgr WamMgr
        {
            get;
            set;
        }

        /// <summary>
        /// 電子開示システムサービス区分
        /// </summary>
        public BEWamBuGroup WamBuGroup
        {
            get;
            set;
        }

        /// <summary>
        /// 電子開示システム拠点区分
        /// </summary>
        public BEWamBu WamBu
        {
            get;
            set;
        }

        #endregion

        #region プロパティ名

        /// <summary>
        /// 列番号
        /// </summary>
        public const string ColumnNumberCaption = "列番号";

        /// <summary>
        /// 項目明細区分
        /// </summary>
        public const string TypeCaption = "項目明細区分";

        /// <summary>
        /// 電子開示システム事業区分タイプ
        /// </summary>
        public const string WamMgrTypeCaption = "電子開示システム事業区分タイプ";
        /// <summary>
        /// 電子開示システム事業区分
        /// </summary>
        public const string WamMgrCaption = "電子開示システム事業区分";
        /// <summary>
        /// 電子開示システム拠点区分
        /// </summary>
        public const string WamBuGroupCaption = "電子開示システム拠点区分";
        /// <summary>
        /// 電子開示システムサービス区分
        /// </summary>
        public const string WamBuCaption = "電子開示システムサービス区分";

        #endregion

        /// <summary>
        /// Builds the message for a value that is not allowed with the current Type; {0} takes the
        /// caption of the field.
        /// </summary>
        private const string ErrorMessageFormat = "{0}に設定可能な値ではありません。";

        /// <summary>
        /// IBusinessEntity実装 無効メッセージを返す
        /// </summary>
        /// <returns>無効メッセージ</returns>
        /// <remarks>IBusinessEntityBaseに対応する為に親クラスの実装を子クラスで上書きする</remarks>
        public new string GetInvalidMessage()
        {
            // Empty until Validate fails; each later Validate call replaces it.
            return m_InvalidMessage;
        }

        /// <summary>
        /// IBusinessEntity実装 整合性検証
        /// </summary>
        /// <returns>検証結果</returns>
        /// <remarks>IBusinessEntityBaseに対応する為に親クラスの実装を子クラスで上書きする</remarks>
        public new bool Validate()
        {
            var sb = new StringBuilder();
            // Reset before the checks so that a stale message is not returned after a passing run.
            m_InvalidMessage = string.Empty;

            try
            {
                // Each check runs in its own try so that one failure does not skip the rest.
                ValidateColumnNumber(ColumnNumber, true, ColumnNumber);
            }
            catch (TormetoBEException e)
            {
                sb.AppendLine(e.Message);
            }

            try
            {
                // An undefined Type fails here, and the three Type-dependent checks below then
                // treat it like Hojo, DepOrTax or Kmk, because their default branches cover every
                // value not named in a case.
                ValidateType(Type, true, Type);
            }
            catch (TormetoBEException e)
            {
                sb.AppendLine(e.Message);
            }

            try
            {
                // Type is passed along with the value because what counts as a valid WamMgrType
                // depends on it.
                ValidateWamMgrType(WamMgrType, Type, true, WamMgrType);
            }
            catch (TormetoBEException e)
            {
                sb.AppendLine(e.Message);
            }

            try
            {
                ValidateWamMgr(WamMgr, Type, true, WamMgr);
            }
            catch (TormetoBEException e)
            {
                sb.AppendLine(e.Message);
            }

            try
            {
                ValidateWamBuGroup(WamBuGroup, Type, true, WamBuGroup);
            }
            catch (TormetoBEException e)
            {
                sb.AppendLine(e.Message);
            }

            try
            {
                ValidateWamBu(WamBu, Type, true, WamBu);
            }
            catch (TormetoBEException e)
            {
                sb.AppendLine(e.Message);
            }

            // With several failures the message has one line for each: Type TotalMgr with
            // WamMgrType Mgr and a non-null WamBu, the other two entities null, gives one line for
            // the type and one for the site.
            if (0 < sb.Length)
            {
                m_InvalidMessage = sb.ToString();
                return false;
            }

            // Validate and GetInvalidMessage hide the base members with new, so only callers
            // holding a WamDataPageEntry-typed reference reach them, as BEWamDataCondition's list
            // check does.
            return true;
        }

        /// <summary>
        /// 整合性検証の結果 無効メッセージ
        /// </summary>
        private string m_InvalidMessage = string.Empty;

        #region Clone

        /// <summary>
        /// 指定したインスタンスに値をコピーします
        /// </summary>
        /// <param name="obj">コピー先のインスタンス</param>
        public void CopyTo(WamDataPageEntry obj)
        {
            base.CopyTo(obj);
        }

        /// <summary>
        /// クローンを作成します。
        /// </summary>
        public new WamDataPageEntry Clone()
        {
            // The cast throws InvalidCastException if base.Clone returns an object that is not a
            // WamDataPageEntry.
            return (WamDataPageEntry)base.Clone();
        }

        #endregion

        #region Validate

        /// <summary>
        /// 列番号の値を検証する
        /// </summary>
        /// <param name="columnNumber">列番号</param>
        /// <param name="throwOnError">エラー時に例外をスローする場合はtrue、例外をスローせずにfalseを返す場合はfalse</param>
        /// <param name="tag">エラー発生時、対象インスタンスに情報を埋め込みたい場合に使用する任意の値</param>
        /// <returns>検証結果</returns>
        public static bool ValidateColumnNumber(int columnNumber, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () => //関数
            {
                # region 検証

                // An unset column number of 0 lies below the bound of 1 passed here.
                EntityValidator.CheckGreater(columnNumber, 1, ColumnNumberCaption, tag);

                #endregion
            });
        }

        /// <summary>
        /// 項目明細区分の値を検証する
        /// </summary>
        /// <param name="type">項目明細区分</param>
        /// <param name="throwOnError">エラー時に例外をスローする場合はtrue、例外をスローせずにfalseを返す場合はfalse</param>
        /// <param name="tag">エラー発生時、対象インスタンスに情報を埋め込みたい場合に使用する任意の値</param>
        /// <returns>検証結果</returns>
        public static bool ValidateType(WamDataItemType type, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () => //関数
            {
                # region 検証

                EntityValidator.CheckEnum(type, typeof(WamDataItemType), TypeCaption, tag);

                #endregion
            });
        }

        public static bool ValidateWamMgrType(
            WamMgrType wamMgrType,
            WamDataItemType type,
            bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () => //関数
            {
                // TotalComp is the only type that accepts WamMgrType.Mgr, and every other type
                // rejects it: TotalMgr with Bu or None returns early, while Kmk with Mgr falls
                // through to the throw.
                switch (type)
                {
                    case WamDataItemType.TotalComp:
                        if (wamMgrType == WamMgrType.Mgr)
                        {
                            return;
                        }
                        break;
                    default:
                        if (wamMgrType != WamMgrType.Mgr)
                        {
                            return;
                        }
                        break;
                }

                // Reached only by breaking out of the switch, that is, when the pairing of Type
                // and WamMgrType is not allowed.
                throw new TormetoBEException(WamMgrTypeCaption,
                    string.Format(ErrorMessageFormat, WamMgrTypeCaption), tag);
            });

        }

        public static bool ValidateWamMgr(BEWamMgr wamMgr, WamDataItemType type, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () => //関数
            {
                switch (type)
                {
                    // Total rows carry no business: a non-null WamMgr with TotalComp or TotalMgr
                    // is rejected, and a null one returns with no further check.
                    case WamDataItemType.TotalComp:
                    case WamDataItemType.TotalMgr:
                        if (wamMgr != null)
                        {
                            throw new TormetoBEException(WamMgrCaption,
                                string.Format(ErrorMessageFormat, WamMgrCaption), tag);
                        }
                        return;
                }

                //エンティティ妥当性検証
                EntityValidator.CheckNull(wamMgr);
                // Reached for Hojo, DepOrTax, Kmk and any undefined type; the preceding null check
                // comes before this dereference, and the nested entity's own invalid message
                // becomes the error text.
                if (!wamMgr.Validate())
                {
                    throw new TormetoBEException(WamMgrCaption, wamMgr.GetInvalidMessage(), tag);
                }
            });
        }

        public static bool ValidateWamBuGroup(BEWamBuGroup wamBuGroup, WamDataItemType type, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () => //関数
            {
                switch (type)
                {
                    // Same rule as ValidateWamMgr: both total types need a null service group, and
                    // every other type needs a valid one.
                    case WamDataItemType.TotalComp:
                    case WamDataItemType.TotalMgr:
                        if (wamBuGroup != null)
                        {
                            throw new TormetoBEException(WamBuGroupCaption,
                                string.Format(ErrorMessageFormat, WamBuGroupCaption), tag);
                        }
                        return;
                }

                //エンティティ妥当性検証
                EntityValidator.CheckNull(wamBuGroup);
                if (!wamBuGroup.Validate())
                {
                    throw new TormetoBEException(WamBuGroupCaption, wamBuGroup.GetInvalidMessage(), tag);
                }
            });
        }

        public static bool ValidateWamBu(BEWamBu wamBu, WamDataItemType type, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () => //関数
            {
                // The site follows the reverse rule from the other two entities: only TotalComp
                // requires one, and that site must itself validate.
                if (type == WamDataItemType.TotalComp)
                {
                    //エンティティ妥当性検証
                    EntityValidator.CheckNull(wamBu);
                    if (!wamBu.Validate())
                    {
                        throw new TormetoBEException(WamBuCaption, wamBu.GetInvalidMessage(), tag);
                    }
                }
                else
                {
                    // For TotalMgr, Hojo, DepOrTax, Kmk or any undefined type, any non-null WamBu
                    // is an error, even one that would validate.
                    if (wamBu != null)
                    {
                        throw new TormetoBEException(WamBuCaption,
                            string.Format(ErrorMessageFormat, WamBuCaption), tag);
                    }
                }
            });
        }

        #endregion
    }
}
