/*
 * Carries the filter for the past-year results report (a mgr/bu condition, a year class, a journal
 * class and two omit flags) and validates it. Validate runs three checks. Each instance wrapper
 * calls a checker with throwOnError set and turns a caught TormetoBEException into a single
 * message. The non-empty messages are joined into the invalid message, which GetInvalidMessage
 * returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 過年度実績Excel作成用帳票の抽出条件です.
    /// </summary>
    [Serializable()]
    public class BEPastZanReportCondition : BusinessEntityBase, IBusinessEntityBase
    {
        /// <summary>エラーメッセージを保持するメンバ</summary>
        private string m_InvalidMessage = string.Empty;

        #region プロパティ

        /// <summary>会計区分＆事業</summary>
        public MgrBuCondition MgrBuCondition { get; set; }

        /// <summary>年区分</summary>
        public YearBefore YearBefore { get; set; }

        /// <summary>仕訳区分</summary>
        public JournalClass JournalClass { get; set; }

        /// <summary>0円を表示しない</summary>
        public bool IsOmit0Yen { get; set; }

        /// <summary>補助行を表示しない</summary>
        public bool IsOmitHojo { get; set; }

        #endregion
        #region BusinessEntityBase実装

        /// <summary>
        /// 検証エラーメッセージを返します. 
        /// </summary>
        /// <returns>インスタンスのメッセージ</returns>
        public string GetInvalidMessage()
        {
            // Holds the result of the last Validate call. It is empty before any call and after a
            // passing one.
            return m_InvalidMessage;
        }

        /// <summary>
        /// 指定したオブジェクトにパラメータをコピーする。
        /// </summary>
        /// <param name="obj">コピー先オブジェクト</param>
        public void CopyTo(BEPastZanReportCondition obj)
        {
            base.CopyTo(obj);
        }

        /// <summary>
        /// ディープコピーを行う。
        /// </summary>
        /// <returns>ディープコピーされたオブジェクト</returns>
        public new BEPastZanReportCondition Clone()
        {
            return (BEPastZanReportCondition)base.Clone();
        }

        /// <summary>
        /// エンティティの状態検証機能
        /// </summary>
        public bool Validate()
        {
            StringBuilder sb = new StringBuilder();
            // Cleared before checking, so a message from an earlier failed run does not survive a
            // passing one.
            m_InvalidMessage = string.Empty;

            // All three checks run even when an earlier one fails, so one call can report every
            // failing item. The messages are concatenated with no separator.
            sb.Append(ValidateMgrBuCondition());
            sb.Append(ValidateYearBefore());
            sb.Append(ValidateJournalClass());

            if (sb.Length > 0)
            {
                m_InvalidMessage = sb.ToString();
                return false;
            }

            return true;
        }

        /// <summary>
        /// <para>指定した会計区分＆事業の整合チェック。</para>
        /// <para>（会計区分＆事業が有効かチェックする他は、数値整合チェックしかしていません）</para>
        /// </summary>
        /// <param name="mgrBuCondition">会計区分＆事業</param>
        /// <param name="throwOnError">trueならば、エラー発生時にBEExceptionをスローします。</param>
        /// <param name="itemName">項目名</param>
        /// <param name="tag">項目を含むエンティティ(総称型)。BEException.Tagプロパティにセットされるよ。</param>
        /// <returns>エラーがなければ、True。</returns>
        private static bool ValidateMgrBuCondition(MgrBuCondition mgrBuCondition, bool throwOnError, string itemName, object tag)
        {
            // Null is checked before Type and Id are read, then the Type must be a defined
            // MgrBuConditionType, and the Id is checked against 0 through
            // EntityValidator.CheckGreater.
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckNull(mgrBuCondition, itemName, tag);
                EntityValidator.CheckEnum(mgrBuCondition.Type, typeof(MgrBuConditionType), itemName, tag);
                EntityValidator.CheckGreater(mgrBuCondition.Id, 0, itemName, tag);

            });
        }

        /// <summary>
        /// 会計区分＆事業の整合チェック
        /// </summary>
        /// <returns>エラー時は、エラーメッセージ</returns>
        private string ValidateMgrBuCondition()
        {
            string errMsg = string.Empty;

            try
            {
                // The condition object itself is passed as the tag attached to any exception.
                ValidateMgrBuCondition(this.MgrBuCondition, true, "会計区分＆事業ID", this.MgrBuCondition);
            }
            catch (TormetoBEException ex)
            {
                // Only the caught exception's message is produced. An empty string from this
                // method means the check passed.
                errMsg = MessageTool.CreateConditionErrorMessageSingle(ex);
                return errMsg;
            }

            return errMsg;
        }

        /// <summary>
        /// 年区分の性質チェック
        /// </summary>
        /// <returns>エラー時は、エラーメッセージ</returns>
        private string ValidateYearBefore()
        {
            string errMsg = string.Empty;

            try
            {
                // Year class checking is delegated to BEPastZan's checker, with no tag.
                BEPastZan.ValidateYearBefore(this.YearBefore, true, null);
            }
            catch (TormetoBEException ex)
            {
                errMsg = MessageTool.CreateConditionErrorMessageSingle(ex);
                return errMsg;
            }

            return errMsg;
        }

        /// <summary>
        /// 仕訳区分が仕訳の性質を満たしているか問い合わせます。
        /// </summary>
        /// <param name="journalClass">仕訳区分</param>
        /// <param name="throwOnError">trueならば、エラー発生時にBEExceptionをスローします。</param>
        /// <param name="tag">項目を含むエンティティ(総称型)。BEException.Tagプロパティにセットされるよ。</param>
        /// <returns>エラーがなければ、True。</returns>
        private static bool ValidateJournalClass(JournalClass journalClass, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // The enum check comes first, so a value outside JournalClass fails before the Zan
                // comparison.
                EntityValidator.CheckEnum(journalClass, typeof(JournalClass), "仕訳区分", tag);

                // Zan is a defined enum value, so it passes the enum check and needs this separate
                // rejection.
                if (journalClass == JournalClass.Zan) // ZANは、出力行タイプが高年度・過年度のZan行なので指定から除外。ここには許可される値の条件設定をするでよろし。
                {
                    throw new TormetoBEEnumException("仕訳区分",
                                                        String.Format("{0}にJournalClass.Zan(期首残高)を設定することはできません。", "仕訳区分"),
                                                        tag);
                }

            });
        }

        /// <summary>
        /// 仕訳区分の性質チェック
        /// </summary>
        /// <returns>エラー時は、エラーメッセージ</returns>
        private string ValidateJournalClass()
        {
            string errMsg = string.Empty;

            try
            {
                // Only TormetoBEException is turned into a message; any other exception
                // propagates out of Validate.
                ValidateJournalClass(this.JournalClass, true, null);
            }
            catch (TormetoBEException ex)
            {
                errMsg = MessageTool.CreateConditionErrorMessageSingle(ex);
                return errMsg;
            }

            return errMsg;
        }


        #endregion
    }
}
