/*
 * Approval stamp data whose ToString gives the text printed in the stamp box.
 */
using System;

namespace TORMETO.OutputTools
{
    /// <summary>
    /// 帳票の検印欄に押す承認印（承認者の略称と承認日）です。項目の値にすると、名前と日付の 2 行で印字します。
    /// </summary>
    [Serializable]
    public class ApprovalStamp
    {
        /// <summary>承認者の略称</summary>
        public string UserName { get; set; }

        /// <summary>承認日時</summary>
        public DateTime ApprovalDate { get; set; }

        public override string ToString()
        {
            // DateTime.MinValue means no date, so only the name is printed; otherwise the name is
            // followed by a newline and the date as two-digit year, month and day.
            return this.ApprovalDate == DateTime.MinValue
                ? this.UserName
                : this.UserName + Environment.NewLine + this.ApprovalDate.ToString("yy/MM/dd");
        }
    }
}
