/*
 * Carries a batch of budget rows and footnote rows so they can be checked as one unit. Validate
 * first clears the previous message. It then runs the two static list validators with throwOnError
 * set to true, each inside its own try, so a failure in one list does not stop the other from
 * being checked. The caught messages are joined line by line into the text that GetInvalidMessage
 * returns. The static validators can also be called on their own: each null-checks its list and
 * then asks every element to validate itself.
 */
using TORMETO.BaseFramework;
using System;
using System.Collections.Generic;
using System.Text;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 予算一括作成 のエンティティ
    /// </summary>
    [Serializable]
    public class BEBudgetBatchCreate : BusinessEntityBase, IMasterEntity, ICloneable
    {
        /// マスター名(参照用)
        public const string MasterName = "予算一括作成";

        // 解説：ToStringハードコードなし
        // 但し、明細部はトップレベルの改行にネストする内容を改行パラメータ付きで
        // 列挙している。cs側で対応が必要。
        // BudgetListは
        // List 明細
        // FootNotesListは
        // List 明細
        public const string BudgetListCaption = "予算入力";
        /// <summary>
        /// The list starts empty, so a new instance passes the null check in ValidateBudgetList.
        /// The setter stores whatever it is given, null included, and that null check is what
        /// reports it.
        /// </summary>
        private List<BEBudget> m_BudgetList = new List<BEBudget>();
        /// <summary>
        /// Only BudgetList carries this attribute; FootNotesList does not.
        /// </summary>
        [ToStringParameter]
        public List<BEBudget> BudgetList
        {
            get { return m_BudgetList; }
            set { m_BudgetList = value; }
        }
        public const string FootNotesListCaption = "脚注・備考";
        /// <summary>
        /// Starts empty for the same reason as m_BudgetList; a null assigned through the setter is
        /// caught by the null check in ValidatefootNotesList.
        /// </summary>
        private List<BEFootNotes> m_FootNotesList = new List<BEFootNotes>();
        public List<BEFootNotes> FootNotesList
        {
            get { return m_FootNotesList; }
            set { m_FootNotesList = value; }
        }

        /// <summary>
        /// エラーメッセージ
        /// </summary>
        private string m_InvalidMessage = string.Empty;

        #region Methods
        /// <summary>
        /// エンティティの検証結果を取得します。
        /// </summary>
        /// <returns></returns>
        public string GetInvalidMessage()
        {
            // Holds the text from the most recent Validate call. It is empty before Validate has
            // run and after a Validate that succeeded.
            return m_InvalidMessage;
        }

        /// <summary>
        /// オブジェクトもコピーする。
        /// </summary>
        /// <param name="obj">コピー先オブジェクト</param>
        public void CopyTo(BEBudgetBatchCreate obj)
        {
            // Only the base class copy runs here; whether the two lists reach obj depends on
            // BusinessEntityBase.CopyTo.
            base.CopyTo(obj);
        }

        /// <summary>
        /// 複製
        /// </summary>
        /// <returns>複製されたインスタンス</returns>
        public new BEBudgetBatchCreate Clone()
        {
            // The cast needs base.Clone to return a BEBudgetBatchCreate at run time; any other
            // type makes it throw InvalidCastException.
            return (BEBudgetBatchCreate)base.Clone();
        }

        /// <summary>
        /// デバッグ用文字列取得
        /// </summary>
        public string DisplayEntity
        {
            get
            {
                // The result is always just MasterName; no list contents are included.
                StringBuilder sb = new StringBuilder();

                sb.Append(MasterName);

                return sb.ToString();
            }
        }

        public static bool ValidateBudgetList(List<BEBudget> budgetList, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckNull(budgetList, BudgetListCaption, tag);

                // A throw inside ForEach ends the loop, so only the first failing budget is
                // reported. Every row is reported under the same BudgetListCaption, with no
                // position.
                budgetList.ForEach(budget =>
                {
                    if (!budget.Validate()) throw new TormetoBEException(BudgetListCaption, budget.GetInvalidMessage(), tag);
                });
            });
        }

        public static bool ValidatefootNotesList(List<BEFootNotes> footNotesList, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckNull(footNotesList, FootNotesListCaption, tag);

                footNotesList.ForEach(footNotes =>
                {
                    if (!footNotes.Validate()) throw new TormetoBEException(FootNotesListCaption, footNotes.GetInvalidMessage(), tag);
                });
            });
        }

        /// <summary>
        /// エンティティを検証します。
        /// </summary>
        public bool Validate()
        {
            StringBuilder errDetail = new StringBuilder();

            //検証前に前回のメッセージをクリアする。
            m_InvalidMessage = string.Empty;

            try
            {
                // The list itself is passed as the tag, so any exception carries the whole list as
                // its context object.
                BEBudgetBatchCreate.ValidateBudgetList(this.BudgetList, true, BudgetList);
            }
            catch (TormetoBEException ex)
            {
                errDetail.AppendLine(ex.Message);
            }

            // This check sits in its own try, so footnote errors are still collected when the
            // budget list has already failed.
            try
            {
                BEBudgetBatchCreate.ValidatefootNotesList(this.FootNotesList, true, FootNotesList);
            }
            catch (TormetoBEException ex)
            {
                errDetail.AppendLine(ex.Message);
            }

            // Example: one invalid budget row and valid footnotes leave one line in errDetail; it
            // is stored as the message and false is returned.
            if (0 < errDetail.Length)
            {
                m_InvalidMessage = errDetail.ToString();
                return false;
            }
            return true;
        }
        #endregion

    }
}
