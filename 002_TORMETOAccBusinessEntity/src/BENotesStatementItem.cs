/*
 * Describes one aggregation setting for a notes or supplementary statement: a division within the
 * paper, the kind of condition, an item number, and the IDs MgrId, BuGroupId, BuId, KmkId, HojoId
 * and ShoId plus NotesStatementClassKariIdFlag, on top of the header fields inherited from
 * BENotesStatementBase. Validation follows the base pattern: static per-field checks that can be
 * called alone, and an overriding Validate that first runs the base checks, then every field check
 * here, and gathers each failure message into this class's own m_InvalidMessage for
 * GetInvalidMessage.
 */
using System;
using System.Text;
using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 注記・附属明細の集計設定情報のエンティティ
    /// </summary>
    [Serializable]
    public partial class BENotesStatementItem : BENotesStatementBase
    {
        /// <summary>注記・附属明細の区分設定の仮ID設定フラグ。</summary>
        public const string NotesStatementClassKariIdFlagCaption = @" 注記・附属明細書の区分設定の仮ID設定フラグ";
        /// <summary>
        /// 注記・附属明細の区分設定の仮ID設定フラグ
        /// </summary>
        public bool NotesStatementClassKariIdFlag
        {
            get;
            set;
        }

        /// <summary>物理テーブル名。</summary>
        public const string PhysicalTableName = "NotesStatementItem";
        /// <summary>マスター名。</summary>
        public const string MasterName = @"注記・附属明細書の集計設定";

        /// <summary>帳票内区切り区分 項目名。</summary>
        public const string PaperDivTypeCaption = "帳票内区切り区分";
        /// <summary>
        /// These backing fields start at 0, which each positive-value check below rejects, so every
        /// one of them must be set before Validate can pass.
        /// </summary>
        private int m_PaperDivType;

        /// <summary>集計条件種類 項目名。</summary>
        public const string KindCaption = "集計条件種類";
        /// <summary>
        /// Starts at the enum's zero value; whether that passes ValidateKind depends on
        /// NotesStatementKind defining a member for 0.
        /// </summary>
        private NotesStatementKind m_Kind;

        /// <summary>固有番号 項目名。</summary>
        public const string ItemNumberCaption = "固有番号";
        private int m_ItemNumber;

        /// <summary>会計区分ID 項目名。</summary>
        public const string MgrIdCaption = "会計区分ID";
        /// <summary>
        /// The six IDs are checked independently of one another; nothing in this class checks that
        /// they agree, for example that BuId belongs to BuGroupId.
        /// </summary>
        private int m_MgrId;

        /// <summary>事業グループID 項目名。</summary>
        public const string BuGroupIdCaption = "事業グループID";
        private int m_BuGroupId;

        /// <summary>事業ID 項目名。</summary>
        public const string BuIdCaption = "事業ID";
        private int m_BuId;

        /// <summary>主科目ID 項目名。</summary>
        public const string KmkIdCaption = "主科目ID";
        private int m_KmkId;

        /// <summary>補助/中科目ID 項目名。</summary>
        public const string HojoIdCaption = "補助/中科目ID";
        private int m_HojoId;

        /// <summary>小科目ID 項目名。</summary>
        public const string ShoIdCaption = "小科目ID";
        private int m_ShoId;

        /// <summary>
        /// 帳票内区切り区分
        /// </summary>
        /// <value>注記・附属明細の集計設定情報のエンティティ.帳票内区切り区分</value>
        [ToStringParameter]
        public int PaperDivType
        {
            get
            {
                return m_PaperDivType;
            }
            set
            {
                m_PaperDivType = value;
            }
        }

        /// <summary>
        /// 集計条件種類
        /// </summary>
        /// <value>注記・附属明細の集計設定情報のエンティティ.集計条件種類</value>
        public NotesStatementKind Kind
        {
            get
            {
                return m_Kind;
            }
            set
            {
                m_Kind = value;
            }
        }

        /// <summary>
        /// 固有番号
        /// </summary>
        /// <value>注記・附属明細の集計設定情報のエンティティ.固有番号</value>
        public int ItemNumber
        {
            get
            {
                return m_ItemNumber;
            }
            set
            {
                m_ItemNumber = value;
            }
        }

        /// <summary>
        /// 会計区分ID
        /// </summary>
        /// <value>注記・附属明細の集計設定情報のエンティティ.会計区分ID</value>
        [ToStringParameter]
        public int MgrId
        {
            get
            {
                return m_MgrId;
            }
            set
            {
                m_MgrId = value;
            }
        }

        /// <summary>
        /// 事業グループID
        /// </summary>
        /// <value>注記・附属明細の集計設定情報のエンティティ.事業グループID</value>
        [ToStringParameter]
        public int BuGroupId
        {
            get
            {
                return m_BuGroupId;
            }
            set
            {
                m_BuGroupId = value;
            }
        }

        /// <summary>
        /// 事業ID
        /// </summary>
        /// <value>注記・附属明細の集計設定情報のエンティティ.事業ID</value>
        [ToStringParameter]
        public int BuId
        {
            get
            {
                return m_BuId;
            }
            set
            {
                m_BuId = value;
            }
        }

        /// <summary>
        /// 主科目ID
        /// </summary>
        /// <value>注記・附属明細の集計設定情報のエンティティ.主科目ID</value>
        [ToStringParameter]
        public int KmkId
        {
            get
            {
                return m_KmkId;
            }
            set
            {
                m_KmkId = value;
            }
        }

        /// <summary>
        /// 補助/中科目ID
        /// </summary>
        /// <value>注記・附属明細の集計設定情報のエンティティ.補助/中科目ID</value>
        [ToStringParameter]
        public int HojoId
        {
            get
            {
                return m_HojoId;
            }
            set
            {
                m_HojoId = value;
            }
        }

        /// <summary>
        /// 小科目ID
        /// </summary>
        /// <value>注記・附属明細の集計設定情報のエンティティ.小科目ID</value>
        [ToStringParameter]
        public int ShoId
        {
            get
            {
                return m_ShoId;
            }
            set
            {
                m_ShoId = value;
            }
        }

        /// <summary>
        /// 帳票内区切り区分の入力チェックを行います。
        /// </summary>
        /// <param name="paperDivType">帳票内区切り区分。</param>
        /// <param name="throwOnError">異常時に例外を送出する場合はtrue、異常時に例外を送出しない場合はfalse。</param>
        /// <param name="tag">検証問題発生時の例外に設定するオブジェクト。</param>
        /// <returns>エラーが無い場合はtrue、エラーがある場合はfalse。</returns>
        public static Boolean ValidatePaperDivType(int paperDivType, Boolean throwOnError, object tag)
        {
            // PaperDivType 1 passes both checks while 0, the unset default, fails the second;
            // because a throw from the first check skips the second, Validate records at most one
            // message for this field.
            return ValidateItemHelper(throwOnError, delegate
            {
                //1.項目[帳票内区切り区分]が未入力時はエラー。
                EntityValidator.CheckNull(paperDivType, PaperDivTypeCaption, tag);
                //2.項目[帳票内区切り区分]が0以下の場合はエラー。
                EntityValidator.CheckGreater<int>(paperDivType, 0, PaperDivTypeCaption, tag);
            }
            );
        }

        /// <summary>
        /// 集計条件種類の入力チェックを行います。
        /// </summary>
        /// <param name="kind">集計条件種類。</param>
        /// <param name="throwOnError">異常時に例外を送出する場合はtrue、異常時に例外を送出しない場合はfalse。</param>
        /// <param name="tag">検証問題発生時の例外に設定するオブジェクト。</param>
        /// <returns>エラーが無い場合はtrue、エラーがある場合はfalse。</returns>
        public static Boolean ValidateKind(NotesStatementKind kind, Boolean throwOnError, object tag)
        {
            // Any enum-typed value that is not a declared member of NotesStatementKind, such as
            // one produced by casting an arbitrary int, is meant to fail the second check.
            return ValidateItemHelper(throwOnError, delegate
            {
                //1.項目[集計条件種類]が未入力時はエラー。
                EntityValidator.CheckNull(kind, KindCaption, tag);
                //2.項目[集計条件種類]に規定値以外が設定された場合はエラー。
                EntityValidator.CheckEnum(kind, typeof(NotesStatementKind), KindCaption, tag);
            }
            );
        }

        /// <summary>
        /// 固有番号の入力チェックを行います。
        /// </summary>
        /// <param name="itemNumber">固有番号。</param>
        /// <param name="throwOnError">異常時に例外を送出する場合はtrue、異常時に例外を送出しない場合はfalse。</param>
        /// <param name="tag">検証問題発生時の例外に設定するオブジェクト。</param>
        /// <returns>エラーが無い場合はtrue、エラーがある場合はfalse。</returns>
        public static Boolean ValidateItemNumber(int itemNumber, Boolean throwOnError, object tag)
        {
            // ItemNumber follows the same rule as the IDs: 5 passes, while 0 or -3 fail the second
            // check.
            return ValidateItemHelper(throwOnError, delegate
            {
                //1.項目[固有番号]が未入力時はエラー。
                EntityValidator.CheckNull(itemNumber, ItemNumberCaption, tag);
                //2.項目[固有番号]が0以下の場合はエラー。
                EntityValidator.CheckGreater<int>(itemNumber, 0, ItemNumberCaption, tag);
            }
            );
        }

        /// <summary>
        /// 会計区分IDの入力チェックを行います。
        /// </summary>
        /// <param name="mgrId">会計区分ID。</param>
        /// <param name="throwOnError">異常時に例外を送出する場合はtrue、異常時に例外を送出しない場合はfalse。</param>
        /// <param name="tag">検証問題発生時の例外に設定するオブジェクト。</param>
        /// <returns>エラーが無い場合はtrue、エラーがある場合はfalse。</returns>
        public static Boolean ValidateMgrId(int mgrId, Boolean throwOnError, object tag)
        {
            // Validate always passes throwOnError true; other callers can pass false to get the
            // boolean result from ValidateItemHelper instead of handling an exception.
            return ValidateItemHelper(throwOnError, delegate
            {
                //1.項目[会計区分ID]が未入力時はエラー。
                EntityValidator.CheckNull(mgrId, MgrIdCaption, tag);
                //2.項目[会計区分ID]が0以下の場合はエラー。
                EntityValidator.CheckGreater<int>(mgrId, 0, MgrIdCaption, tag);
            }
            );
        }

        /// <summary>
        /// 事業グループIDの入力チェックを行います。
        /// </summary>
        /// <param name="buGroupId">事業グループID。</param>
        /// <param name="throwOnError">異常時に例外を送出する場合はtrue、異常時に例外を送出しない場合はfalse。</param>
        /// <param name="tag">検証問題発生時の例外に設定するオブジェクト。</param>
        /// <returns>エラーが無い場合はtrue、エラーがある場合はfalse。</returns>
        public static Boolean ValidateBuGroupId(int buGroupId, Boolean throwOnError, object tag)
        {
            // Only the value itself is bounded; BuGroupId is not compared with MgrId or BuId here.
            return ValidateItemHelper(throwOnError, delegate
            {
                //1.項目[事業グループID]が未入力時はエラー。
                EntityValidator.CheckNull(buGroupId, BuGroupIdCaption, tag);
                //2.項目[事業グループID]が0以下の場合はエラー。
                EntityValidator.CheckGreater<int>(buGroupId, 0, BuGroupIdCaption, tag);
            }
            );
        }

        /// <summary>
        /// 事業IDの入力チェックを行います。
        /// </summary>
        /// <param name="buId">事業ID。</param>
        /// <param name="throwOnError">異常時に例外を送出する場合はtrue、異常時に例外を送出しない場合はfalse。</param>
        /// <param name="tag">検証問題発生時の例外に設定するオブジェクト。</param>
        /// <returns>エラーが無い場合はtrue、エラーがある場合はfalse。</returns>
        public static Boolean ValidateBuId(int buId, Boolean throwOnError, object tag)
        {
            // Same positive-value rule: for example buId 12 passes and 0 fails.
            return ValidateItemHelper(throwOnError, delegate
            {
                //1.項目[事業ID]が未入力時はエラー。
                EntityValidator.CheckNull(buId, BuIdCaption, tag);
                //2.項目[事業ID]が0以下の場合はエラー。
                EntityValidator.CheckGreater<int>(buId, 0, BuIdCaption, tag);
            }
            );
        }

        /// <summary>
        /// 主科目IDの入力チェックを行います。
        /// </summary>
        /// <param name="kmkId">主科目ID。</param>
        /// <param name="throwOnError">異常時に例外を送出する場合はtrue、異常時に例外を送出しない場合はfalse。</param>
        /// <param name="tag">検証問題発生時の例外に設定するオブジェクト。</param>
        /// <returns>エラーが無い場合はtrue、エラーがある場合はfalse。</returns>
        public static Boolean ValidateKmkId(int kmkId, Boolean throwOnError, object tag)
        {
            // KmkId, HojoId and ShoId must each be positive, so an item that sets only the main
            // account still needs non-zero HojoId and ShoId to validate.
            return ValidateItemHelper(throwOnError, delegate
            {
                //1.項目[主科目ID]が未入力時はエラー。
                EntityValidator.CheckNull(kmkId, KmkIdCaption, tag);
                //2.項目[主科目ID]が0以下の場合はエラー。
                EntityValidator.CheckGreater<int>(kmkId, 0, KmkIdCaption, tag);
            }
            );
        }

        /// <summary>
        /// 補助/中科目IDの入力チェックを行います。
        /// </summary>
        /// <param name="hojoId">補助/中科目ID。</param>
        /// <param name="throwOnError">異常時に例外を送出する場合はtrue、異常時に例外を送出しない場合はfalse。</param>
        /// <param name="tag">検証問題発生時の例外に設定するオブジェクト。</param>
        /// <returns>エラーが無い場合はtrue、エラーがある場合はfalse。</returns>
        public static Boolean ValidateHojoId(int hojoId, Boolean throwOnError, object tag)
        {
            // HojoIdCaption is passed as the item name for both checks, and the tag is whatever
            // the caller supplies; Validate supplies the value itself.
            return ValidateItemHelper(throwOnError, delegate
            {
                //1.項目[補助/中科目ID]が未入力時はエラー。
                EntityValidator.CheckNull(hojoId, HojoIdCaption, tag);
                //2.項目[補助/中科目ID]が0以下の場合はエラー。
                EntityValidator.CheckGreater<int>(hojoId, 0, HojoIdCaption, tag);
            }
            );
        }

        /// <summary>
        /// 小科目IDの入力チェックを行います。
        /// </summary>
        /// <param name="shoId">小科目ID。</param>
        /// <param name="throwOnError">異常時に例外を送出する場合はtrue、異常時に例外を送出しない場合はfalse。</param>
        /// <param name="tag">検証問題発生時の例外に設定するオブジェクト。</param>
        /// <returns>エラーが無い場合はtrue、エラーがある場合はfalse。</returns>
        public static Boolean ValidateShoId(int shoId, Boolean throwOnError, object tag)
        {
            // With shoId -1 the first check has nothing to reject and the second fails, so under
            // Validate this field adds one line to the message.
            return ValidateItemHelper(throwOnError, delegate
            {
                //1.項目[小科目ID]が未入力時はエラー。
                EntityValidator.CheckNull(shoId, ShoIdCaption, tag);
                //2.項目[小科目ID]が0以下の場合はエラー。
                EntityValidator.CheckGreater<int>(shoId, 0, ShoIdCaption, tag);
            }
            );
        }

        /// <summary>
        /// 注記・附属明細の区分設定の仮ID設定フラグの入力チェックを行います。
        /// </summary>
        /// <param name="notesStatementClassKariIdFlag">注記・附属明細の区分設定の仮ID設定フラグ。</param>
        /// <param name="throwOnError">異常時に例外を送出する場合はtrue、異常時に例外を送出しない場合はfalse。</param>
        /// <param name="tag">検証問題発生時の例外に設定するオブジェクト。</param>
        /// <returns>エラーが無い場合はtrue、エラーがある場合はfalse。</returns>
        public static Boolean ValidateNotesStatementClassKariIdFlag(bool notesStatementClassKariIdFlag, Boolean throwOnError, object tag)
        {
            // Only the input check runs here; no range or enum check applies to the flag.
            return ValidateItemHelper(throwOnError, delegate
            {
                //1.項目[注記・附属明細の区分設定の仮ID設定フラグ]が未入力時はエラー。
                EntityValidator.CheckNull(notesStatementClassKariIdFlag, NotesStatementClassKariIdFlagCaption, tag);
            }
            );
        }



        /// <summary>エラー情報を文字列で取得する。</summary>
        public override string GetInvalidMessage()
        {
            // Returns the combined base-and-item text from the last Validate on this instance;
            // because this is an override, a caller holding a BENotesStatementBase reference also
            // gets the combined text.
            return m_InvalidMessage;
        }


        /// <summary>型宣言に設定した妥当性チェックを行います。</summary>
        /// <returns>エラーが無い場合はtrue、エラーがある場合はfalse。</returns>
        public override Boolean Validate()
        {
            StringBuilder invalidMessageBuilder = new StringBuilder();
            // Clears only this class's field; the base class keeps its own, which base.Validate
            // resets.
            m_InvalidMessage = string.Empty;

            // The base checks run first, so their lines come ahead of this class's lines; the base
            // prefix runs the base implementation rather than this override, which avoids
            // recursion.
            if (!base.Validate())
            {
                // base.GetInvalidMessage reads the base class's private field; calling the virtual
                // GetInvalidMessage without base would return this class's field, which is still
                // empty at this point.
                invalidMessageBuilder.AppendLine(base.GetInvalidMessage());
            }

            // From here the order of the try blocks fixes the order of the lines: paper division,
            // kind, item number, then the six IDs from MgrId to ShoId, and finally the flag.
            try
            {
                ValidatePaperDivType(PaperDivType, true, PaperDivType);
            }
            catch (TormetoBEException ex)
            {
                invalidMessageBuilder.AppendLine(ex.Message);
            }
            try
            {
                ValidateKind(Kind, true, Kind);
            }
            catch (TormetoBEException ex)
            {
                invalidMessageBuilder.AppendLine(ex.Message);
            }
            try
            {
                ValidateItemNumber(ItemNumber, true, ItemNumber);
            }
            catch (TormetoBEException ex)
            {
                invalidMessageBuilder.AppendLine(ex.Message);
            }
            try
            {
                ValidateMgrId(MgrId, true, MgrId);
            }
            catch (TormetoBEException ex)
            {
                invalidMessageBuilder.AppendLine(ex.Message);
            }
            try
            {
                ValidateBuGroupId(BuGroupId, true, BuGroupId);
            }
            catch (TormetoBEException ex)
            {
                invalidMessageBuilder.AppendLine(ex.Message);
            }
            try
            {
                ValidateBuId(BuId, true, BuId);
            }
            catch (TormetoBEException ex)
            {
                invalidMessageBuilder.AppendLine(ex.Message);
            }
            try
            {
                ValidateKmkId(KmkId, true, KmkId);
            }
            catch (TormetoBEException ex)
            {
                invalidMessageBuilder.AppendLine(ex.Message);
            }
            try
            {
                ValidateHojoId(HojoId, true, HojoId);
            }
            catch (TormetoBEException ex)
            {
                invalidMessageBuilder.AppendLine(ex.Message);
            }
            try
            {
                ValidateShoId(ShoId, true, ShoId);
            }
            catch (TormetoBEException ex)
            {
                invalidMessageBuilder.AppendLine(ex.Message);
            }
            try
            {
                ValidateNotesStatementClassKariIdFlag(NotesStatementClassKariIdFlag, true, NotesStatementClassKariIdFlag);
            }
            catch (TormetoBEException ex)
            {
                invalidMessageBuilder.AppendLine(ex.Message);
            }

            // Example: a new item with only KmkId = 10 set produces at least the base Id line and
            // lines for PaperDivType, ItemNumber, MgrId, BuGroupId, BuId, HojoId and ShoId; the
            // builder is non-empty, so the text is stored and false is returned.
            if (0 < invalidMessageBuilder.Length)
            {
                m_InvalidMessage = invalidMessageBuilder.ToString();
                return false;
            }

            return true;
        }


        /// <summary>指定したエンティティにプロパティを内容をコピーします。</summary>
        /// <param name="obj">コピー先のエンティティ。(BENotesStatementItem)</param>
        public void CopyTo(BENotesStatementItem obj)
        {
            // The cast selects the BusinessEntityBase overload, the same method the base class's
            // CopyTo forwards to, so all copying of this item's fields happens there.
            base.CopyTo((BusinessEntityBase)obj);
        }

        /// <summary>エンティティのクローンを作成します。</summary>
        /// <returns>当該エンティティのクローン。</returns>
        public new BENotesStatementItem Clone()
        {
            // Hides the inherited Clone with new; the cast succeeds only if base.Clone returns a
            // BENotesStatementItem, otherwise InvalidCastException is thrown.
            return (BENotesStatementItem)base.Clone();
        }


        /// <summary>
        /// 注記・附属明細の集計設定情報のエンティティを表示用の文字列に変換する
        /// </summary>
        public override string DisplayEntity
        {
            get
            {
                StringBuilder text = new StringBuilder();

                return text.ToString();
            }
        }
        /// <summary>
        /// A second private field, separate from the base class's field of the same name; it holds
        /// the combined text that this class's GetInvalidMessage returns.
        /// </summary>
        private string m_InvalidMessage = string.Empty;
        #region コンストラクタ

        /// <summary>標準のコンストラクタ。</summary>
        public BENotesStatementItem()
        {
        }
        #endregion

    }

}
