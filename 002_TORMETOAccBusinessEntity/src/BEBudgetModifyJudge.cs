/*
 * Carries one input user ID and a list of approval user IDs and validates both. Validate runs the
 * two static checks, each in its own try block, and gathers the TormetoBEException messages line
 * by line into m_InvalidMessage, which GetInvalidMessage returns. The static checks can also be
 * called on their own, with throwOnError chosen by the caller. ApprovalAreaUserIdList must hold
 * exactly five entries, and each entry must pass the check against 0.
 */
using System;
using System.Text;
using System.Collections.Generic;

using TORMETO.BaseFramework;
using System.Xml.Serialization;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 予算変更権限判定
    /// </summary>
    [Serializable()]
    public class BEBudgetModifyJudge : BusinessEntityBase, IMasterEntity
    {

        //================================================================================
        #region 定数

        /// <summary>
        /// 共通：Master名
        /// </summary>
        public const string MasterName = "予算変更権限判定";

        /// <summary>
        /// 共通：フィールド名
        /// </summary>
        public const string InputAreaUserIdCaption = "入力ユーザーID";
        /// <summary>
        /// Used as the label for every list check, including the null, count and element checks.
        /// The same tag is passed each time, so a message does not say which position failed.
        /// </summary>
        public const string ApprovalAreaUserIdListCaption = "承認ユーザーID";

        #endregion

        //================================================================================
        #region	フィールドアクセス（プロパティ）

        /// <summary>
        /// 入力ユーザーID
        /// </summary>
        public int InputAreaUserId { get; set; }

        /// <summary>
        /// 承認ユーザーID
        /// </summary>
        public List<int> ApprovalAreaUserIdList { get; set; }
        #endregion

        //================================================================================
        #region クローンの作成・内容の複製

        /// <summary>
        /// コピー(列挙型は複製される)
        /// </summary>
        public void CopyTo(BEBudgetModifyJudge obj)
        {
            base.CopyTo(obj);
        }

        /// <summary>
        /// 複製
        /// </summary>
        /// <returns></returns>
        public new BEBudgetModifyJudge Clone()
        {
            return (BEBudgetModifyJudge)base.Clone();
        }

        #endregion

        //================================================================================
        #region 枠の表示名

        /// <summary>
        /// 枠の表示名を取得する。
        /// </summary>
        /// <returns></returns>
        public String DisplayEntity
        {
            get
            {
                StringBuilder buf = new StringBuilder();
                buf.Append(MasterName);
                return buf.ToString();
            }
        }

        #endregion

        //================================================================================
        #region	妥当性チェック

        string m_InvalidMessage = string.Empty;

        /// <summary>
        /// エラーメッセージを返す
        /// </summary>
        /// <returns></returns>
        public string GetInvalidMessage()
        {
            // Holds the messages of the last Validate call. It is empty before any call and after
            // a passing one.
            return m_InvalidMessage;
        }

        /// <summary>妥当性チェック</summary>
        public bool Validate()
        {
            StringBuilder dErrMessage = new StringBuilder();
            // Cleared first so that a message from an earlier failed run is not returned after a
            // run that passes.
            m_InvalidMessage = string.Empty;
            // Each check sits in its own try block, so the list check still runs when the user ID
            // check fails and both messages are collected. The entity itself is passed as the tag.
            try { ValidateInputAreaUserId(this.InputAreaUserId, true, this.InputAreaUserId); }
            catch (TormetoBEException ex) { dErrMessage.AppendLine(ex.Message); }
            try { ValidateApprovalAreaUserIdList(this.ApprovalAreaUserIdList, true, this.ApprovalAreaUserIdList); }
            catch (TormetoBEException ex) { dErrMessage.AppendLine(ex.Message); }

            // Any collected text means at least one check failed. The joined messages, one per
            // line, are kept for GetInvalidMessage.
            if (0 < dErrMessage.Length)
            {
                m_InvalidMessage = dErrMessage.ToString();
                return false;
            }
            return true;
        }

        /// <summary>
        /// 入力ユーザーID（最小値：1）
        /// </summary>
        public static bool ValidateInputAreaUserId(int inputAreaUserId, bool throwOnError, object tag)
        {
            // Static so that a single value can be checked without an entity. The lambda is handed
            // to ValidateItemHelper together with throwOnError, and its check against 1 uses
            // InputAreaUserIdCaption as the label.
            return ValidateItemHelper(throwOnError, () =>
            {
                // 以下、新しい方法（チェック失敗時に例外が送出される）
                EntityValidator.CheckGreater(inputAreaUserId, 1, InputAreaUserIdCaption, tag);
            });
        }

        /// <summary>
        /// 承認ユーザーID（5件固定）
        /// </summary>
        public static bool ValidateApprovalAreaUserIdList(List<int> approvalAreaUserIdList, bool throwOnError, object tag)
        {
            // The null check comes first, so the count and element checks never see a null list.
            // The count is bounded by 5 on both sides, so four IDs and six IDs fail alike.
            return ValidateItemHelper(throwOnError, () =>
            {
                // 以下、新しい方法（チェック失敗時に例外が送出される）
                EntityValidator.CheckNull(approvalAreaUserIdList, ApprovalAreaUserIdListCaption, tag);
                //5つ固定
                EntityValidator.CheckCollectionCount(approvalAreaUserIdList
                    , 5
                    , 5
                    , ApprovalAreaUserIdListCaption, tag);

                // Checking stops at the first failing element, because its exception leaves
                // ForEach. At most one element message is produced per call.
                approvalAreaUserIdList.ForEach(approvalAreaUserId =>
                {
                    //最小値：0（入力アクセス用）
                    EntityValidator.CheckGreater(approvalAreaUserId, 0, ApprovalAreaUserIdListCaption, tag);
                }
                );
            });
        }

        #endregion
    }
}
