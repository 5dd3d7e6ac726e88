/*
 * Holds the four caption strings of the approval column and an update time. The strings start
 * empty instead of null, and the typed Clone and the ICloneable member both copy through
 * base.Clone.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 承認欄の見出し
    /// </summary>
    [Serializable]
    public class BEApprovalCaption : BusinessEntityBase, ICloneable
    {
        /// <summary>見出し1</summary>
        public string Caption1 { get; set; } = string.Empty;

        /// <summary>見出し2</summary>
        public string Caption2 { get; set; } = string.Empty;

        /// <summary>見出し3</summary>
        public string Caption3 { get; set; } = string.Empty;

        /// <summary>見出し4</summary>
        public string Caption4 { get; set; } = string.Empty;

        /// <summary>更新日付時間</summary>
        public DateTime UpdateTime { get; set; } = DateTime.MinValue;

        /// <summary>複製</summary>
        public new BEApprovalCaption Clone()
        {
            return (BEApprovalCaption)base.Clone();
        }

        object ICloneable.Clone()
        {
            // The explicit ICloneable member sends the call to the typed Clone, so both paths
            // agree.
            return this.Clone();
        }
    }
}
