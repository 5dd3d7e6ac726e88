/*
 * Holds one financial-statement edit entry (決算書編集情報) as a serializable entity and checks it
 * against rules that depend on its 出力区分. Each column has a plain property; only ItemName's setter
 * changes the value it is given. Each static Validate* method checks one value, and three of them
 * also take the DisplayItemType, because layout ID, output order and insert position must be set
 * or left at 0 depending on that type. Each reports a failure by exception or by returning false,
 * as chosen by throwOnError. Validate runs all of them on the current instance and stores the
 * collected messages, which GetInvalidMessage returns afterwards.
 */
using System;
using System.Text;
using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// Data class for 決算書編集情報.
    /// </summary>
    [Serializable()]
    public class BEFinancialStatementsEdit
        : BusinessEntityBase, ICloneable, IMasterIntId, IEntityUpdateTime
    {

        #region 定数

        /// <summary>物理テーブル名</summary>
        new public const string PhysicalTableName = "FinancialStatementsEdit";

        /// <summary>マスタ名</summary>
        new public const string MasterName = "決算書編集情報";

        #region ID

        /// <summary>ID(項目名称)</summary>
        public const string IdCaption = "ID";

        #endregion ID

        #region 決算書ヘッダーID

        /// <summary>決算書ヘッダーID(項目名称)</summary>
        public const string FinancialStatementsHeaderIdCaption = "決算書ヘッダーID";

        #endregion 決算書ヘッダーID

        #region 決算書レイアウトId

        /// <summary>決算書レイアウトId(項目名称)</summary>
        public const string FinancialStatementsLayoutIdCaption = "決算書レイアウトId";

        #endregion 決算書レイアウトId

        #region 出力順位

        /// <summary>出力順位(項目名称)</summary>
        public const string OrderNumberCaption = "出力順位";

        #endregion 出力順位

        #region 帳票区分

        /// <summary>帳票区分(項目名称)</summary>
        public const string PaperTypeCaption = "帳票区分";

        #endregion 帳票区分

        #region 出力区分

        /// <summary>出力区分(項目名称)</summary>
        public const string DisplayItemTypeCaption = "出力区分";

        #endregion 出力区分

        #region 項目名

        /// <summary>項目名(項目名称)</summary>
        public const string ItemNameCaption = "項目名";

        /// <summary>
        /// 項目名(文字列長)
        /// </summary>
        public const int ItemNameLength = 42;

        #endregion 項目名

        #region 主科目ID (挿入位置)

        /// <summary>主科目ID (挿入位置)(項目名称)</summary>
        public const string InsertPositionKmkIdCaption = "主科目ID (挿入位置)";

        #endregion 主科目ID (挿入位置)

        #region 補助中小科目ID (挿入位置)
        /// <summary>補助中小科目ID (挿入位置)(項目名称)</summary>
        public const string InsertPositionHojoIdCaption = "補助中小科目ID (挿入位置)";

        #endregion 補助中小科目ID (挿入位置)

        #region 更新日付時間

        /// <summary>更新日付時間(項目名称)</summary>
        public const string UpdateTimeCaption = "更新日付時間";

        #endregion 更新日付時間

        #endregion 定数

        #region インスタンス変数

        /// <summary>不正な項目の説明</summary>
        private string m_InvalidMessage = string.Empty;

        #region ID

        /// <summary>ID</summary>
        private global::System.Int32 m_Id;

        #endregion ID

        #region 決算書ヘッダーID

        /// <summary>決算書ヘッダーID</summary>
        private global::System.Int32 m_FinancialStatementsHeaderId;

        #endregion 決算書ヘッダーID

        #region 決算書レイアウトId

        /// <summary>決算書レイアウトId</summary>
        private global::System.Int32 m_FinancialStatementsLayoutId;

        #endregion 決算書レイアウトId

        #region 出力順位

        /// <summary>出力順位</summary>
        private global::System.Int32 m_OrderNumber;

        #endregion 出力順位

        #region 帳票区分

        /// <summary>帳票区分</summary>
        private global::TORMETO.Acc.BusinessEntity.NpcPaperType m_PaperType;

        #endregion 帳票区分

        #region 出力区分

        /// <summary>出力区分</summary>
        private global::TORMETO.Acc.BusinessEntity.DisplayItemType m_DisplayItemType = DisplayItemType.ChangeName;

        #endregion 出力区分

        #region 項目名

        /// <summary>項目名</summary>
        private global::System.String m_ItemName = string.Empty;

        #endregion 項目名

        #region 主科目ID (挿入位置)

        /// <summary>主科目ID (挿入位置)</summary>
        private global::System.Int32 m_InsertPositionKmkId;

        #endregion 主科目ID (挿入位置)

        #region 補助中小科目ID (挿入位置)

        /// <summary>補助中小科目ID (挿入位置)</summary>
        private global::System.Int32 m_InsertPositionHojoId;

        #endregion 補助中小科目ID (挿入位置)

        #region 更新日付時間

        /// <summary>更新日付時間</summary>
        private global::System.DateTime m_UpdateTime;

        #endregion 更新日付時間

        #endregion インスタンス変数

        #region プロパティ

        #region ID

        /// <summary>
        /// ID(取得/設定)
        /// </summary>
        [ToStringParameterAttribute()]
        public global::System.Int32 Id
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

        #endregion

        #region 決算書ヘッダーID

        /// <summary>
        /// 決算書ヘッダーID(取得/設定)
        /// </summary>
        [ToStringParameterAttribute()]
        public global::System.Int32 FinancialStatementsHeaderId
        {
            get
            {
                return m_FinancialStatementsHeaderId;
            }
            set
            {
                m_FinancialStatementsHeaderId = value;
            }
        }

        #endregion

        #region 決算書レイアウトId

        /// <summary>
        /// 決算書レイアウトId(取得/設定)
        /// </summary>
        [ToStringParameterAttribute()]
        public global::System.Int32 FinancialStatementsLayoutId
        {
            get
            {
                return m_FinancialStatementsLayoutId;
            }
            set
            {
                m_FinancialStatementsLayoutId = value;
            }
        }

        #endregion

        #region 出力順位

        /// <summary>
        /// 出力順位(取得/設定)
        /// </summary>
        public global::System.Int32 OrderNumber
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

        #endregion

        #region 帳票区分

        /// <summary>
        /// 帳票区分(取得/設定)
        /// </summary>
        [ToStringParameterAttribute()]
        public global::TORMETO.Acc.BusinessEntity.NpcPaperType NpcPaperType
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

        #endregion

        #region 出力区分

        /// <summary>
        /// 出力区分(取得/設定)
        /// </summary>
        [ToStringParameterAttribute()]
        public global::TORMETO.Acc.BusinessEntity.DisplayItemType DisplayItemType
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

        #endregion

        #region 項目名

        /// <summary>
        /// 項目名(取得/設定)
        /// </summary>
        [ToStringParameterAttribute()]
        public global::System.String ItemName
        {
            get
            {
                return m_ItemName;
            }
            set
            {
                // A null value is stored as an empty string, and trailing whitespace is removed,
                // so "売上高  " is stored as "売上高". Because of this, ItemName never returns null, and
                // the length check in ValidateItemName applies to the trimmed text.
                m_ItemName = (value ?? string.Empty).TrimEnd();
            }
        }

        #endregion

        #region 主科目ID (挿入位置)

        /// <summary>
        /// 主科目ID (挿入位置)(取得/設定)
        /// </summary>
        [ToStringParameterAttribute()]
        public global::System.Int32 InsertPositionKmkId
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

        #endregion

        #region 補助中小科目ID (挿入位置)

        /// <summary>
        /// 補助中小科目ID (挿入位置)(取得/設定)
        /// </summary>
        [ToStringParameterAttribute()]
        public global::System.Int32 InsertPositionHojoId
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

        #endregion

        #region 更新日付時間

        /// <summary>
        /// 更新日付時間(取得/設定)
        /// </summary>
        public global::System.DateTime UpdateTime
        {
            get
            {
                return m_UpdateTime;
            }
            set
            {
                m_UpdateTime = value;
            }
        }

        #endregion

        #endregion プロパティ

        #region メソッド

        #region 妥当性検証

        /// <summary>
        /// Validates instance.
        /// </summary>
        /// <returns>true:成功 false:失敗</returns>
        public bool Validate()
        {
            // Collects one line per failed check, so a single call reports every broken rule
            // instead of stopping at the first.
            StringBuilder message = new StringBuilder();

            // Cleared before any check runs, so an error text from an earlier failed call does not
            // survive a later successful one.
            m_InvalidMessage = string.Empty;

            // ID
            try { ValidateId(this.Id, true, this.Id); } catch (TormetoBEException e) { message.AppendLine(e.Message); }

            // 決算書ヘッダーID
            try { ValidateFinancialStatementsHeaderId(this.FinancialStatementsHeaderId, true, this.FinancialStatementsHeaderId); } catch (TormetoBEException e) { message.AppendLine(e.Message); }

            // 決算書レイアウトId
            try { ValidateFinancialStatementsLayoutId(this.FinancialStatementsLayoutId, this.DisplayItemType, true, this.FinancialStatementsLayoutId); } catch (TormetoBEException e) { message.AppendLine(e.Message); }

            // 出力順位
            try { ValidateOrderNumber(this.OrderNumber, this.DisplayItemType, true, this.OrderNumber); } catch (TormetoBEException e) { message.AppendLine(e.Message); }

            // 帳票区分
            try { ValidatePaperType(this.NpcPaperType, true, this.NpcPaperType); } catch (TormetoBEException e) { message.AppendLine(e.Message); }

            // 出力区分
            try { ValidateDisplayItemType(this.DisplayItemType, true, this.DisplayItemType); } catch (TormetoBEException e) { message.AppendLine(e.Message); }

            // 項目名
            try { ValidateItemName(this.ItemName, true, this.ItemName); } catch (TormetoBEException e) { message.AppendLine(e.Message); }

            // 主科目ID (挿入位置)
            try { ValidateInsertPositionKmkId(this.InsertPositionKmkId, true, this.InsertPositionKmkId); } catch (TormetoBEException e) { message.AppendLine(e.Message); }

            // 補助中小科目ID (挿入位置)
            try { ValidateInsertPositionHojoId(this.InsertPositionHojoId, true, this.InsertPositionHojoId); } catch (TormetoBEException e) { message.AppendLine(e.Message); }

            // 主科目ID (挿入位置)+補助中小科目ID (挿入位置)
            try { ValidateInsertPositionId(this.InsertPositionKmkId, this.InsertPositionHojoId, this.DisplayItemType, true, null); } catch (TormetoBEException e) { message.AppendLine(e.Message); }

            // 更新日付時間
            try { ValidateUpdateTime(this.UpdateTime, true, this.UpdateTime); } catch (TormetoBEException e) { message.AppendLine(e.Message); }

            // Every check is called with throwOnError true and sits in its own try block, so each
            // failure adds a line here and the following checks still run. Only TormetoBEException
            // is caught; any other exception type leaves Validate. For example, a ChangeName entry
            // with OrderNumber 3 and InsertPositionKmkId 5 adds two lines and returns false.
            if (0 < message.Length)
            {
                // The stored text is joined with AppendLine, so it ends with a line break after
                // the last message.
                m_InvalidMessage = message.ToString();
                return false;
            }
            // No check appended a message, and m_InvalidMessage stays empty from the reset above.
            return true;
        }

        /// <summary>
        /// 不正な項目の説明を取得する
        /// </summary>
        /// <returns>Validateで発生したエラーの説明（改行で連携）を返す</returns>
        public string GetInvalidMessage()
        {
            // Returns the text stored by the most recent Validate call. It is empty before
            // Validate is first called and after any call that passed.
            return m_InvalidMessage;
        }

        #endregion 妥当性検証

        #region IClone

        /// <summary>
        /// オブジェクト内容をコピー
        /// </summary>
        /// <param name="obj">BEFinancialStatementsEdit</param>
        public void CopyTo(BEFinancialStatementsEdit obj)
        {
            // All copying is done by the base class; this override adds no handling for the fields
            // declared here.
            base.CopyTo(obj);
        }

        /// <summary>
        /// オブジェクト内容を複製
        /// </summary>
        /// <returns>生成したオブジェクト</returns>
        public new BEFinancialStatementsEdit Clone()
        {
            // The cast assumes base.Clone returns an instance of this class; if it returns another
            // type, the cast throws InvalidCastException.
            return (BEFinancialStatementsEdit)base.Clone();
        }

        #endregion IClone

        #region IMasterEntity

        /// <summary>
        /// エンティティを一意に表わす名前
        /// </summary>
        public string DisplayEntity
        {
            get
            {
                // The result depends on no instance field, so every entry of this class gets the
                // same name, MasterName.
                StringBuilder builder = new StringBuilder();
                builder.Append(MasterName);
                return builder.ToString();
            }
        }

        #endregion IMasterEntity

        #region ID

        /// <summary>
        /// ID(存在チェック)
        /// </summary>
        /// <param name="id">検証する値</param>
        /// <param name="throwOnError">呼び出し側で処理可能な場合__true
        /// Exceptionは呼び出し側へスローされる
        /// 呼び出し側で処理ができない場合__false
        /// 例外エラー等はシステム上で処理する</param>
        /// <param name="tag">エラーテキストへ付加するタグ</param>
        /// <exception cref="global::TORMETO.BaseFramework.TormetoBEException">
        /// TORMETO.BaseFramework.TormetoBEExceptionエラー
        /// throwOnErrorがtrueの場合
        /// </exception>
        /// <returns>bool型
        /// true:成功
        /// false:失敗
        /// </returns>
        public static bool ValidateId(int id, bool throwOnError, object tag)
        {
            // The two checks are passed as a lambda to ValidateItemHelper together with
            // throwOnError; the same pattern is used by most validators below. The caption and tag
            // go into the error text.
            return ValidateItemHelper(throwOnError, () =>
			{
				EntityValidator.CheckNull(id, IdCaption, tag);
				// Uses bound 0. ValidateFinancialStatementsLayoutId and ValidateOrderNumber use
				// bound 1 for their required case instead.
				EntityValidator.CheckGreater(id, 0, IdCaption, tag);
			});
        }

        #endregion ID

        #region 決算書ヘッダーID

        /// <summary>
        /// 決算書ヘッダーID(存在チェック)
        /// </summary>
        /// <param name="financialStatementsHeaderId">検証する値</param>
        /// <param name="throwOnError">呼び出し側で処理可能な場合__true
        /// Exceptionは呼び出し側へスローされる
        /// 呼び出し側で処理ができない場合__false
        /// 例外エラー等はシステム上で処理する</param>
        /// <param name="tag">エラーテキストへ付加するタグ</param>
        /// <exception cref="global::TORMETO.BaseFramework.TormetoBEException">
        /// TORMETO.BaseFramework.TormetoBEExceptionエラー
        /// throwOnErrorがtrueの場合
        /// </exception>
        /// <returns>bool型
        /// true:成功
        /// false:失敗
        /// </returns>
        public static bool ValidateFinancialStatementsHeaderId(int financialStatementsHeaderId, bool throwOnError, object tag)
        {
            // Same two checks and bound as ValidateId, applied to the header ID with its own
            // caption.
            return ValidateItemHelper(throwOnError, () =>
			{
				EntityValidator.CheckNull(financialStatementsHeaderId, FinancialStatementsHeaderIdCaption, tag);
				EntityValidator.CheckGreater(financialStatementsHeaderId, 0, FinancialStatementsHeaderIdCaption, tag);
			});
        }

        #endregion 決算書ヘッダーID

        #region 決算書レイアウトId

        /// <summary>
        /// 決算書レイアウトId(存在チェック)
        /// </summary>
        /// <param name="financialStatementsLayoutId">検証する値</param>
        /// <param name="type">出力区分(変更したい場合 1:HeadLine)</param>
        /// <param name="throwOnError">呼び出し側で処理可能な場合__true
        /// Exceptionは呼び出し側へスローされる
        /// 呼び出し側で処理ができない場合__false
        /// 例外エラー等はシステム上で処理する</param>
        /// <param name="tag">エラーテキストへ付加するタグ</param>
        /// <exception cref="global::TORMETO.BaseFramework.TormetoBEException">
        /// TORMETO.BaseFramework.TormetoBEExceptionエラー
        /// throwOnErrorがtrueの場合
        /// </exception>
        /// <returns>bool型
        /// true:成功
        /// false:失敗
        /// </returns>
        public static bool ValidateFinancialStatementsLayoutId(int financialStatementsLayoutId, DisplayItemType type, bool throwOnError, object tag)
        {
            // Which rule applies depends on the output type. The type itself is checked separately
            // by ValidateDisplayItemType, which Validate also runs.
            switch (type)
            {
                // A name-change entry must carry a layout ID; the check uses bound 1.
                case DisplayItemType.ChangeName:
                    return ValidateItemHelper(throwOnError, () =>
					{
						EntityValidator.CheckGreater(financialStatementsLayoutId, 1, FinancialStatementsLayoutIdCaption, tag);
					});
                // A fixed-string entry must leave the layout ID at 0; any other value, for example
                // 7, fails with the message below.
                case DisplayItemType.HeadLine:
                    if (financialStatementsLayoutId != 0)
	                {
		                // This branch does not go through ValidateItemHelper, so throwOnError is
		                // handled here: with true it throws TormetoBEException carrying MasterName
		                // and the tag, otherwise it returns false.
		                if (throwOnError)
		                {
		                    throw new TormetoBEException(MasterName,
		                	    "固定文字列の決算書レイアウトIDに値を設定することはできません。",
		                	    tag);
		                }
		                return false;
	                }
                   return true;
                // Any other output type passes here. Validate still fails for it, because
                // ValidateDisplayItemType rejects every value except ChangeName and HeadLine.
                default:
                    return true;
            }
        }

        #endregion 決算書レイアウトId

        #region 出力順位

        /// <summary>
        /// 出力順位(存在チェック)
        /// </summary>
        /// <param name="orderNumber">検証する値</param>
        /// <param name="type">出力区分(変更したい場合 1:HeadLine)</param>
        /// <param name="throwOnError">呼び出し側で処理可能な場合__true
        /// Exceptionは呼び出し側へスローされる
        /// 呼び出し側で処理ができない場合__false
        /// 例外エラー等はシステム上で処理する</param>
        /// <param name="tag">エラーテキストへ付加するタグ</param>
        /// <exception cref="global::TORMETO.BaseFramework.TormetoBEException">
        /// TORMETO.BaseFramework.TormetoBEExceptionエラー
        /// throwOnErrorがtrueの場合
        /// </exception>
        /// <returns>bool型
        /// true:成功
        /// false:失敗
        /// </returns>
        public static bool ValidateOrderNumber(int orderNumber, DisplayItemType type, bool throwOnError, object tag)
        {
            // This is the reverse of the layout-ID rule. A name-change entry needs a layout ID and
            // no order, and a fixed-string entry needs an order and no layout ID.
            switch (type)
            {
                case DisplayItemType.ChangeName:
                    // The field starts at 0, so a new ChangeName entry passes unless OrderNumber
                    // was set. Setting it to 2, for example, fails here.
                    if (orderNumber != 0)
	                {
		                // The exception is thrown directly here, with the same throw-or-false
		                // choice as in ValidateFinancialStatementsLayoutId.
		                if (throwOnError)
		                {
		                    throw new TormetoBEException(MasterName,
		                	    "名称変更の出力順位に値を設定することはできません。",
		                	    tag);
		                }
		                return false;
	                }
                   return true;
                case DisplayItemType.HeadLine:
                    return ValidateItemHelper(throwOnError, () =>
					{
						// A fixed-string entry must carry an output order, checked with bound 1
						// like the name-change layout ID.
						EntityValidator.CheckGreater(orderNumber, 1, OrderNumberCaption, tag);
					});
                // Any other type passes, for the same reason as in
                // ValidateFinancialStatementsLayoutId: ValidateDisplayItemType rejects it
                // separately.
                default:
                    return true;
            }
        }

        #endregion 出力順位

        #region 帳票区分

        /// <summary>
        /// 帳票区分(存在チェック)
        /// </summary>
        /// <param name="paperType">検証する値</param>
        /// <param name="throwOnError">呼び出し側で処理可能な場合__true
        /// Exceptionは呼び出し側へスローされる
        /// 呼び出し側で処理ができない場合__false
        /// 例外エラー等はシステム上で処理する</param>
        /// <param name="tag">エラーテキストへ付加するタグ</param>
        /// <exception cref="global::TORMETO.BaseFramework.TormetoBEException">
        /// TORMETO.BaseFramework.TormetoBEExceptionエラー
        /// throwOnErrorがtrueの場合
        /// </exception>
        /// <returns>bool型
        /// true:成功
        /// false:失敗
        /// </returns>
        public static bool ValidatePaperType(NpcPaperType paperType, bool throwOnError, object tag)
        {
            // First checks the value with CheckNull, then checks that it is a value of the
            // NpcPaperType enum.
            return ValidateItemHelper(throwOnError, () =>
			{
				EntityValidator.CheckNull(paperType, PaperTypeCaption, tag);
				EntityValidator.CheckEnum(paperType, typeof(NpcPaperType), PaperTypeCaption, tag);
			});
        }

        #endregion 帳票区分

        #region 出力区分

        /// <summary>
        /// 出力区分(存在チェック)
        /// </summary>
        /// <param name="displayItemType">検証する値</param>
        /// <param name="throwOnError">呼び出し側で処理可能な場合__true
        /// Exceptionは呼び出し側へスローされる
        /// 呼び出し側で処理ができない場合__false
        /// 例外エラー等はシステム上で処理する</param>
        /// <param name="tag">エラーテキストへ付加するタグ</param>
        /// <exception cref="global::TORMETO.BaseFramework.TormetoBEException">
        /// TORMETO.BaseFramework.TormetoBEExceptionエラー
        /// throwOnErrorがtrueの場合
        /// </exception>
        /// <returns>bool型
        /// true:成功
        /// false:失敗
        /// </returns>
        public static bool ValidateDisplayItemType(DisplayItemType displayItemType, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
			{
                // CheckEnum runs before the narrower test below, so a value outside the enum is
                // reported through CheckEnum's error.
                EntityValidator.CheckEnum(displayItemType, typeof(DisplayItemType), DisplayItemTypeCaption, tag);

                // Even a value that passes CheckEnum is rejected unless it is ChangeName or
                // HeadLine. The other validators in this class only define rules for these two
                // types.
                if (displayItemType != DisplayItemType.ChangeName &&
                    displayItemType != DisplayItemType.HeadLine)
                {
                    // The exception type here is TormetoBEEnumException, with the caption as first
                    // argument. The other directly thrown errors in this class use
                    // TormetoBEException with MasterName.
                    throw new TormetoBEEnumException(
                        DisplayItemTypeCaption,
                        string.Format("{0}に設定可能な値ではありません。", DisplayItemTypeCaption),
                        tag);
                }
            });
        }

        #endregion 出力区分

        #region 項目名

        /// <summary>
        /// 項目名(存在チェック)
        /// </summary>
        /// <param name="itemName">検証する値</param>
        /// <param name="throwOnError">呼び出し側で処理可能な場合__true
        /// Exceptionは呼び出し側へスローされる
        /// 呼び出し側で処理ができない場合__false
        /// 例外エラー等はシステム上で処理する</param>
        /// <param name="tag">エラーテキストへ付加するタグ</param>
        /// <exception cref="global::TORMETO.BaseFramework.TormetoBEException">
        /// TORMETO.BaseFramework.TormetoBEExceptionエラー
        /// throwOnErrorがtrueの場合
        /// </exception>
        /// <returns>bool型
        /// true:成功
        /// false:失敗
        /// </returns>
        public static bool ValidateItemName(string itemName, bool throwOnError, object tag)
        {
            // When reached through the ItemName property, itemName is never null and is already
            // trimmed. Other callers may pass any string.
            return ValidateItemHelper(throwOnError, () =>
			{
				EntityValidator.CheckNull(itemName, ItemNameCaption, tag);
				// The limit is ItemNameLength, 42. Through the property, a 45-character value
				// whose last 3 characters are spaces is stored as 42 characters before this check
				// sees it.
				EntityValidator.CheckLength(itemName, ItemNameLength, ItemNameCaption, tag);
			});
        }

        #endregion 項目名

        #region 主科目ID (挿入位置)

        /// <summary>
        /// 主科目ID (挿入位置)(存在チェック)
        /// </summary>
        /// <param name="insertPositionKmkId">検証する値</param>
        /// <param name="throwOnError">呼び出し側で処理可能な場合__true
        /// Exceptionは呼び出し側へスローされる
        /// 呼び出し側で処理ができない場合__false
        /// 例外エラー等はシステム上で処理する</param>
        /// <param name="tag">エラーテキストへ付加するタグ</param>
        /// <exception cref="global::TORMETO.BaseFramework.TormetoBEException">
        /// TORMETO.BaseFramework.TormetoBEExceptionエラー
        /// throwOnErrorがtrueの場合
        /// </exception>
        /// <returns>bool型
        /// true:成功
        /// false:失敗
        /// </returns>
        public static bool ValidateInsertPositionKmkId(int insertPositionKmkId, bool throwOnError, object tag)
        {
            // This checks only the single value. Whether it may be non-zero depends on the output
            // type and the other ID, which ValidateInsertPositionId checks.
            return ValidateItemHelper(throwOnError, () =>
			{
				EntityValidator.CheckNull(insertPositionKmkId, InsertPositionKmkIdCaption, tag);
				EntityValidator.CheckGreater(insertPositionKmkId, 0, InsertPositionKmkIdCaption, tag);
			});
        }

        #endregion 主科目ID (挿入位置)

        #region 補助中小科目ID (挿入位置)
        /// <summary>
        /// 補助中小科目ID (挿入位置)(存在チェック)
        /// </summary>
        /// <param name="insertPositionHojoId">検証する値</param>
        /// <param name="throwOnError">呼び出し側で処理可能な場合__true
        /// Exceptionは呼び出し側へスローされる
        /// 呼び出し側で処理ができない場合__false
        /// 例外エラー等はシステム上で処理する</param>
        /// <param name="tag">エラーテキストへ付加するタグ</param>
        /// <exception cref="global::TORMETO.BaseFramework.TormetoBEException">
        /// TORMETO.BaseFramework.TormetoBEExceptionエラー
        /// throwOnErrorがtrueの場合
        /// </exception>
        /// <returns>bool型
        /// true:成功
        /// false:失敗
        /// </returns>
        public static bool ValidateInsertPositionHojoId(int insertPositionHojoId, bool throwOnError, object tag)
        {
            // As with the main-account ID, this checks only the single value; the rule for the
            // pair is in ValidateInsertPositionId.
            return ValidateItemHelper(throwOnError, () =>
			{
				EntityValidator.CheckNull(insertPositionHojoId, InsertPositionHojoIdCaption, tag);
				EntityValidator.CheckGreater(insertPositionHojoId, 0, InsertPositionHojoIdCaption, tag);
			});
        }

        #endregion 補助中小科目ID (挿入位置)

        #region 主科目ID (挿入位置)+補助中小科目ID (挿入位置)
        /// <summary>
        /// 主科目ID (挿入位置)+補助中小科目ID (挿入位置)(存在チェック)
        /// 理由1:主科目ID
        /// 補助中小科目IDの両方に値が設定
        /// 理由2:主科目ID
        /// 補助中小科目IDの両方に値が未設定
        /// </summary>
        /// <param name="insertPositionKmkId">検証する挿入位置の主科目IDの値</param>
        /// <param name="insertPositionHojoId">検証する挿入位置の補助中小科目ID</param>
        /// <param name="throwOnError">呼び出し側で処理可能な場合__true
        /// Exceptionは呼び出し側へスローされる
        /// 呼び出し側で処理ができない場合__false
        /// 例外エラー等はシステム上で処理する</param>
        /// <param name="type">出力区分(変更したい場合 1:HeadLine)</param>
        /// <param name="tag">エラーテキストへ付加するタグ</param>
        /// <exception cref="global::TORMETO.BaseFramework.TormetoBEException">
        /// 理由1:主科目ID
        /// 補助中小科目IDの両方に値が設定
        /// 理由2:主科目ID
        /// 補助中小科目IDの両方に値が未設定
        /// </exception>
        /// <returns>bool型
        /// true:成功
        /// false:失敗
        /// </returns>
        public static bool ValidateInsertPositionId(
            int insertPositionKmkId, int insertPositionHojoId, DisplayItemType type, bool throwOnError, Object tag)
        {
            // Both insert-position IDs are judged together, because for a fixed-string entry
            // exactly one of them must be set.
            switch (type)
            {
                case DisplayItemType.ChangeName:
                    // For a name change, both IDs must stay 0. For example, (0, 0) passes, but (3,
                    // 0) or (0, 4) fails.
                    if ((insertPositionKmkId != 0) || (insertPositionHojoId != 0))
                    {
                        if (throwOnError)
                        {
                            throw new TormetoBEException(MasterName,
                                "名称変更の主科目ID（挿入位置）もしくは補助中小科目ID（挿入位置）に値を設定することはできません。", tag);
                        }
                        return false;
                    }
                    return true;
                case DisplayItemType.HeadLine:
                    // For a fixed string, at most one of the two may be set, so (5, 7) fails here.
                    if ((insertPositionKmkId != 0) && (insertPositionHojoId != 0))
                    {
                        if (throwOnError)
                        {
                            throw new TormetoBEException(MasterName,
                                "固定文字列の主科目ID（挿入位置）と補助中小科目ID（挿入位置）の両方に値を設定することはできません。", tag);
                        }
                        return false;
                    }
                    // There must also be at least one, so (0, 0) fails here, while (5, 0) or (0,
                    // 7) reaches the true below.
                    if ((insertPositionKmkId == 0) && (insertPositionHojoId == 0))
                    {
                        if (throwOnError)
                        {
                            throw new TormetoBEException(MasterName,
                                "固定文字列の主科目ID（挿入位置）と補助中小科目ID（挿入位置）のどちらかに値を設定する必要があります。", tag);
                        }
                        return false;
                    }
                    return true;
                // Any other type passes, and ValidateDisplayItemType reports it instead. Validate
                // passes null as the tag for this check, because the error concerns two values.
                default:
                    return true;
            }
        }
        #endregion 主科目ID (挿入位置)+補助中小科目ID (挿入位置)

        #region 更新日付時間

        /// <summary>
        /// 更新日付時間(存在チェック)
        /// </summary>
        /// <param name="updateTime">検証する値</param>
        /// <param name="throwOnError">呼び出し側で処理可能な場合__true
        /// Exceptionは呼び出し側へスローされる
        /// 呼び出し側で処理ができない場合__false
        /// 例外エラー等はシステム上で処理する</param>
        /// <param name="tag">エラーテキストへ付加するタグ</param>
        /// <exception cref="global::TORMETO.BaseFramework.TormetoBEException">
        /// TORMETO.BaseFramework.TormetoBEExceptionエラー
        /// throwOnErrorがtrueの場合
        /// </exception>
        /// <returns>bool型
        /// true:成功
        /// false:失敗
        /// </returns>
        public static bool ValidateUpdateTime(DateTime updateTime, bool throwOnError, object tag)
        {
            // The only check is CheckNull, with no range check on the date and time.
            return ValidateItemHelper(throwOnError, () =>
			{
				EntityValidator.CheckNull(updateTime, UpdateTimeCaption, tag);
			});
        }

        #endregion 更新日付時間

        #endregion メソッド
    }
}
