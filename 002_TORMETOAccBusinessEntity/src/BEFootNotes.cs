/*
 * Represents one footnote or remarks text row. The row is identified by processing type, paper
 * type, budget type, revision or transfer count, footnote type and the accounting division, group,
 * business and subject IDs, and it carries an update timestamp. Static Validate… methods wrap
 * EntityValidator checks for the ID, the four enum fields and the text, so each check can be
 * called on its own. The instance Validate runs them all with throwOnError set to true, collects
 * one line per failure and stores the text for GetInvalidMessage. The Text setter normalises its
 * input before any check sees it. The three lock-state auto-properties are only stored; no check
 * here reads them.
 */
using System;
using System.Text;
using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 「脚注・備考データ」エンティティクラス
    /// </summary>
    [Serializable()]
    public class BEFootNotes : BusinessEntityBase, IMgrMasterLock, IBuMasterLock, IKmkMasterLock, ICloneable, IBusinessEntityBase, IMasterEntity, IMasterIntId, IEntityId, IEntityUpdateTime
    {
        #region 定数
        /// <summary>
        /// この「脚注・備考データ」エンティティクラスに対応するテーブル名(論理名)
        /// </summary>
        public const String PhysicalTableName = "FootNotes";

        /// <summary>
        /// 「脚注・備考データ」を表す表示用文字列
        /// </summary>
        public const String MasterName = "脚注・備考データ";

        /// <summary>
        /// 「ID」を表す表示用文字列
        /// </summary>
        public const String IdCaption = "ID";

        /// <summary>
        /// 「脚注・備考処理区分」を表す表示用文字列
        /// </summary>
        public const String FootNotesProgramTypeCaption = "脚注・備考処理区分";

        /// <summary>
        /// 「帳票区分」を表す表示用文字列
        /// </summary>
        public const String NpcPaperTypeCaption = "帳票区分";

        /// <summary>
        /// 「予算区分」を表す表示用文字列
        /// </summary>
        public const String NpcBudgetTypeCaption = "予算区分";

        /// <summary>
        /// 「補正次数又は流用回数」を表す表示用文字列
        /// </summary>
        public const String BudgetNumberCaption = "補正次数又は流用回数";

        /// <summary>
        /// 「脚注備考区分」を表す表示用文字列
        /// </summary>
        public const String FootNotesTypeCaption = "脚注備考区分";

        /// <summary>
        /// 「会計区分ID」を表す表示用文字列
        /// </summary>
        public const String MgrIdCaption = "会計区分ID";

        /// <summary>
        /// 「管理グループID」を表す表示用文字列
        /// </summary>
        public const String MgrGroupIdCaption = "管理グループID";

        /// <summary>
        /// 「事業グループID」を表す表示用文字列
        /// </summary>
        public const String BuGroupIdCaption = "事業グループID";

        /// <summary>
        /// 「事業ID」を表す表示用文字列
        /// </summary>
        public const String BuIdCaption = "事業ID";

        /// <summary>
        /// 「科目ID」を表す表示用文字列
        /// </summary>
        public const String KmkIdCaption = "主科目ID";

        /// <summary>
        /// 「補助・中科目ID」を表す表示用文字列
        /// </summary>
        public const String HojoIdCaption = "補助・中科目ID";

        /// <summary>
        /// 「小科目ID」を表す表示用文字列
        /// </summary>
        public const String ShoIdCaption = "小科目ID";

        /// <summary>
        /// 「設定文字列」を表す表示用文字列
        /// </summary>
        public const String TextCaption = "設定文字列";

        /// <summary>
        /// 「設定文字列」の最大長
        /// </summary>
        public const int TextLength = 4000;

        /// <summary>
        /// 「更新日付時間」を表す表示用文字列
        /// </summary>
        public const String UpdateTimeCaption = "更新日付時間";
        #endregion

        #region IMgrMasterLockImplementメンバ

        /// <summary>
        /// 管理マスタロック状態
        /// </summary>
        public MasterLockType MgrLockType
        {
            // MgrLockType, BuLockType and KmkLockType are plain auto-properties. Nothing in this
            // class sets, reads or validates them.
            get;
            set;
        }
        #endregion

        #region IBuMasterLockImplementメンバ

        /// <summary>
        /// 事業マスタロック状態
        /// </summary>
        public MasterLockType BuLockType
        {
            get;
            set;
        }
        #endregion

        #region IKmkMasterLockImplementメンバ

        /// <summary>
        /// 科目マスタロック状態
        /// </summary>
        public MasterLockType KmkLockType
        {
            get;
            set;
        }
        #endregion

        #region メンバ

        /// <summary>
        /// 「ID」メンバ
        /// </summary>
        private Int32 m_Id;

        /// <summary>
        /// 「脚注・備考処理区分」メンバ
        /// </summary>
        private FootNotesProgramType m_FootNotesProgramType;

        /// <summary>
        /// 「帳票区分」メンバ
        /// </summary>
        private NpcPaperType m_NpcPaperType;

        /// <summary>
        /// 「予算区分」メンバ
        /// </summary>
        private NpcBudgetType m_NpcBudgetType;

        /// <summary>
        /// 「補正次数又は流用回数」メンバ
        /// </summary>
        private Int16 m_BudgetNumber;

        /// <summary>
        /// 「脚注備考区分」メンバ
        /// </summary>
        private FootNotesType m_FootNotesType;

        /// <summary>
        /// 「会計区分ID」メンバ
        /// </summary>
        private Int32 m_MgrId;

        /// <summary>
        /// 「管理グループID」メンバ
        /// </summary>
        private Int32 m_MgrGroupId;

        /// <summary>
        /// 「事業グループID」メンバ
        /// </summary>
        private Int32 m_BuGroupId;

        /// <summary>
        /// 「事業ID」メンバ
        /// </summary>
        private Int32 m_BuId;

        /// <summary>
        /// 「科目ID」メンバ
        /// </summary>
        private Int32 m_KmkId;

        /// <summary>
        /// 「補助・中科目ID」メンバ
        /// </summary>
        private Int32 m_HojoId;

        /// <summary>
        /// 「小科目ID」メンバ
        /// </summary>
        private Int32 m_ShoId;

        /// <summary>
        /// 「設定文字列」メンバ
        /// </summary>
        private String m_Text = String.Empty;

        /// <summary>
        /// 「更新日付時間」メンバ
        /// </summary>
        private DateTime m_UpdateTime;

        /// <summary>
        /// エラーメッセージ
        /// </summary>
        private String m_InvalidMessage = String.Empty;
        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public BEFootNotes()
            : base()
        {
        }
        #endregion

        #region 「ID」に関する検査メソッド

        /// <summary>
        /// 引数に指定された、IDの妥当性を検査
        /// </summary>
        /// <param name="id">ID</param>
        /// <param name="throwOnError">エラーが検出された場合に、TormetoBEException例外をスローするかどうか</param>
        /// <param name="tag">付加情報</param>
        /// <returns>引数に指定された、IDの妥当性が正当であればtrue、正当でなければfalse</returns>
        public static bool ValidateId(Int32 id, bool throwOnError, object tag)
        {
            // CheckGreater against 0 with IdCaption. The constructor does not set Id, so a new
            // entity's Id is 0 until it is assigned, and Validate runs this check on it either
            // way.
            return ValidateItemHelper(throwOnError, delegate { EntityValidator.CheckGreater(id, 0, IdCaption, tag); });
        }
        #endregion

        #region 「脚注・備考処理区分」に関する検査メソッド

        /// <summary>
        /// 引数に指定された脚注・備考処理区分の妥当性を検査
        /// </summary>
        /// <param name="footNotesProgramType">脚注・備考処理区分</param>
        /// <param name="throwOnError">エラーが検出された場合に、TormetoBEException例外をスローするかどうか</param>
        /// <param name="tag">付加情報</param>
        /// <returns>引数に指定された、脚注・備考処理区分の妥当性が正当であればtrue、正当でなければfalse</returns>
        public static bool ValidateFootNotesProgramType(FootNotesProgramType footNotesProgramType, bool throwOnError, object tag)
        {
            // The four enum checks differ only in the value, the enum Type and the caption they
            // pass to CheckEnum.
            return ValidateItemHelper(throwOnError, delegate { EntityValidator.CheckEnum(footNotesProgramType, typeof(FootNotesProgramType), FootNotesProgramTypeCaption, tag); });
        }
        #endregion

        #region 「帳票区分」に関する検査メソッド

        /// <summary>
        /// 引数に指定された帳票区分の妥当性を検査
        /// </summary>
        /// <param name="npcPaperType">帳票区分</param>
        /// <param name="throwOnError">エラーが検出された場合に、TormetoBEException例外をスローするかどうか</param>
        /// <param name="tag">付加情報</param>
        /// <returns>引数に指定された、帳票区分の妥当性が正当であればtrue、正当でなければfalse</returns>
        public static bool ValidateNpcPaperType(NpcPaperType npcPaperType, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, delegate { EntityValidator.CheckEnum(npcPaperType, typeof(NpcPaperType), NpcPaperTypeCaption, tag); });
        }
        #endregion

        #region 「予算区分」に関する検査メソッド

        /// <summary>
        /// 引数に指定された予算区分の妥当性を検査
        /// </summary>
        /// <param name="npcBudgetType">予算区分</param>
        /// <param name="throwOnError">エラーが検出された場合に、TormetoBEException例外をスローするかどうか</param>
        /// <param name="tag">付加情報</param>
        /// <returns>引数に指定された、予算区分の妥当性が正当であればtrue、正当でなければfalse</returns>
        public static bool ValidateNpcBudgetType(NpcBudgetType npcBudgetType, bool throwOnError, object tag)
        {
            // BudgetNumber, the Int16 field next to this one, has no check method, so Validate
            // never checks it.
            return ValidateItemHelper(throwOnError, delegate { EntityValidator.CheckEnum(npcBudgetType, typeof(NpcBudgetType), NpcBudgetTypeCaption, tag); });
        }
        #endregion

        #region 「脚注備考区分」に関する検査メソッド

        /// <summary>
        /// 引数に指定された脚注備考区分の妥当性を検査
        /// </summary>
        /// <param name="footNotesType">脚注備考区分</param>
        /// <param name="throwOnError">エラーが検出された場合に、TormetoBEException例外をスローするかどうか</param>
        /// <param name="tag">付加情報</param>
        /// <returns>引数に指定された、脚注備考区分の妥当性が正当であればtrue、正当でなければfalse</returns>
        public static bool ValidateFootNotesType(FootNotesType footNotesType, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, delegate { EntityValidator.CheckEnum(footNotesType, typeof(FootNotesType), FootNotesTypeCaption, tag); });
        }
        #endregion

        #region 「設定文字列」に関する検査メソッド

        /// <summary>
        /// 引数に指定された、設定文字列の妥当性を検査
        /// </summary>
        /// <param name="text">設定文字列</param>
        /// <param name="throwOnError">エラーが検出された場合に、TormetoBEException例外をスローするかどうか</param>
        /// <param name="tag">付加情報</param>
        /// <returns>引数に指定された、設定文字列の妥当性が正当であればtrue、正当でなければfalse</returns>
        public static bool ValidateText(String text, bool throwOnError, object tag)
        {
            // Runs two checks in order: CheckNull, then CheckLength against TextLength (4000).
            // Through the Text property the value is never null because the setter replaces null
            // with an empty string, so only a direct call can reach the null case.
            return ValidateItemHelper(throwOnError, delegate { 
                EntityValidator.CheckNull(text, TextCaption, tag);
                EntityValidator.CheckLength(text, TextLength, TextCaption, tag); });
        }
        #endregion

        #region 引数に指定されたエンティティオブジェクトの妥当性を検査

        /// <summary>
        ///  引数に指定された、エンティティオブジェクトの属性値が妥当であるかどうかを検査します。
        /// </summary>
        /// <returns>エンティティオブジェクトの属性値が妥当であればtrue、妥当でなければfalse</returns>
        public bool Validate()
        {
            var message = new StringBuilder();
            // Reset on each call so that a passing run clears any earlier message.
            m_InvalidMessage = String.Empty;
            // Each check has its own try block, so every failing field adds one line and no
            // failure stops the rest. Each check receives the field's own value as its tag.
            try
            {
                ValidateId(this.Id, true, this.Id);
            }
            catch (TormetoBEException ex)
            {
                message.AppendLine(ex.Message);
            }
            try
            {
                ValidateFootNotesProgramType(this.FootNotesProgramType, true, this.FootNotesProgramType);
            }
            catch (TormetoBEException ex)
            {
                message.AppendLine(ex.Message);
            }
            try
            {
                ValidateNpcPaperType(this.NpcPaperType, true, this.NpcPaperType);
            }
            catch (TormetoBEException ex)
            {
                message.AppendLine(ex.Message);
            }
            try
            {
                ValidateNpcBudgetType(this.NpcBudgetType, true, this.NpcBudgetType);
            }
            catch (TormetoBEException ex)
            {
                message.AppendLine(ex.Message);
            }
            try
            {
                ValidateFootNotesType(this.FootNotesType, true, this.FootNotesType);
            }
            catch (TormetoBEException ex)
            {
                message.AppendLine(ex.Message);
            }
            try
            {
                // Checks the stored text, which the setter has already trimmed, so trailing
                // whitespace never counts toward TextLength.
                ValidateText(this.Text, true, this.Text);
            }
            catch (TormetoBEException ex)
            {
                message.AppendLine(ex.Message);
            }
            // Validate never checks BudgetNumber, MgrId, MgrGroupId, BuGroupId, BuId, KmkId,
            // HojoId, ShoId or UpdateTime, so any value in those fields passes.
            if (message.Length > 0)
            {
                m_InvalidMessage = message.ToString();
                return false;
            }
            return true;
        }
        #endregion

        #region プロパティ

        /// <summary>
        /// 「ID」プロパティ
        /// </summary>
        [ToStringParameter()]
        public Int32 Id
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
        /// 「脚注・備考処理区分」プロパティ
        /// </summary>
        [ToStringParameter()]
        public FootNotesProgramType FootNotesProgramType
        {
            get
            {
                return m_FootNotesProgramType;
            }
            set
            {
                m_FootNotesProgramType = value;
            }
        }

        /// <summary>
        /// 「帳票区分」プロパティ
        /// </summary>
        [ToStringParameter()]
        public NpcPaperType NpcPaperType
        {
            get
            {
                return m_NpcPaperType;
            }
            set
            {
                m_NpcPaperType = value;
            }
        }

        /// <summary>
        /// 「予算区分」プロパティ
        /// </summary>
        [ToStringParameter()]
        public NpcBudgetType NpcBudgetType
        {
            get
            {
                return m_NpcBudgetType;
            }
            set
            {
                m_NpcBudgetType = value;
            }
        }

        /// <summary>
        /// 「補正次数又は流用回数」プロパティ
        /// </summary>
        public Int16 BudgetNumber
        {
            get
            {
                return m_BudgetNumber;
            }
            set
            {
                // Any Int16 value is accepted; nothing here limits the count.
                m_BudgetNumber = value;
            }
        }

        /// <summary>
        /// 「脚注備考区分」プロパティ
        /// </summary>
        [ToStringParameter()]
        public FootNotesType FootNotesType
        {
            get
            {
                return m_FootNotesType;
            }
            set
            {
                m_FootNotesType = value;
            }
        }

        /// <summary>
        /// 「会計区分ID」プロパティ
        /// </summary>
        [ToStringParameter()]
        public Int32 MgrId
        {
            get
            {
                return m_MgrId;
            }
            set
            {
                // MgrId, the group IDs, BuId and the three subject IDs are plain stores with no
                // check method, so zero or negative values pass Validate.
                m_MgrId = value;
            }
        }

        /// <summary>
        /// 「管理グループID」プロパティ
        /// </summary>
        [ToStringParameter()]
        public Int32 MgrGroupId
        {
            get
            {
                return m_MgrGroupId;
            }
            set
            {
                m_MgrGroupId = value;
            }
        }

        /// <summary>
        /// 「事業グループID」プロパティ
        /// </summary>
        [ToStringParameter()]
        public Int32 BuGroupId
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
        /// 「事業ID」プロパティ
        /// </summary>
        [ToStringParameter()]
        public Int32 BuId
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
        /// 「科目ID」プロパティ
        /// </summary>
        [ToStringParameter()]
        public Int32 KmkId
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
        /// 「補助・中科目ID」プロパティ
        /// </summary>
        [ToStringParameter()]
        public Int32 HojoId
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
        /// 「小科目ID」プロパティ
        /// </summary>
        [ToStringParameter()]
        public Int32 ShoId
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
        /// 「設定文字列」プロパティ
        /// </summary>
        public String Text
        {
            get
            {
                return m_Text;
            }
            set
            {
                // Null becomes String.Empty and trailing whitespace is removed, so Text never
                // returns null. For example, "note" followed by spaces and a line break is stored
                // as "note"; leading spaces are kept.
                m_Text = (value ?? String.Empty).TrimEnd();
            }
        }

        /// <summary>
        /// 「更新日付時間」プロパティ
        /// </summary>
        public DateTime UpdateTime
        {
            get
            {
                return m_UpdateTime;
            }
            set
            {
                // Stored as given; Validate does not look at it.
                m_UpdateTime = value;
            }
        }
        #endregion

        #region メソッド

        /// <summary>
        /// Validateメソッド実行後において、エラー発生箇所を取得
        /// </summary>
        /// <returns>エラーメッセージ</returns>
        public String GetInvalidMessage()
        {
            // Returns the text from the last Validate call: empty before any call or after a pass.
            return this.m_InvalidMessage;
        }

        /// <summary>
        /// 引数に指定されたオブジェクトのメンバをコピー
        /// </summary>
        /// <param name="obj">コピー先</param>
        public void CopyTo(BEFootNotes obj)
        {
            // The cast to Object picks the object-typed overload. Without it, overload resolution
            // would choose this method again and it would recurse forever.
            this.CopyTo((Object)obj);
        }

        /// <summary>
        /// インスタンスのディープコピーを行います。
        /// </summary>
        /// <returns>インスタンスのコピー</returns>
        public new BEFootNotes Clone()
        {
            // Hides the base Clone to return the concrete type; base.Clone makes the copy.
            return (BEFootNotes)base.Clone();
        }
        #endregion

        #region IMasterLockImplementメンバ

        /// <summary>
        /// 「main文字列」プロパティ
        /// </summary>
        public string DisplayEntity
        {
            get
            {
                // Returns only MasterName and adds no field values, so every instance produces the
                // same text.
                StringBuilder sb = new StringBuilder();
                sb.Append(MasterName);
                return sb.ToString();
            }
        }

        #endregion

    }
}
