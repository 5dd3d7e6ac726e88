/*
 * Wraps a received e-invoice record as a view object that can be built from, or refreshed by,
 * another record of the base type. The copy constructor sets Id before calling Update, because
 * Update skips any source whose Id differs from this instance's Id. CopyTo and Clone delegate to
 * the base and only narrow the types.
 */
using System;
using System.Collections.Generic;

namespace TORMETO.EITool.Client.ReceivedEInvoice {
    /// <summary>
    /// 受信データのクラス
    /// </summary>
    public class BEReceivedEInvoiceView : BEReceivedEInvoice {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public BEReceivedEInvoiceView() : base() { }
        /// <summary>
        /// コンストラクタ(コピー実施付き)
        /// </summary>
        /// <param name="target">コピー対象</param>
        public BEReceivedEInvoiceView(BEReceivedEInvoice target)
            : this() {
            // Id must be set first, or Update's Id check would reject a target whose Id differs
            // from the new instance's initial Id.
            Id = target.Id;
            Update(target);
        }
        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="target"></param>
        public void Update(BEReceivedEInvoice target) {
            // A record with another Id is ignored without error, so only the matching record
            // changes this view; Id itself is never overwritten.
            if (Id != target.Id) { return; }
            AccessPointId = target.AccessPointId;
            DigitalInvoiceData = target.DigitalInvoiceData;
            DataType = target.DataType;
            UsageStatus = target.UsageStatus;
            ClaimDate = target.ClaimDate;
            ReceivedTime = target.ReceivedTime;
            UpdateTime = target.UpdateTime;
            ReceivedUserId = target.ReceivedUserId;
            UpdateUserId = target.UpdateUserId;
            InvoiceNumber = target.InvoiceNumber;
            SenderBusinessRegistrationNumber = target.SenderBusinessRegistrationNumber;
            SenderBusinessRegistrationName = target.SenderBusinessRegistrationName;
            AmountWithTax = target.AmountWithTax;
            AmountWithoutTax = target.AmountWithoutTax;
            IsDeleted = target.IsDeleted;
            InvoiceCurrency = target.InvoiceCurrency;
            Comment = target.Comment;
        }
        /// <summary>
        /// パラメータへコピー
        /// </summary>
        /// <param name="obj">コピー先パラメータ</param>
        public new void CopyTo(BEReceivedEInvoiceView obj) {
            base.CopyTo(obj);
        }
        /// <summary>
        /// インスタンスの複製
        /// </summary>
        /// <returns>複製したインスタンス</returns>
        public new BEReceivedEInvoiceView Clone() {
            // The cast throws InvalidCastException unless the base Clone returns a
            // BEReceivedEInvoiceView instance.
            return (BEReceivedEInvoiceView)base.Clone();
        }
    }
}
