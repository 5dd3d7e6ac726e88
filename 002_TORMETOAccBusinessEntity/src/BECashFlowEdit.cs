/*
 * Holds one edit entry for a cash flow layout: its own ID, the header and layout it belongs to, an
 * output order, an edit kind, a replacement item name and insert-position account IDs. Each field
 * has a static validator that hands a check delegate and throwOnError to ValidateItemHelper, so a
 * single value can be checked before assignment. Validate runs every validator with throwOnError
 * true and collects each TormetoBEException message. It then adds two rules that require both
 * insert-position IDs to be 0 when the edit kind is ChangeName. The collected text is kept for
 * GetInvalidMessage until the next Validate call, and copying is left to BusinessEntityBase.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// キャッシュ・フロー編集情報エンティティ (CashFlowレイアウト)
    /// </summary>
    /// <remarks>
    /// キャッシュ・フローレイアウトいろいろ印刷 で使われる
    /// </remarks>
    /// <printremarks>
    /// なし
    /// </printremarks>
    [Serializable]
    public class BECashFlowEdit : BusinessEntityBase, IMasterEntity, IMasterIntId, IEntityId
    {
        #region 一般

        #region テーブル名
        /// <summary>
        /// キャッシュ・フロー編集情報エンティティの物理テーブル名
        /// </summary>
        public const string PhysicalTableName = "CashFlowEdit";
        #endregion
        #region キャッシュ・フロー編集情報エンティティの名称
        /// <summary>
        /// キャッシュ・フロー編集情報エンティティの名称
        /// </summary>
        public const string MasterName = "キャッシュ・フロー編集情報";
        #endregion
        #region IDの物理名
        /// <summary>
        /// IDの物理名
        /// </summary>
        public const string IdCaption = "ID";
        #endregion
        #region IDのプロパティ
        /// <summary>
        /// IDのプロパティ
        /// </summary>
        [ToStringParameter]
        public int Id
        {
            get
            {
                return m_Id;
            }
            set
            {
                m_Id = value;
            }
        }

        /// <summary>
        /// IDのvalidateメソッド
        /// </summary>
        public static bool ValidateId(int id, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, delegate()
            {
                EntityValidator.CheckNull(id, IdCaption, tag);
                // The ID starts at 0 and is checked with a bound of 0, the same bound used for the
                // header ID.
                EntityValidator.CheckGreater(id, 0, IdCaption, tag);     // 0より大きく
            });
        }

        /// <summary>
        /// IDの内部値
        /// </summary>
        private int m_Id = 0;

        #endregion
        #region キャッシュ・フローヘッダーIDの物理名
        /// <summary>
        /// キャッシュ・フローヘッダーIDの物理名
        /// </summary>
        public const string CashFlowHeaderIdCaption = "キャッシュ・フローヘッダーID";
        #endregion
        #region キャッシュ・フローヘッダーIDのプロパティ
        /// <summary>
        /// キャッシュ・フローヘッダーIDのプロパティ
        /// </summary>
        [ToStringParameter]
        public int CashFlowHeaderId
        {
            get
            {
                return m_CashFlowHeaderId;
            }
            set
            {
                m_CashFlowHeaderId = value;
            }
        }

        /// <summary>
        /// キャッシュ・フローヘッダーIDのvalidateメソッド
        /// </summary>
        public static bool ValidateCashFlowHeaderId(int cashFlowHeaderId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, delegate()
            {
                EntityValidator.CheckNull(cashFlowHeaderId, CashFlowHeaderIdCaption, tag);
                // The header ID is checked only for presence and the 0 bound; this class does not
                // look up the header itself.
                EntityValidator.CheckGreater(cashFlowHeaderId, 0, CashFlowHeaderIdCaption, tag);     // 0より大きく
            });
        }

        /// <summary>
        /// キャッシュ・フローヘッダーIDの内部値
        /// </summary>
        private int m_CashFlowHeaderId = 0;

        #endregion
        #region キャッシュ・フローレイアウトIDの物理名
        /// <summary>
        /// キャッシュ・フローレイアウトIDの物理名
        /// </summary>
        public const string CashFlowLayoutIdCaption = "キャッシュ・フローレイアウトID";
        #endregion
        #region キャッシュ・フローレイアウトIDのプロパティ
        /// <summary>
        /// キャッシュ・フローレイアウトIDのプロパティ
        /// </summary>
        [ToStringParameter]
        public int CashFlowLayoutId
        {
            get
            {
                return m_CashFlowLayoutId;
            }
            set
            {
                m_CashFlowLayoutId = value;
            }
        }

        /// <summary>
         /// キャッシュ・フローレイアウトIDのvalidateメソッド
        /// </summary>
        public static bool ValidateCashFlowLayoutId(int cashFlowLayoutId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, delegate()
            {
                EntityValidator.CheckNull(cashFlowLayoutId, CashFlowLayoutIdCaption, tag);
                // The bound here is 1, unlike the other IDs in this class, which pass 0.
                EntityValidator.CheckGreater(cashFlowLayoutId, 1, CashFlowLayoutIdCaption, tag);     // 1以上
            });
        }

        /// <summary>
        /// キャッシュ・フローレイアウトIDの内部値
        /// </summary>
        private int m_CashFlowLayoutId = 0;

        #endregion
        #region 出力順位の物理名
        /// <summary>
        /// 出力順位の物理名
        /// </summary>
        public const string OrderNumberCaption = "出力順位";
        #endregion
        #region 出力順位のプロパティ
        /// <summary>
        /// 出力順位のプロパティ
        /// </summary>
        public int OrderNumber
        {
            get
            {
                return m_OrderNumber;
            }
            set
            {
                m_OrderNumber = value;
            }
        }

        /// <summary>
        /// 出力順位のvalidateメソッド
        /// </summary>
        public static bool ValidateOrderNumber(int orderNumber, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, delegate()
            {
                EntityValidator.CheckNull(orderNumber, OrderNumberCaption, tag);
                // OrderNumber passes a bound of 0 and starts at 0. In BECashFlowBase, the output
                // order passes 1 and starts at 1.
                EntityValidator.CheckGreater(orderNumber, 0, OrderNumberCaption, tag);
            });
        }

        /// <summary>
        /// 出力順位の内部値
        /// </summary>
        private int m_OrderNumber = 0;

        #endregion
        #region 編集区分の物理名
        /// <summary>
        /// 編集区分の物理名
        /// </summary>
        public const string EditItemTypeCaption = "編集区分";
        #endregion
        #region 編集区分のプロパティ
        /// <summary>
        /// 編集区分のプロパティ
        /// </summary>
        [ToStringParameter]
        public CfEditItemType EditItemType
        {
            get
            {
                return m_EditItemType;
            }
            set
            {
                m_EditItemType = value;
            }
        }

        /// <summary>
        /// 編集区分のvalidateメソッド
        /// </summary>
        public static bool ValidateEditItemType(CfEditItemType editItemType, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, delegate()
            {
                EntityValidator.CheckNull(editItemType, EditItemTypeCaption, tag);
                EntityValidator.CheckEnum(editItemType, typeof(CfEditItemType), EditItemTypeCaption, tag);

                // After the enum check, only CfEditItemType.ChangeName is accepted. As a result,
                // the relationship rules in Validate, which test for ChangeName, are always
                // evaluated whenever this check passes.
                if (editItemType != CfEditItemType.ChangeName)
                {
                    throw new TormetoBEException("予期しない編集区分が指定されました。");
                }
            });
        }

        /// <summary>
        /// 編集区分の内部値
        /// </summary>
        private CfEditItemType m_EditItemType;

        #endregion
        #region 項目名の物理名
        /// <summary>
        /// 項目名の物理名
        /// </summary>
        public const string ItemNameCaption = "項目名";
        /// <summary>
        /// The name limit here is 40, half of BECashFlowBase.ItemNameLength.
        /// </summary>
        public const int ItemNameLength = 40;
        #endregion
        #region 項目名のプロパティ
        /// <summary>
        /// 項目名のプロパティ
        /// </summary>
        [ToStringParameter]
        public string ItemName
        {
            get
            {
                return m_ItemName;
            }
            set
            {
                // A null assignment becomes an empty string, and trailing white space is removed.
                // For example, "現金及び現金同等物 " is stored without the final space, and null is stored
                // as "".
                m_ItemName = (value ?? string.Empty).TrimEnd();
            }
        }

        /// <summary>
        /// 項目名のvalidateメソッド
        /// </summary>
        public static bool ValidateItemName(string itemName, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, delegate()
            {
                EntityValidator.CheckNull(itemName, ItemNameCaption, tag);
                // The validator sees the raw argument. A caller checking a value before assignment
                // therefore tests untrimmed text against the limit of 40, and a null argument
                // reaches CheckNull.
                EntityValidator.CheckLength(itemName, ItemNameLength, ItemNameCaption, tag);
            });
        }

        /// <summary>
        /// 項目名の内部値
        /// </summary>
        private string m_ItemName = string.Empty;

        #endregion
        #region 主科目ID（挿入位置）の物理名
        /// <summary>
        /// 主科目ID（挿入位置）の物理名
        /// </summary>
        public const string InsertPositionKmkIdCaption = "主科目ID（挿入位置）";
        #endregion
        #region 主科目ID（挿入位置）のプロパティ
        /// <summary>
        /// 主科目ID（挿入位置）のプロパティ
        /// </summary>
        [ToStringParameter]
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
        /// 主科目ID（挿入位置）のvalidateメソッド
        /// </summary>
        public static bool ValidateInsertPositionKmkId(int insertPositionKmkId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, delegate()
            {
                EntityValidator.CheckNull(insertPositionKmkId, InsertPositionKmkIdCaption, tag);
                // The field check applies a bound of 0 regardless of EditItemType. Its relation to
                // the edit kind is handled separately by the rules at the end of Validate.
                EntityValidator.CheckGreater(insertPositionKmkId, 0, InsertPositionKmkIdCaption, tag);     // 0より大きく
            });
        }

        /// <summary>
        /// 主科目ID（挿入位置）の内部値
        /// </summary>
        private int m_InsertPositionKmkId = 0;

        #endregion
        #region 中小科目ID（挿入位置）の物理名
        /// <summary>
        /// 中小科目ID（挿入位置）の物理名
        /// </summary>
        public const string InsertPositionHojoIdCaption = "中小科目ID（挿入位置）";
        #endregion
        #region 中小科目ID（挿入位置）のプロパティ
        /// <summary>
        /// 中小科目ID（挿入位置）のプロパティ
        /// </summary>
        [ToStringParameter]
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
        /// 中小科目ID（挿入位置）のvalidateメソッド
        /// </summary>
        public static bool ValidateInsertPositionHojoId(int insertPositionHojoId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, delegate ()
            {
                EntityValidator.CheckNull(insertPositionHojoId, InsertPositionHojoIdCaption, tag);
                // Same bound of 0 as the main-account insert position, and likewise independent of
                // EditItemType at this stage.
                EntityValidator.CheckGreater(insertPositionHojoId, 0, InsertPositionHojoIdCaption, tag);     // 0より大きく
            });
        }

        /// <summary>
        /// 中小科目ID（挿入位置）の内部値
        /// </summary>
        private int m_InsertPositionHojoId = 0;

        #endregion

        #endregion
        #region バリデート用メッセージの取得
        /// <summary>
        /// バリデート用メッセージの取得
        /// </summary>
        public string GetInvalidMessage()
        {
            // Returns the text from the most recent Validate call. It is empty before any call and
            // after a call that returned true.
            return m_InvalidMessage;
        }
        #endregion
        #region バリデート用メッセージ格納メンバ
        private string m_InvalidMessage = string.Empty;
        #endregion
        #region バリデートメソッド
        /// <summary>
        /// すべてのプロパティの値をチェックするvalidateメソッド
        /// </summary>
        public bool Validate()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            // Cleared first so that a successful run does not leave an earlier failure's text in
            // place. Messages accumulate in check order, and the two relationship rules come last.
            m_InvalidMessage = string.Empty;

            #region IDのバリデート
            try
            {
                // As in BECashFlowBase, each value is passed again as the tag argument.
                ValidateId(this.Id, true, this.Id);
            }
            catch (TormetoBEException ex)
            {
                sb.AppendLine(ex.Message);
            }
            #endregion
            #region キャッシュ・フローヘッダーIDのバリデート
            try
            {
                ValidateCashFlowHeaderId(this.CashFlowHeaderId, true, this.CashFlowHeaderId);
            }
            catch (TormetoBEException ex)
            {
                sb.AppendLine(ex.Message);
            }
            #endregion
            #region キャッシュ・フローレイアウトIDのバリデート
            try
            {
                ValidateCashFlowLayoutId(this.CashFlowLayoutId, true, this.CashFlowLayoutId);
            }
            catch (TormetoBEException ex)
            {
                sb.AppendLine(ex.Message);
            }
            #endregion
            #region 出力順位のバリデート
            try
            {
                ValidateOrderNumber(this.OrderNumber, true, this.OrderNumber);
            }
            catch (TormetoBEException ex)
            {
                sb.AppendLine(ex.Message);
            }
            #endregion
            #region 編集区分のバリデート
            try
            {
                ValidateEditItemType(this.EditItemType, true, this.EditItemType);
            }
            catch (TormetoBEException ex)
            {
                sb.AppendLine(ex.Message);
            }
            #endregion
            #region 項目名のバリデート
            try
            {
                ValidateItemName(this.ItemName, true, this.ItemName);
            }
            catch (TormetoBEException ex)
            {
                sb.AppendLine(ex.Message);
            }
            #endregion
            #region 主科目ID（挿入位置）のバリデート
            try
            {
                ValidateInsertPositionKmkId(this.InsertPositionKmkId, true, this.InsertPositionKmkId);
            }
            catch (TormetoBEException ex)
            {
                sb.AppendLine(ex.Message);
            }
            #endregion
            #region 中小科目ID（挿入位置）のバリデート
            try
            {
                ValidateInsertPositionHojoId(this.InsertPositionHojoId, true, this.InsertPositionHojoId);
            }
            catch (TormetoBEException ex)
            {
                sb.AppendLine(ex.Message);
            }
            #endregion

            // お互いの関係をチェック
            // 1:編集区分が「名称変更」の場合、主科目ID(挿入位置)には0以外設定できません。
            if (this.EditItemType == CfEditItemType.ChangeName)
            {
                // Rule 1. For example, ChangeName with InsertPositionKmkId 12 adds this message.
                // Any other edit kind skips the rule, although the field check above has already
                // reported it.
                if (this.InsertPositionKmkId != 0)
                {
                    sb.AppendLine("編集区分が「名称変更」の場合、主科目ID(挿入位置)には0以外設定できません。");
                }
            }
            // 2:編集区分が「名称変更」の場合、中小科目ID(挿入位置)には0以外設定できません。
            if (this.EditItemType == CfEditItemType.ChangeName)
            {
                // Rule 2 tests the same condition as rule 1 but for the sub-account insert
                // position, so a ChangeName entry with both IDs nonzero gets two separate
                // messages.
                if (this.InsertPositionHojoId != 0)
                {
                    sb.AppendLine("編集区分が「名称変更」の場合、中小科目ID(挿入位置)には0以外設定できません。");
                }
            }

            // 成形して終了
            if (0 < sb.Length)
            {
                // Every AppendLine adds a trailing newline, so the stored message is one line per
                // failure. A non-empty builder is the sole reason for returning false.
                m_InvalidMessage = sb.ToString();
                return false;
            }
            return true;
        }
        #endregion
        #region ディープコピーメソッド
        /// <summary>
        /// オブジェクトのディープコピーを作成して返す
        /// </summary>
        /// <param name="obj">コピー先のキャッシュ・フロー編集情報エンティティクラスのオブジェクト</param>
        public void CopyTo(BECashFlowEdit obj)
        {
            // All copying is done by BusinessEntityBase.CopyTo. This overload only narrows the
            // parameter to BECashFlowEdit.
            base.CopyTo(obj);
        }

        /// <summary>
        /// オブジェクトのディープコピーを作成して返す
        /// </summary>
        public BECashFlowEdit Clone()
        {
            // The base Clone result is cast to BECashFlowEdit. The cast succeeds only if the base
            // returns an instance of this runtime type.
            return (BECashFlowEdit)base.Clone();
        }
        #endregion
        #region 文字列化用メソッド
        /// <summary>
        /// このインスタンスを文字列化
        /// </summary>
        public string DisplayEntity
        {
            get
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                // Returns only the constant MasterName. No ID or other field value is included.
                sb.Append(MasterName);
                return sb.ToString();
            }
        }

        #endregion
    }
}
