/*
 * List form of the past-year report filter: several mgr/bu conditions, year classes and journal
 * classes, plus the two omit flags. Validate checks each list in turn through a static checker
 * that walks the list. A thrown exception ends that walk, so only the first bad element of a list
 * is reported. The resulting TormetoBEException is turned into a message, and up to three messages
 * are joined into the invalid message. The constructor starts every list empty, so on a fresh
 * instance the loops find nothing to reject.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 過年度実績Excel作成用帳票の抽出条件(リスト版）です.
    /// </summary>
    [Serializable()]
    public class BEPastZanReportListCondition : BusinessEntityBase, IBusinessEntityBase
    {
        /// <summary>エラーメッセージを保持するメンバ</summary>
        private string m_InvalidMessage = string.Empty;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public BEPastZanReportListCondition()
        {
            // Lists start empty rather than null, so the loops in the list checks have nothing to
            // reject until entries are added.
            this.MgrBuConditionList = new List<MgrBuCondition>();
            this.YearBeforeList = new List<YearBefore>();
            this.JournalClassList = new List<JournalClass>();
        }

        #region プロパティ

        /// <summary>会計区分＆事業リスト</summary>
        public List<MgrBuCondition> MgrBuConditionList { get; set; }
        
        /// <summary>年区分リスト</summary>
        public List<YearBefore> YearBeforeList { get; set; }

        /// <summary>仕訳区分リスト</summary>
        public List<JournalClass> JournalClassList { get; set; }
      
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
            // Returns the message from the last Validate call; it is empty if that call passed or
            // if none has run.
            return m_InvalidMessage;
        }

        /// <summary>
        /// 指定したオブジェクトにパラメータをコピーする。
        /// </summary>
        /// <param name="obj">コピー先オブジェクト</param>
        public void CopyTo(BEPastZanReportListCondition obj)
        {
            base.CopyTo(obj);
        }

        /// <summary>
        /// ディープコピーを行う。
        /// </summary>
        /// <returns>ディープコピーされたオブジェクト</returns>
        public new BEPastZanReportListCondition Clone()
        {
            return (BEPastZanReportListCondition)base.Clone();
        }

        /// <summary>
        /// エンティティの状態検証機能
        /// </summary>
        public bool Validate()
        {
            StringBuilder sb = new StringBuilder();
            // Reset before the checks, so a stale message cannot outlive a passing run.
            m_InvalidMessage = string.Empty;

            // Each list is checked even when a previous one failed, so the message can name
            // problems in all three lists.
            sb.Append(ValidateMgrBuConditionList());
            sb.Append(ValidateYearBeforeList());
            sb.Append(ValidateJournalClassList());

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
        /// <param name="mgrBuConditionList">会計区分＆事業</param>
        /// <param name="throwOnError">trueならば、エラー発生時にBEExceptionをスローします。</param>
        /// <param name="itemName">項目名</param>
        /// <param name="tag">項目を含むエンティティ(総称型)。BEException.Tagプロパティにセットされるよ。</param>
        /// <returns>エラーがなければ、True。</returns>
        private static bool ValidateMgrBuConditionList(List<MgrBuCondition> mgrBuConditionList, bool throwOnError, string itemName, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckNull(mgrBuConditionList, itemName, tag);

                // Entries are checked in index order. The first failure thrown ends the loop, so
                // later entries are not examined in that call.
                for (int i = 0; i < mgrBuConditionList.Count; i++)
                {
                    EntityValidator.CheckEnum(mgrBuConditionList[i].Type, typeof(MgrBuConditionType), itemName, tag);
                    EntityValidator.CheckGreater(mgrBuConditionList[i].Id, 0, itemName, tag);
                    // A Bu entry with Id 0 gets its own message naming its position. Example: a
                    // third entry of Type Bu with Id 0 yields " 3 番目の" followed by the Bu master
                    // name and the rest of the text.
                    if (mgrBuConditionList[i].Type == MgrBuConditionType.Bu && mgrBuConditionList[i].Id == 0)
                    {
                        // The position in the message counts from 1.
                        throw new TormetoBEException(string.Format(" {0} 番目の{1}IDを指定してください。", i + 1, BEBu.MasterName));
                    }
                }

            });
        }

        /// <summary>
        /// 会計区分＆事業の整合チェック
        /// </summary>
        /// <returns>エラー時は、エラーメッセージ</returns>
        private string ValidateMgrBuConditionList()
        {
            string errMsg = string.Empty;

            try
            {
                // The whole list, not the failing entry, is passed as the tag.
                ValidateMgrBuConditionList(this.MgrBuConditionList, true, "会計区分＆事業ID", this.MgrBuConditionList);
            }
            catch (TormetoBEException ex)
            {
                errMsg = MessageTool.CreateConditionErrorMessageSingle(ex);
                return errMsg;
            }

            return errMsg;
        }

        /// <summary>
        /// 年区分リストの性質をチェックします。
        /// </summary>
        /// <param name="yearBeforeList">年区分</param>
        /// <param name="throwOnError">trueならば、エラー発生時にBEExceptionをスローします。</param>
        /// <param name="tag">項目を含むエンティティ(総称型)。BEException.Tagプロパティにセットされるよ。</param>
        /// <returns>エラーがなければ、True。</returns>
        private static bool ValidateYearBeforeList(List<YearBefore> yearBeforeList, bool throwOnError, object tag)
        {
            // Uses the caption constant from BEPastZanReport, so messages name the item with the
            // same wording as the report's year-class caption.
            const string itemName = BEPastZanReport.YearBeforeCaption;

            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckNull(yearBeforeList, itemName, tag);
                for (int i = 0; i < yearBeforeList.Count;i++)
                {
                    // Each entry must be a defined YearBefore value. Duplicate entries are not
                    // checked.
                    EntityValidator.CheckEnum(yearBeforeList[i], typeof(YearBefore), itemName, tag);
                }
            });
        }

        /// <summary>
        /// 年区分リストの性質チェック
        /// </summary>
        /// <returns>エラー時は、エラーメッセージ</returns>
        private string ValidateYearBeforeList()
        {
            string errMsg = string.Empty;

            try
            {
                // Passed no tag, unlike the mgr/bu list check, which passes the list itself.
                ValidateYearBeforeList(this.YearBeforeList, true, null);
            }
            catch (TormetoBEException ex)
            {
                errMsg = MessageTool.CreateConditionErrorMessageSingle(ex);
                return errMsg;
            }

            return errMsg;
        }

        /// <summary>
        /// 仕訳リストの性質チェック(値の制限が発生するのでListとは別に作りました)
        /// </summary>
        /// <param name="journalClassList">仕訳区分リスト</param>
        /// <param name="throwOnError">trueならば、エラー発生時にBEExceptionをスローします。</param>
        /// <param name="tag">項目を含むエンティティ(総称型)。BEException.Tagプロパティにセットされるよ。</param>
        /// <returns>エラーがなければ、True。</returns>
        private static bool ValidateJournalClassList(List<JournalClass> journalClassList, bool throwOnError, object tag)
        {
            // The report's journal-class caption names the item in every message from this check.
            const string itemName = BEPastZanReport.JournalClassCaption;

            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckNull(journalClassList, itemName, tag);
                for (int i = 0; i < journalClassList.Count; i++)
                {
                    EntityValidator.CheckEnum(journalClassList[i], typeof(JournalClass), itemName, tag);

                    // A single Zan anywhere in the list fails the whole list. Entries after it are
                    // not checked.
                    if (journalClassList[i] == JournalClass.Zan) // ZANは、出力行タイプが高年度・過年度のZan行なので指定から除外。ここには許可される値の条件設定をするでよろし。
                    {
                        throw new TormetoBEEnumException(itemName,
                                                        String.Format("{0}にJournalClass.Zan(期首残高)を設定することはできません。", itemName),
                                                        tag);
                    }
                }
            });
        }

        /// <summary>
        /// 仕訳区分の性質チェック
        /// </summary>
        /// <returns>エラー時は、エラーメッセージ</returns>
        private string ValidateJournalClassList()
        {
            string errMsg = string.Empty;

            try
            {
                ValidateJournalClassList(this.JournalClassList, true, null);
            }
            catch (TormetoBEException ex)
            {
                // Turns the first failure into a single message. An empty string means the journal
                // class list passed.
                errMsg = MessageTool.CreateConditionErrorMessageSingle(ex);
                return errMsg;
            }

            return errMsg;
        }

        #endregion
    }
}
