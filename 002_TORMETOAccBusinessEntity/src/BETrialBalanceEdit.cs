/*
 * Holds one edit entry for a trial balance layout. The entry either renames an existing item
 * (ChangeName) or inserts fixed text (HeadLine) at a position given by a main or auxiliary subject
 * ID. DisplayItemType drives the rules: the checks on layout ID, order number and insert position
 * each branch on it, so it must be set before they run. Each static Validate* method checks a
 * single field. The instance Validate runs eleven of them with throwOnError true and collects each
 * TormetoBEException message as a line for GetInvalidMessage. Copy and clone are passed to
 * BusinessEntityBase.
 */
namespace TORMETO.Acc.BusinessEntity
{
    #region usings
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using TORMETO.BaseFramework;
    #endregion usings

    /// <summary>
    /// 合計残高試算表編集情報エンティティクラス
    /// </summary>
    [Serializable]
    public class BETrialBalanceEdit : BusinessEntityBase, ICloneable, IMasterIntId, IEntityId, IEntityUpdateTime
    {
        /// <summary>物理テーブル</summary>
        public const string PhysicalTableName = "BETrialBalanceEdit";
        /// <summary>エンティティ名</summary>
        public const string MasterName = "試算表編集情報";
        /// <summary>IDキャプション</summary>
        public const string IdCaption = "ID";
        /// <summary>ID</summary>
        private int m_Id;
        /// <summary>試算表ヘッダーIDキャプション</summary>
        public const string TrialBalanceHeaderIdCaption = "試算表ヘッダーID";
        /// <summary>試算表ヘッダーID</summary>
        private int m_TrialBalanceHeaderId;
        /// <summary>試算表レイアウトIDキャプション</summary>
        public const string TrialBalanceLayoutIdCaption = "試算表レイアウトID";
        /// <summary>試算表レイアウトID</summary>
        private int m_TrialBalanceLayoutId;
        /// <summary>出力順位キャプション</summary>
        public const string OrderNumberCaption = "出力順位";
        /// <summary>出力順位</summary>
        private int m_OrderNumber;
        /// <summary>帳票区分キャプション</summary>
        public const string PaperTypeCaption = "帳票区分";
        /// <summary>帳票区分</summary>
        private NpcPaperType m_PaperType;
        /// <summary>出力区分キャプション</summary>
        public const string DisplayItemTypeCaption = "出力区分";
        /// <summary>出力区分</summary>
        private DisplayItemType m_DisplayItemType = DisplayItemType.Calculation;
        /// <summary>項目名キャプション</summary>
        public const string ItemNameCaption = "項目名";
        /// <summary>項目名の長さ</summary>
        public const int ItemNameLength = 40;
        /// <summary>項目名</summary>
        private string m_ItemName = string.Empty;
        /// <summary>主科目ID (挿入位置)キャプション</summary>
        public const string InsertPositionKmkIdCaption = "主科目ID (挿入位置)";
        /// <summary>主科目ID (挿入位置)</summary>
        private int m_InsertPositionKmkId;
        /// <summary>補助中小科目ID (挿入位置)キャプション</summary>
        public const string InsertPositionHojoIdCaption = "補助中小科目ID (挿入位置)";
        /// <summary>補助中小科目ID (挿入位置)</summary>
        private int m_InsertPositionHojoId;
        /// <summary>更新日付時間キャプション</summary>
        public const string UpdateTimeCaption = "更新日付時間";
        /// <summary>更新日付時間</summary>
        private DateTime m_UpdateTime;

        /// <summary>無効メッセージ領域</summary>
        private string m_InvalidMessage = string.Empty;

        #region 入力チェック
        /// <summary>ID２水準チェック</summary>
        /// <param name="id">ID</param>
        /// <param name="throwOnError">例外処理フラグ</param>
        /// <param name="tag">エラータグ</param>
        /// <returns>true : 正常  false : エラー</returns>
        /// <exception cref="TormetoBEException">
        /// IDが入力されていない場合、もしくはIDに0以下の値が設定された場合。
        /// </exception>
        public static bool ValidateId(int id, bool throwOnError, object tag)
        {
            //２水準チェック
            return ValidateItemHelper(throwOnError, () =>
            {
                // If CheckNull throws, CheckGreater is not reached, so one call gives at most one
                // message for the ID. The ID must be above 0.
                EntityValidator.CheckNull(id, IdCaption, tag);
                EntityValidator.CheckGreater(id, 0, IdCaption, tag);
            });
        }

        /// <summary>試算表ヘッダーID２水準チェック</summary>
        /// <param name="trialBalanceHeaderId">試算表ヘッダーID</param>
        /// <param name="throwOnError">例外処理フラグ</param>
        /// <param name="tag">エラータグ</param>
        /// <returns>true : 正常  false : エラー</returns>
        /// <exception cref="TormetoBEException">
        /// 試算表ヘッダーIDが入力されていない場合、もしくは試算表ヘッダーIDに0以下の値が設定された場合。
        /// </exception>
        public static bool ValidateTrialBalanceHeaderId(int trialBalanceHeaderId, bool throwOnError, object tag)
        {
            //２水準チェック
            return ValidateItemHelper(throwOnError, () =>
            {
                // The header ID follows the same rule as Id. A new entity with the default 0 fails
                // here until it is linked to a header.
                EntityValidator.CheckNull(trialBalanceHeaderId, TrialBalanceHeaderIdCaption, tag);
                EntityValidator.CheckGreater(trialBalanceHeaderId, 0, TrialBalanceHeaderIdCaption, tag);
            });
        }

        /// <summary>試算表レイアウトID２水準チェック</summary>
        /// <param name="trialBalanceLayoutId">試算表レイアウトID</param>
        /// <param name="type">出力区分</param>
        /// <param name="throwOnError">例外処理フラグ</param>
        /// <param name="tag">エラータグ</param>
        /// <returns>true : 正常  false : エラー</returns>
        /// <exception cref="TormetoBEException">
        /// 試算表レイアウトIDが入力されていない場合、もしくは試算表レイアウトIDに0以下の値が設定された場合。
        /// また、出力区分が"2"(固定文字列)の場合に試算表レイアウトIDに0以外の値が設定された場合。
        /// </exception>
        public static bool ValidateTrialBalanceLayoutId(int trialBalanceLayoutId, DisplayItemType type, bool throwOnError, object tag)
        {
            // The rule depends on the output type. ChangeName needs a layout ID above the bound 1,
            // and HeadLine needs exactly 0. Any other type, Calculation included, passes with no
            // check.
            switch (type)
            {
                case DisplayItemType.ChangeName:
                    //２水準チェック
                    return ValidateItemHelper(throwOnError, () =>
                    {
                        // The bound here is 1, not the 0 used by the ID checks, so a layout ID of
                        // 1 is refused along with 0 and below.
                        EntityValidator.CheckGreater(trialBalanceLayoutId, 1, TrialBalanceLayoutIdCaption, tag);
                    });
                case DisplayItemType.HeadLine:
                    // A fixed-text row refers to no layout, so any nonzero value such as 5 is
                    // refused. This throws directly rather than through ValidateItemHelper, so it
                    // throws whatever throwOnError is.
                    if (0 != trialBalanceLayoutId)
                    {
                        throw new TormetoBEException(MasterName, "固定文字列の試算表レイアウトIDに値を設定することはできません。", tag);
                    }
                    break;
            }

            // Reached for HeadLine with 0 and for any type the switch does not list.
            return true;
        }

        /// <summary>出力区分２水準チェック</summary>
        /// <param name="displayItemType">出力区分</param>
        /// <param name="throwOnError">例外処理フラグ</param>
        /// <param name="tag">エラータグ</param>
        /// <returns>true : 正常  false : エラー</returns>
        /// <exception cref="TormetoBEException">
        /// 出力区分が入力されていない場合、規定のEnum値以外が入力された場合、"1"(合計残高試算表の計算科目)が入力された場合。
        /// </exception>
        public static bool ValidateDisplayItemType(DisplayItemType displayItemType, bool throwOnError, object tag)
        {
            //２水準チェック
            return ValidateItemHelper(throwOnError, () =>
            {
                // CheckEnum first rejects values outside the enum, and the test below then narrows
                // the result to two members.
                EntityValidator.CheckEnum(displayItemType, typeof(DisplayItemType), DisplayItemTypeCaption, tag);

                // Calculation, the value the field starts with, is a defined member but is refused
                // here. So a new entity fails Validate until DisplayItemType is set to ChangeName
                // or HeadLine. Because this throw sits inside the lambda, it goes through
                // ValidateItemHelper like the other checks.
                if (displayItemType != DisplayItemType.ChangeName && displayItemType != DisplayItemType.HeadLine)
                {
                    throw new TormetoBEEnumException(DisplayItemTypeCaption, string.Format("{0}に設定可能な値ではありません。", DisplayItemTypeCaption), tag);
                }
            });
        }

        /// <summary>出力順位２水準チェック</summary>
        /// <param name="orderNumber">出力順位</param>
        /// <param name="type">出力区分</param>
        /// <param name="throwOnError">例外処理フラグ</param>
        /// <param name="tag">エラータグ</param>
        /// <returns>true : 正常  false : エラー</returns>
        /// <exception cref="TormetoBEException">
        /// 出力順位が入力されていない場合、もしくは出力順位に2未満の値が設定された場合。
        /// または出力区分が"0"(名称変更)の場合に0以外の値が設定された場合。
        /// </exception>
        public static bool ValidateOrderNumber(int orderNumber, DisplayItemType type, bool throwOnError, object tag)
        {
            // This mirrors the layout-ID rule in reverse: a ChangeName row must leave the order
            // number at 0, and a HeadLine row needs a value above 1. For example, 2 passes and 1
            // fails.
            switch (type)
            {
                case DisplayItemType.ChangeName:
                    if (0 != orderNumber)
                    {
                        // This branch throws directly, so throwOnError false does not turn it into
                        // a false return.
                        throw new TormetoBEException(MasterName, "名称変更の出力順位に値を設定することはできません。", tag);
                    }
                    return true;
                case DisplayItemType.HeadLine:
                    return ValidateItemHelper(throwOnError, () =>
                    {
                        EntityValidator.CheckGreater(orderNumber, 1, OrderNumberCaption, tag);
                    });
            }
            // Types not listed, such as Calculation, pass without any check on the order number.
            return true;
        }

        /// <summary>帳票区分２水準チェック</summary>
        /// <param name="paperType">帳票区分</param>
        /// <param name="throwOnError">例外処理フラグ</param>
        /// <param name="tag">エラータグ</param>
        /// <returns>true : 正常  false : エラー</returns>
        /// <exception cref="TormetoBEException">
        /// 帳票区分が入力されていない場合、規定のEnum値以外が入力された場合。
        /// </exception>
        public static bool ValidatePaperType(NpcPaperType paperType, bool throwOnError, object tag)
        {
            //２水準チェック
            return ValidateItemHelper(throwOnError, () =>
            {
                // CheckEnum rejects a paper type that is not a defined member of NpcPaperType,
                // such as an integer cast to the enum.
                EntityValidator.CheckNull(paperType, PaperTypeCaption, tag);
                EntityValidator.CheckEnum(paperType, typeof(NpcPaperType), PaperTypeCaption, tag);
            });
        }

        /// <summary>主科目ID(挿入位置) ２水準チェック</summary>
        /// <param name="insertPositionKmkId">主科目ID(挿入位置)</param>
        /// <param name="throwOnError">例外処理フラグ</param>
        /// <param name="tag">エラータグ</param>
        /// <returns>true : 正常  false : エラー</returns>
        /// <exception cref="TormetoBEException">
        /// 主科目ID(挿入位置)に0以下の値が設定された場合。
        /// </exception>
        public static bool ValidateInsertPositionKmkId(int insertPositionKmkId, bool throwOnError, object tag)
        {
            //２水準チェック
            return ValidateItemHelper(throwOnError, () =>
            {
                // The main-subject anchor is checked alone against 0, whatever the
                // DisplayItemType. The rule joining both anchors is in ValidateInsertPositionId.
                EntityValidator.CheckNull( insertPositionKmkId,  InsertPositionKmkIdCaption, tag );
                EntityValidator.CheckGreater(insertPositionKmkId, 0, InsertPositionKmkIdCaption, tag);
            });
        }

        /// <summary>補助中小科目ID(挿入位置) ２水準チェック</summary>
        /// <param name="insertPositionHojoId">補助中小科目ID(挿入位置)</param>
        /// <param name="throwOnError">例外処理フラグ</param>
        /// <param name="tag">エラータグ</param>
        /// <returns>true : 正常  false : エラー</returns>
        /// <exception cref="TormetoBEException">
        /// 補助中小科目ID(挿入位置)に0以下の値が設定された場合。
        /// </exception>
        public static bool ValidateInsertPositionHojoId(int insertPositionHojoId, bool throwOnError, object tag)
        {
            //２水準チェック
            return ValidateItemHelper(throwOnError, () =>
            {
                // The auxiliary anchor gets the same standalone test against 0, also without
                // regard to DisplayItemType.
                EntityValidator.CheckNull(insertPositionHojoId, InsertPositionHojoIdCaption, tag);
                EntityValidator.CheckGreater(insertPositionHojoId, 0, InsertPositionHojoIdCaption, tag);
            });
        }

        /// <summary>挿入位置区分２水準チェック</summary>
        /// <param name="insertPositionKmkId">主科目ID (挿入位置)</param>
        /// <param name="insertPositionHojoId">補助中小科目ID (挿入位置)</param>
        /// <param name="type">出力区分</param>
        /// <param name="throwOnError">例外処理フラグ</param>
        /// <param name="tag">エラータグ</param>
        /// <returns>true : 正常  false : エラー</returns>
        /// <exception cref="TormetoBEException">
        /// 出力区分が"1"(計算)もしくは"2"(固定文字列)の場合、主科目ID(挿入位置)と補助中小科目ID(挿入位置)を両方設定した場合、
        /// 主科目ID(挿入位置)と補助中小科目ID(挿入位置)を両方設定しなかった場合。
        /// </exception>
        public static bool ValidateInsertPositionId(
            int insertPositionKmkId, int insertPositionHojoId, DisplayItemType type, bool throwOnError, object tag)
        {
            // Unlike the layout and order-number checks, every branch here honours throwOnError
            // and returns false instead of throwing when it is false.
            switch (type)
            {
                case DisplayItemType.ChangeName:
                    // A rename refers to an existing row, so both anchors must stay 0. For
                    // example, Kmk 0 with Hojo 3 fails.
                    if (0 != insertPositionKmkId ||
                        0 != insertPositionHojoId)
                    {
                        if (throwOnError) throw new TormetoBEException(MasterName, "名称変更の主科目ID（挿入位置）もしくは補助中小科目ID（挿入位置）に値を設定することはできません。", tag);
                        else return false;
                    }
                    return true;
                case DisplayItemType.HeadLine:
                    // Fixed text needs exactly one anchor. Kmk 12 with Hojo 0 passes; 12 with 7
                    // fails here; 0 with 0 fails at the next test.
                    if (0 != insertPositionKmkId && 0 != insertPositionHojoId)
                    {
                        if (throwOnError) throw new TormetoBEException(MasterName, "固定文字列の主科目ID（挿入位置）と補助中小科目ID（挿入位置）の両方に値を設定することはできません。", tag);
                        else return false;
                    }
                    if (0 == insertPositionKmkId && 0 == insertPositionHojoId)
                    {
                        if (throwOnError) throw new TormetoBEException(MasterName, "固定文字列の主科目ID（挿入位置）と補助中小科目ID（挿入位置）のどちらかに値を設定する必要があります。", tag);
                        else return false;
                    }
                    break;
            }

            // Reached when a ChangeName or HeadLine row is valid, and for any type not listed.
            return true;
        }

        /// <summary>項目名２水準チェック</summary>
        /// <param name="itemName">項目名</param>
        /// <param name="throwOnError">例外処理フラグ</param>
        /// <param name="tag">エラータグ</param>
        /// <returns>true : 正常  false : エラー</returns>
        /// <exception cref="TormetoBEException">
        /// 項目名が入力されていない場合、もしくは項目名が上限文字数を超える場合。
        /// </exception>
        public static bool ValidateItemName(string itemName, bool throwOnError, object tag)
        {
            //２水準チェック
            return ValidateItemHelper(throwOnError, () =>
            {
                // The setter has already turned null into empty and removed trailing white space,
                // so the length compared with ItemNameLength (40) is the trimmed length.
                EntityValidator.CheckNull(itemName, ItemNameCaption, tag);
                EntityValidator.CheckLength(itemName, ItemNameLength, ItemNameCaption, tag);
            });
        }

        /// <summary>更新日付時間の２水準チェック</summary>
        /// <param name="updateTime">更新日付時間</param>
        /// <param name="throwOnError">例外処理フラグ</param>
        /// <param name="tag">エラータグ</param>
        /// <returns>true : 正常  false : エラー</returns>
        /// <exception cref="TormetoBEException">
        /// 更新日付時間が入力されていない場合。
        /// </exception>
        public static bool ValidateUpdateTime(DateTime updateTime, bool throwOnError, object tag)
        {
            //２水準チェック
            return ValidateItemHelper(throwOnError, () =>
            {
                // The only rule for the update time is CheckNull on the value passed in.
                EntityValidator.CheckNull(updateTime, UpdateTimeCaption, tag);
            });
        }

        /// <summary>３水準チェック</summary>
        /// <returns>true : 正常  false : エラー</returns>
        public bool Validate()
        {
            // Messages from every failed check collect here so that one Validate call reports them
            // all.
            System.Text.StringBuilder invalidMessage = new System.Text.StringBuilder();

            // Reset so that GetInvalidMessage never shows text left from an earlier run.
            m_InvalidMessage = string.Empty;

            //３水準チェック
            try
            {
                // Each check is wrapped in its own try so that a failure does not skip the rest,
                // and the field's value serves as the tag.
                ValidateId(this.Id, true, this.Id);
            }
            catch (TormetoBEException e)
            {
                invalidMessage.AppendLine(e.Message);
            }

            try
            {
                ValidateTrialBalanceHeaderId(this.TrialBalanceHeaderId, true, this.TrialBalanceHeaderId);
            }
            catch (TormetoBEException e)
            {
                invalidMessage.AppendLine(e.Message);
            }

            try
            {
                // This uses the current DisplayItemType, so its result changes if DisplayItemType
                // is changed later.
                ValidateTrialBalanceLayoutId(this.TrialBalanceLayoutId, this.DisplayItemType, true, this.TrialBalanceLayoutId);
            }
            catch (TormetoBEException e)
            {
                invalidMessage.AppendLine(e.Message);
            }

            try
            {
                ValidateItemName(this.ItemName, true, this.ItemName);
            }
            catch (TormetoBEException e)
            {
                invalidMessage.AppendLine(e.Message);
            }

            try
            {
                // The type is checked after the layout check that depends on it. An invalid type
                // still lets that check run, and types the switches do not list pass there.
                ValidateDisplayItemType(this.DisplayItemType, true, this.DisplayItemType);
            }
            catch (TormetoBEException e)
            {
                invalidMessage.AppendLine(e.Message);
            }

            try
            {
                // The order-number rule also depends on DisplayItemType, so a rename with order
                // number 3 is reported even if everything else is valid.
                ValidateOrderNumber(this.OrderNumber, this.DisplayItemType, true, this.OrderNumber);
            }
            catch (TormetoBEException e)
            {
                invalidMessage.AppendLine(e.Message);
            }

            try
            {
                ValidatePaperType(this.NpcPaperType, true, this.NpcPaperType);
            }
            catch (TormetoBEException e)
            {
                invalidMessage.AppendLine(e.Message);
            }

            try
            {
                ValidateInsertPositionKmkId(this.InsertPositionKmkId, true, this.InsertPositionKmkId);
            }
            catch (TormetoBEException e)
            {
                invalidMessage.AppendLine(e.Message);
            }

            try
            {
                ValidateInsertPositionHojoId(this.InsertPositionHojoId, true, this.InsertPositionHojoId);
            }
            catch (TormetoBEException e)
            {
                invalidMessage.AppendLine(e.Message);
            }

            try
            {
                // The tag is InsertPositionHojoId, even though the rule covers both anchor IDs.
                ValidateInsertPositionId( this.InsertPositionKmkId, this.InsertPositionHojoId, this.DisplayItemType, true, this.InsertPositionHojoId);
            }
            catch (TormetoBEException e)
            {
                invalidMessage.AppendLine(e.Message);
            }

            try
            {
                ValidateUpdateTime(this.UpdateTime, true, this.UpdateTime);
            }
            catch (TormetoBEException e)
            {
                invalidMessage.AppendLine(e.Message);
            }

            // Any text here marks the entity invalid and is kept for GetInvalidMessage, one line
            // for each failed check.
            if (0 < invalidMessage.Length)
            {
                m_InvalidMessage = invalidMessage.ToString();
                return false;
            }


            // On success m_InvalidMessage stays empty from the reset above.
            return true;
        }
        #endregion

        #region アクセサ
        /// <summary>
        /// 試算表レイアウトID
        /// </summary>
        public int LayoutId
        {
            // A read-only view of TrialBalanceLayoutId. There is no setter, so values are assigned
            // through TrialBalanceLayoutId.
            get { return this.TrialBalanceLayoutId; }
        }

        /// <summary>
        /// ID
        /// </summary>
        [ToStringParameter]
        public int Id
        {
            get { return this.m_Id; }
            set { this.m_Id = value; }
        }
        /// <summary>
        /// 試算表ヘッダーID
        /// </summary>
        [ToStringParameter]
        public int TrialBalanceHeaderId
        {
            get { return this.m_TrialBalanceHeaderId; }
            set { this.m_TrialBalanceHeaderId = value; }
        }
        /// <summary>
        /// 試算表レイアウトID
        /// </summary>
        [ToStringParameter]
        public int TrialBalanceLayoutId
        {
            get { return this.m_TrialBalanceLayoutId; }
            set { this.m_TrialBalanceLayoutId = value; }
        }
        /// <summary>
        /// 出力順位
        /// </summary>
        public int OrderNumber
        {
            get { return this.m_OrderNumber; }
            set { this.m_OrderNumber = value; }
        }
        /// <summary>
        /// 帳票区分
        /// </summary>
        [ToStringParameter]
        public NpcPaperType NpcPaperType
        {
            get { return this.m_PaperType; }
            set { this.m_PaperType = value; }
        }
        /// <summary>
        /// 出力区分
        /// </summary>
        [ToStringParameter]
        public DisplayItemType DisplayItemType
        {
            get { return this.m_DisplayItemType; }
            set { this.m_DisplayItemType = value; }
        }
        /// <summary>
        /// 項目名
        /// </summary>
        [ToStringParameter]
        public string ItemName
        {
            get { return this.m_ItemName; }
            // null becomes empty, and TrimEnd with an empty array strips trailing white space. For
            // example, "Total  " is stored as "Total".
            set { this.m_ItemName = (value ?? string.Empty).TrimEnd( Array.Empty<char>() ); }
        }
        /// <summary>
        /// 主科目ID (挿入位置)
        /// </summary>
        [ToStringParameter]
        public int InsertPositionKmkId
        {
            get { return this.m_InsertPositionKmkId; }
            set { this.m_InsertPositionKmkId = value; }
        }
        /// <summary>
        /// 補助中小科目ID (挿入位置)
        /// </summary>
        [ToStringParameter]
        public int InsertPositionHojoId
        {
            get { return this.m_InsertPositionHojoId; }
            set { this.m_InsertPositionHojoId = value; }
        }
        /// <summary>
        /// 更新日付時間
        /// </summary>
        public DateTime UpdateTime
        {
            get { return this.m_UpdateTime; }
            set { this.m_UpdateTime = value; }
        }
        #endregion

        #region コンストラクタ
        #endregion

        #region ユーティリティメソッド
        /// <summary>無効メッセージを取得する</summary>
        public string GetInvalidMessage()
        {
            // Returns the text from the most recent Validate: empty before any call or after a
            // pass.
            return m_InvalidMessage;
        }

        /// <summary>情報をコピーする</summary>
        /// <param name="obj">複写先</param>
        public void CopyTo(BETrialBalanceEdit obj)
        {
            // The cast selects the base class overload, where all the copying is done.
            base.CopyTo((BusinessEntityBase)obj);
        }

        /// <summary>インスタンスの複製を行う</summary>
        /// <returns>インスタンスを複製した結果を返す</returns>
        new public BETrialBalanceEdit Clone()
        {
            // new hides the base Clone and returns the derived type. The cast throws
            // InvalidCastException if base.Clone yields another type.
            return (BETrialBalanceEdit)base.Clone();
        }

        /// <summary>マスタの表示名の取得</summary>
        public string DisplayEntity
        {
            get
            {
                // Always yields just MasterName; the builder adds nothing else.
                System.Text.StringBuilder displayName = new System.Text.StringBuilder();

                displayName.Append(MasterName);

                return displayName.ToString();
            }
        }
        #endregion
    }
}
