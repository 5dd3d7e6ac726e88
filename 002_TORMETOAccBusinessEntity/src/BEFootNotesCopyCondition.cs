/*
 * Holds the parameters for copying footnote and remarks data from one accounting division or
 * business to one or more others. These are processing type, budget type, revision or transfer
 * count, footnote type, a source MgrBuCondition and a list of target MgrBuConditions. Static
 * Validate… methods wrap EntityValidator checks in delegates passed to ValidateItemHelper. The
 * instance Validate runs five of them with throwOnError set to true, gathers one message line per
 * failing field and stores the text for GetInvalidMessage. BudgetNumber has no check. The source
 * and the target list have no initializer and start as null until they are set.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 「脚注・備考データ複写条件」エンティティクラス
    /// </summary>
    public class BEFootNotesCopyCondition : BusinessEntityBase
    {
        #region 定数

        /// <summary>マスタ名称</summary>
        public const String MasterName = "脚注・備考データ複写条件";

        /// <summary>「脚注、備考処理区分」を表す表示用文字列</summary>
        public const string FootNotesProgramTypeCaption = "脚注・備考処理区分";

        /// <summary>「予算区分」を表す表示用文字列</summary>
        public const string NpcBudgetTypeCaption = "予算区分";

        /// <summary>「補正次数又は流用回数」を表す表示用文字列</summary>
        public const string BudgetNumberCaption = "補正次数又は流用回数";

        /// <summary>「脚注・備考区分」を表す表示用文字列</summary>
        public const string FootNotesTypeCaption = "脚注備考区分";

        /// <summary>「複写元会計区分/事業」を表す表示用文字列</summary>
        public const string CopyFromMgrBuCaption = "複写元会計区分/事業";

        /// <summary>「複写先会計区分/事業」を表す表示用文字列</summary>
        public const string CopyToMgrBuListCaption = "複写先会計区分/事業";
        #endregion

        #region メンバ

        /// <summary>脚注、備考処理区分</summary>
        private FootNotesProgramType m_FootNotesProgramType;

        /// <summary>予算区分</summary>
        private NpcBudgetType m_NpcBudgetType;

        /// <summary>補正次数又は流用回数</summary>
        private Int16 m_BudgetNumber;

        /// <summary>脚注・備考区分</summary>
        private FootNotesType m_FootNotesType;

        /// <summary>複写元会計区分/事業</summary>
        private MgrBuCondition m_CopyFromMgrBu;

        /// <summary>複写先会計区分/事業</summary>
        private List<MgrBuCondition> m_CopyToMgrBuList;
        #endregion

        #region プロパティ

        /// <summary>
        /// 脚注、備考処理区分の取得・設定を行います。
        /// </summary>
        [ToStringParameter()]
        public FootNotesProgramType FootNotesProgramType
        {
            get
            {
                return this.m_FootNotesProgramType;
            }
            set
            {
                this.m_FootNotesProgramType = value;
            }
        }

        /// <summary>
        /// 予算区分の取得・設定を行います。
        /// </summary>
        [ToStringParameter()]
        public NpcBudgetType NpcBudgetType
        {
            get
            {
                return this.m_NpcBudgetType;
            }
            set
            {
                this.m_NpcBudgetType = value;
            }
        }

        /// <summary>
        /// 補正次数又は流用回数
        /// </summary>
        public Int16 BudgetNumber
        {
            get
            {
                return m_BudgetNumber;
            }
            set
            {
                m_BudgetNumber = value;
            }
        }

        /// <summary>
        /// 脚注・備考区分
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
        /// 複写元会計区分/事業
        /// </summary>
        [ToStringParameter()]
        public MgrBuCondition CopyFromMgrBu
        {
            get
            {
                return m_CopyFromMgrBu;
            }
            set
            {
                // Stored as given, including null; a missing source is reported by
                // ValidateCopyFromMgrBu during Validate.
                m_CopyFromMgrBu = value;
            }
        }

        /// <summary>
        /// 複写先会計区分/事業
        /// </summary>
        [ToStringParameter()]
        public List<MgrBuCondition> CopyToMgrBuList
        {
            get
            {
                return m_CopyToMgrBuList;
            }
            set
            {
                // The list is kept by reference and may be null, so changes the caller later makes
                // to that list are seen by this object.
                m_CopyToMgrBuList = value;
            }
        }
        #endregion

        /// <summary>
        /// エラーメッセージ
        /// </summary>
        private String m_InvalidMessage = String.Empty;

        #region メソッド

        /// <summary>
        /// Validateメソッド実行後において、エラー発生箇所を取得
        /// </summary>
        /// <returns>エラーメッセージ</returns>
        public string GetInvalidMessage()
        {
            // Returns the text from the last Validate call; it stays empty until a call finds an
            // error.
            return m_InvalidMessage;
        }

        /// <summary>
        /// 引数に指定されたオブジェクトのメンバをコピー
        /// </summary>
        /// <param name="obj">コピー先</param>
        public void CopyTo(BEFootNotesCopyCondition obj)
        {
            // The Object cast directs the call to the object-typed overload; without it, the call
            // would bind to this method and recurse.
            this.CopyTo((Object)obj);
        }

        /// <summary>
        /// インスタンスのディープコピーを行います。
        /// </summary>
        /// <returns>インスタンスのコピー</returns>
        public new BEFootNotesCopyCondition Clone()
        {
            // Hides the base Clone to give a typed result; the copy is made by base.Clone.
            return (BEFootNotesCopyCondition)base.Clone();
        }
        #endregion

        #region 検査メソッド

        /// <summary>
        /// 引数に指定された脚注備考処理区分の妥当性を検査
        /// </summary>
        /// <param name="footNotesProgramType">脚注備考処理区分</param>
        /// <param name="throwOnError">エラーが検出された場合に、TormetoBEException例外をスローするかどうか</param>
        /// <param name="tag">付加情報</param>
        /// <returns>引数に指定された、脚注備考処理区分の妥当性が正当であればtrue、正当でなければfalse</returns>
        public static bool ValidateFootNotesProgramType(FootNotesProgramType footNotesProgramType, bool throwOnError, object tag)
        {
            // Same enum check as in BEFootNotes, but it uses this class's own caption constants.
            return ValidateItemHelper(throwOnError, delegate { EntityValidator.CheckEnum(footNotesProgramType, typeof(FootNotesProgramType), FootNotesProgramTypeCaption, tag); });
        }

        /// <summary>
        /// 引数に指定された予算区分の妥当性を検査
        /// </summary>
        /// <param name="npcBudgetType">予算区分</param>
        /// <param name="throwOnError">エラーが検出された場合に、TormetoBEException例外をスローするかどうか</param>
        /// <param name="tag">付加情報</param>
        /// <returns>引数に指定された、予算区分の妥当性が正当であればtrue、正当でなければfalse</returns>
        public static bool ValidateNpcBudgetType(NpcBudgetType npcBudgetType, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, delegate { EntityValidator.CheckEnum(npcBudgetType, typeof(NpcBudgetType), NpcBudgetTypeCaption, tag); });
        }

        /// <summary>
        /// 引数に指定された脚注・備考区分の妥当性を検査
        /// </summary>
        /// <param name="footNotesType">脚注・備考区分</param>
        /// <param name="throwOnError">エラーが検出された場合に、TormetoBEException例外をスローするかどうか</param>
        /// <param name="tag">付加情報</param>
        /// <returns>引数に指定された脚注・備考区分の妥当性が正当であればtrue、正当でなければfalse</returns>
        public static bool ValidateFootNotesType(FootNotesType footNotesType, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, delegate { EntityValidator.CheckEnum(footNotesType, typeof(FootNotesType), FootNotesTypeCaption, tag); });
        }

        /// <summary>
        /// 引数に指定された複写元会計区分/事業の妥当性を検査
        /// </summary>
        /// <param name="copyFromMgrBu">複写元会計区分/事業</param>
        /// <param name="throwOnError">エラーが検出された場合に、TormetoBEException例外をスローするかどうか</param>
        /// <param name="tag">付加情報</param>
        /// <returns>引数に指定された、複写元会計区分/事業の妥当性が正当であればtrue、正当でなければfalse</returns>
        public static bool ValidateCopyFromMgrBu(MgrBuCondition copyFromMgrBu, bool throwOnError, object tag)
        {
            // Runs three checks in order, all under the same caption: CheckNull, then CheckGreater
            // of Id against 0, then CheckEnum of Type against MgrBuConditionType.
            return ValidateItemHelper(throwOnError, delegate
            {
                EntityValidator.CheckNull(copyFromMgrBu, CopyFromMgrBuCaption, tag);
                EntityValidator.CheckGreater(copyFromMgrBu.Id, 0, CopyFromMgrBuCaption, tag);
                EntityValidator.CheckEnum(copyFromMgrBu.Type, typeof(MgrBuConditionType), CopyFromMgrBuCaption, tag);
            });
        }

        /// <summary>
        /// 引数に指定された複写先会計区分/事業の妥当性を検査
        /// </summary>
        /// <param name="copyToMgrBuList">複写先会計区分/事業</param>
        /// <param name="throwOnError">エラーが検出された場合に、TormetoBEException例外をスローするかどうか</param>
        /// <param name="tag">付加情報</param>
        /// <returns>引数に指定された、複写先会計区分/事業の妥当性が正当であればtrue、正当でなければfalse</returns>
        public static bool ValidateCopyToMgrBuList(List<MgrBuCondition> copyToMgrBuList, bool throwOnError, object tag)
        {
            // Checks the list as a whole first and then each entry. Every error uses
            // CopyToMgrBuListCaption, so the message does not say which entry failed.
            return ValidateItemHelper(throwOnError, delegate
            {
                EntityValidator.CheckNull(copyToMgrBuList, CopyToMgrBuListCaption, tag);
                // 最低1件は設定されていること
                EntityValidator.CheckCollectionCount(copyToMgrBuList, 1, null, CopyToMgrBuListCaption, tag);
                // If a check throws for an entry, the exception leaves ForEach at once. Later
                // entries are then not checked, and one message covers the whole list.
                copyToMgrBuList.ForEach(delegate(MgrBuCondition target)
                {
                    EntityValidator.CheckNull(target, CopyToMgrBuListCaption, tag);
                    EntityValidator.CheckGreater(target.Id, 0, CopyToMgrBuListCaption, tag);
                    EntityValidator.CheckEnum(target.Type, typeof(MgrBuConditionType), CopyToMgrBuListCaption, tag);
                });
            });
        }
        #endregion
        /// <summary>
        /// エンティティオブジェクトの属性値が妥当であるかどうかを検査します。
        /// </summary>
        /// <returns>エンティティオブジェクトの属性値が妥当であればtrue、妥当でなければfalse</returns>
        public bool Validate()
        {
            var message = new StringBuilder();
            // Cleared on each call so a passing run does not keep an earlier message.
            m_InvalidMessage = String.Empty;

            // Each check has its own try block so that all failing fields are reported, not just
            // the first. Each check receives the field's own value as its tag.
            try
            {
                // 脚注備考処理区分妥当性検証
                ValidateFootNotesProgramType(this.FootNotesProgramType, true, this.FootNotesProgramType);
            }
            catch (TormetoBEException ex)
            {
                message.AppendLine(ex.Message);
            }

            try
            {
                // 予算区分の妥当性検査
                ValidateNpcBudgetType(this.NpcBudgetType, true, this.NpcBudgetType);
            }
            catch (TormetoBEException ex)
            {
                message.AppendLine(ex.Message);
            }

            try
            {
                // 脚注備考区分の妥当性検証
                ValidateFootNotesType(this.FootNotesType, true, this.FootNotesType);
            }
            catch (TormetoBEException ex)
            {
                message.AppendLine(ex.Message);
            }

            try
            {
                // 複写元会計区分/事業の妥当性検証
                ValidateCopyFromMgrBu(this.CopyFromMgrBu, true, this.CopyFromMgrBu);
            }
            catch (TormetoBEException ex)
            {
                message.AppendLine(ex.Message);
            }

            try
            {
                // 複写先会計区分/事業の妥当性検証
                ValidateCopyToMgrBuList(this.CopyToMgrBuList, true, this.CopyToMgrBuList);
            }
            catch (TormetoBEException ex)
            {
                message.AppendLine(ex.Message);
            }

            // Any collected line means at least one field failed. The joined text is kept until
            // the next Validate call.
            if (message.Length > 0)
            {
                m_InvalidMessage = message.ToString();
                return false;
            }

            return true;
        }
    }
}
