/*
 * Holds one column entry of a business-analysis report page: a column number plus a
 * MgrBuCondition. The two static validators wrap EntityValidator checks in ValidateItemHelper, and
 * the instance Validate calls both with throwOnError true. It catches each TormetoBEException
 * separately and gathers every message into m_InvalidMessage, which GetInvalidMessage then
 * returns. CopyTo and Clone pass straight to BusinessEntityBase.
 */
using System;
using System.Text;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 経営分析表ページ内容
    /// </summary>
    [Serializable]
    public class AnalysisReportPageEntry : BusinessEntityBase, IBusinessEntityBase
    {
        /// <summary>RemoteMessages用の名称</summary>
        public new const string MasterName = "経営分析表ページ内容";
        /// <summary>列番号キャプション</summary>
        public const string ColumnNumberCaption = "列番号";

        #region Properties

        /// <summary>列番号</summary>
        [ToStringParameter()]
        public Int32 ColumnNumber { get; set; }

        /// <summary>会社部門指定項目群</summary>
        public MgrBuCondition MgrBu { get; set; }

        #endregion

        #region Validate

        /// <summary>
        /// 列番号が有効かどうか
        /// </summary>
        /// <param name="columnNumber">列番号</param>
        /// <param name="throwOnError">エラー時にExceptionを発生するかどうか</param>
        /// <param name="tag">エラー時のメッセージ内の数値</param>
        /// <returns>True=有効かどうか</returns>
        public static bool ValidateColumnNumber(int columnNumber, bool throwOnError, object tag)
        {
            // ValidateItemHelper runs the delegate and applies throwOnError, so callers choose
            // between getting a bool and getting an exception.
            return ValidateItemHelper(throwOnError, delegate
            {
                // The tag goes into the error message; Validate passes the column number itself as
                // tag.
                EntityValidator.CheckGreater(columnNumber, 1, ColumnNumberCaption, tag);
            });
        }

        /// <summary>
        /// 会社部門指定項目群が有効かどうか
        /// </summary>
        /// <param name="buCondition">会社部門指定</param>
        /// <param name="throwOnError">エラー時にExceptionを発生するかどうか</param>
        /// <param name="itemName">項目名</param>
        /// <param name="tag">エラー時のメッセージ内の数値</param>
        /// <returns>True=有効かどうか</returns>
        public static bool ValidateMgrBuCondition(MgrBuCondition buCondition, bool throwOnError, string itemName, object tag)
        {
            // itemName is a parameter, so the message can name whichever caption the caller uses;
            // Validate passes BEAccCondition.MgrBuConditionCaption.
            return ValidateItemHelper(throwOnError, delegate
            {
                // The null check comes before the Id check so that buCondition.Id is only read
                // after it.
                EntityValidator.CheckNull(buCondition, itemName, tag);
                // Only the condition's Id is checked, against 0; its other members are not looked
                // at here.
                EntityValidator.CheckGreater(buCondition.Id, 0, itemName, tag);
            });
        }

        #endregion

        #region IBusinessEntityBase メンバ

        /// <summary>更新時エラーメッセージ</summary>
        private String m_InvalidMessage = string.Empty;
        /// <summary>
        /// 更新時エラーメッセージ取得
        /// </summary>
        /// <returns>更新時エラーメッセージ</returns>
        /// <remarks>Validateが行われていない場合は、出力されるエラーメッセージは存在しない</remarks>
        public new string GetInvalidMessage()
        {
            // Stays empty until Validate has run, and Validate overwrites it on every call.
            return m_InvalidMessage;
        }

        /// <summary>
        /// Entityの値が有効かどうか(プロパティをチェックしメッセージとして格納する)
        /// </summary>
        /// <returns>有効かどうか True:OK</returns>
        public new bool Validate()
        {
            // Collects one line per failed check so a single call can report both problems.
            StringBuilder sssb = new StringBuilder();
            // Cleared first so a message from an earlier failed call does not outlive a later
            // successful one.
            this.m_InvalidMessage = string.Empty;

            // 列番号
            try
            {
                // throwOnError is true, so a failure arrives as TormetoBEException and is turned
                // into a message below rather than ending Validate.
                AnalysisReportPageEntry.ValidateColumnNumber(this.ColumnNumber, true, this.ColumnNumber);
            }
            catch (TormetoBEException ex)
            {
                // The message is kept and control falls through, so the MgrBu check below still
                // runs.
                sssb.AppendLine(ex.Message);
            }

            // 会社部門指定項目群
            try
            {
                // Runs even when the column number failed; MgrBu doubles as the message tag.
                AnalysisReportPageEntry.ValidateMgrBuCondition(this.MgrBu, true, BEAccCondition.MgrBuConditionCaption, this.MgrBu);
            }
            catch (TormetoBEException ex)
            {
                // Same pattern as the column check: the failure text is appended and the method
                // carries on.
                sssb.AppendLine(ex.Message);
            }

            // Any appended text means at least one check failed.
            if (0 < sssb.Length)
            {
                // The stored text keeps the AppendLine line breaks, one message per line.
                this.m_InvalidMessage = sssb.ToString();
                // Returns false only after the message is stored, so a caller can read it straight
                // away.
                return false;
            }

            // Both checks passed, and m_InvalidMessage stays empty.
            return true;
        }

        /// <summary>
        /// クローン作成
        /// </summary>
        /// <param name="obj">コピー先オブジェクト</param>
        public void CopyTo(AnalysisReportPageEntry obj)
        {
            // Only the base copy runs; this class adds no copy steps of its own.
            base.CopyTo(obj);
        }

        /// <summary>
        /// クローンメソッド
        /// </summary>
        /// <returns>自分のコピー</returns>
        public new AnalysisReportPageEntry Clone()
        {
            // The cast assumes base.Clone returns an object of this runtime type.
            return (AnalysisReportPageEntry)base.Clone();
        }

        #endregion
    }
}
